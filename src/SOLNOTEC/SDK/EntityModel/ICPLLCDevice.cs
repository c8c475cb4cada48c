namespace SOLNOTEC.SDK.EntityModel
{
    // A device published on an owner's entity
    public interface ICPLLCDevice
    {
    }
}

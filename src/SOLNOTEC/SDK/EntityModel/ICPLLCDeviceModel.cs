namespace SOLNOTEC.SDK.EntityModel
{
    // A device published through its capabilities
    public interface ICPLLCDeviceModel
    {
    }
}

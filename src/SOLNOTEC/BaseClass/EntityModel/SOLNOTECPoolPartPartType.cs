/*
 * Declares no named values, so a default instance is an unnamed 0.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public enum SOLNOTECPoolPartPartType
    {
    }

}

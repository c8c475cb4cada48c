/*
 * Declares no named values, so a default status is an unnamed 0.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public enum SOLNOTECPowerOverEthernetPortAttachmentStatus
    {
    }

}

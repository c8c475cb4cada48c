/*
 * Arming mode type with no named members; its fields start at the default.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public enum SOLNOTECSecuritySystemArmingMode
    {
    }

}

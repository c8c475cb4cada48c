/*
 * Declares an enum with no named members, used for battery size.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public enum SOLNOTECBatteryInformationBatterySize
    {
    }
}

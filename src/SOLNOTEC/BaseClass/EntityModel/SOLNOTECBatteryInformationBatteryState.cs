/*
 * Declares an enum with no named members, used for battery state.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public enum SOLNOTECBatteryInformationBatteryState
    {
    }
}

/*
 * Names two power states; Off, listed first, has value zero.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public enum SOLNOTECDevicePowerState
    {
        Off,
        PoweringOff
    }
}

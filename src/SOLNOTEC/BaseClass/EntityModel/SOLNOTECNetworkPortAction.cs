/*
 * The two actions match hasDisable and hasEnable in SOLNOTECNetworkPort.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public enum SOLNOTECNetworkPortAction
    {
        disable,
        enable
    }

}

namespace SOLNOTEC.BaseClass
{
    /// <summary>
    /// A network switch. Its ports are in its Capabilities.
    /// </summary>
    public class SOLNOTECNetworkSwitchDevice : SOLNOTECBaseDevice
    {
    }

}

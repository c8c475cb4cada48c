namespace SOLNOTEC.BaseClass
{
    /// <summary>
    /// The device behind the pool controller screens. Its pools and parts are in its
    /// Capabilities.poolController.
    /// </summary>
    public class SOLNOTECPoolControllerDevice : SOLNOTECBaseDevice
    {
    }

}

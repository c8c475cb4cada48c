/*
 * Declares no named values; rebootMode in SOLNOTECPingDeviceMonitoring defaults to 0.
 */
namespace SOLNOTEC.BaseClass.EntityModel
{
    public enum SOLNOTECPingDeviceMonitoringPingTargetRebootMode
    {
    }

}

using SOLNOTEC.BaseClass.EntityModel;

namespace SOLNOTEC.BaseClass
{
    /// <summary>
    /// One switched bank of a power controller. It comes with its power bank, offering every
    /// state and command, and with the label that numbers and names it. A driver turns off what
    /// its bank does not offer.
    /// </summary>
    public class SOLNOTECPowerBankDevice : SOLNOTECBaseDevice
    {
        public SOLNOTECPowerBankDevice()
        {
            Capabilities.powerBank = new SOLNOTECPowerBank
            {
                hasControlMode = true,
                hasCyclePower = true,
                hasCyclePowerDelay = true,
                hasIsOn = true,
                hasNumberOfLoads = true,
                hasOff = true,
                hasOn = true,
                hasSetControlMode = true,
                hasSetCyclePowerDelay = true,
                hasToggle = true
            };
            Capabilities.deviceComponentLabel = new SOLNOTECDeviceComponentLabel
            {
                hasNumber = true,
                hasText = true
            };
        }
    }

}

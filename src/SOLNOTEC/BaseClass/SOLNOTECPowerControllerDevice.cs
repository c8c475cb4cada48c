using SOLNOTEC.BaseClass.EntityModel;

namespace SOLNOTEC.BaseClass
{
    /// <summary>
    /// A power controller comes with its bank container, offering banks and power-on sequencing.
    /// A driver turns off what its controller does not offer.
    /// </summary>
    public class SOLNOTECPowerControllerDevice : SOLNOTECBaseDevice
    {
        public SOLNOTECPowerControllerDevice()
        {
            Capabilities.powerBankContainer = new SOLNOTECPowerBankContainer
            {
                hasBanks = true,
                hasPowerOnSequence = true,
                hasSetPowerOnSequence = true
            };
        }
    }

}

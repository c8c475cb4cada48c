namespace SOLNOTEC.BaseClass
{
    /// <summary>
    /// A device that measures, such as one with a power meter.
    /// </summary>
    public class SOLNOTECSensorDevice : SOLNOTECBaseDevice
    {
        /// <summary>
        /// Runs when the power meter has no onResetEnergy callback: the energy count starts again
        /// from zero.
        /// </summary>
        public virtual void setResetEnergy()
        {
            SOLNOTECPowerMeter meter = Capabilities.powerMetering;
            if (meter != null)
            {
                meter.energy = 0;
            }
        }
    }

}

using Crestron.DeviceDrivers.EntityModel.Data;

namespace SOLNOTEC.BaseClass.EntityModel
{
    public class SOLNOTECReportingConfiguration
    {
        /// <summary>
        /// configureProperty casts its configuration argument straight from the value the host
        /// sent, which holds the configuration object.
        /// </summary>
        public static explicit operator SOLNOTECReportingConfiguration(DriverEntityValue value)
        {
            return (SOLNOTECReportingConfiguration)value?.Value;
        }
    }

}

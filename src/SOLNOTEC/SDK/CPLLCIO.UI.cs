using System;
using System.Globalization;
using Crestron.DeviceDrivers.EntityModel.Data;

namespace SOLNOTEC.SDK
{
    // Saved items: hidden values a driver keeps for itself across restarts
    public partial class CPLLCIO
    {
        // Key of the option to show pools as native pool devices instead of the extension screen
        public const string NativePoolsKey = "Native Pools";

        /// <summary>
        /// Offers a saved item, starting at its default until the host hands its value.
        /// </summary>
        public void addSaved(string key, string defaultValue)
        {
            _Values[key] = defaultValue;
        }

        public string getSaved(string key, string defaultValue)
        {
            object value;
            return _Values.TryGetValue(key, out value) && value != null
              ? Convert.ToString(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        /// <summary>
        /// Keeps the value here and in the definition the host holds through the controller, so
        /// the host hands it back after a restart.
        /// </summary>
        public void storeSaved(string key, string value, DataDrivenConfigurationController controller)
        {
            _Values[key] = value;
            CPLLCIO held = (controller as DelegateDataDrivenConfigurationController)?.Definition as CPLLCIO;
            if (held != null)
                held._Values[key] = value;
        }

        /// <summary>
        /// Offers the native pools option, off until the host hands its value.
        /// </summary>
        public void addNativePools()
        {
            _Values[NativePoolsKey] = false;
        }
    }
}

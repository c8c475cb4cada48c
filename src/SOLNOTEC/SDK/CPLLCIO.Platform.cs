using System;
using System.Collections.Generic;
using System.Globalization;
using Crestron.DeviceDrivers.EntityModel.Data;
using SOLNOTEC.SDK.EntityModel;
using SOLNOTEC.SDK.Platform;

namespace SOLNOTEC.SDK
{
    // A platform's configuration: the connection step's items, and their values as the host last sent them
    public partial class CPLLCIO
    {
        public Action<string> onConsole;
        public Action<string, Exception> onException;

        private readonly IDictionary<string, CPLLCSDKDeviceProperty> _deviceValues = new Dictionary<string, CPLLCSDKDeviceProperty>();

        private readonly List<CPLLCIOItem> _Items = new List<CPLLCIOItem>();
        public List<CPLLCIOItem> Items { get { return _Items; } }

        // What the host's configuration controller is built on: this definition
        public CPLLCIOArgs Args { get { return new CPLLCIOArgs(this); } }

        private DataDrivenConfigurationController _ConfigurationController;
        public DataDrivenConfigurationController ConfigurationController { get { return _ConfigurationController; } set { _ConfigurationController = value; } }

        /// <summary>
        /// Device models configured through this definition; a platform's has none.
        /// </summary>
        public readonly List<ICPLLCDeviceModel> Models = new List<ICPLLCDeviceModel>();

        /// <summary>
        /// Reads the values the platform keeps from the host's configuration calls. The entity
        /// properties are not configuration items.
        /// </summary>
        public CPLLCIO(IDictionary<string, CPLLCSDKDeviceProperty> deviceValues, IDictionary<string, ICPLLCProperty> properties)
        {
            _deviceValues = deviceValues;
        }

        // The connection items, with their defaults
        public void establishIP(string host, int port, string username, string password)
        {
            addItem(SOLNOTECLocalization.Host, null, null, host);
            addItem(SOLNOTECLocalization.Port, null, null, port);
            addItem(SOLNOTECLocalization.Username, null, null, username);
            addItem(SOLNOTECLocalization.Password, null, null, password);
        }

        // A line of text in the current step
        public void addLabel(string text)
        {
            addItem(text, text, null, null);
        }

        // A text item. The driver passes false for both flags.
        public void addString(string key, string title, string detail, string defaultValue, bool required, bool secret)
        {
            addItem(key, title, detail, defaultValue);
        }

        // Whether devices pair as native power controllers; on by default
        public void addNativePower()
        {
            addItem(SOLNOTECLocalization.NativePower, null, null, true);
        }

        private void addItem(string key, string title, string detail, object defaultValue)
        {
            onConsole?.Invoke("CPLLCIO.addItem(" + key + ")");
            _Items.Add(new CPLLCIOItem { Key = key, Title = title, Detail = detail, Default = defaultValue });
        }

        /// <summary>
        /// Gives every item without a title its key as the title.
        /// </summary>
        public static void fillIn(List<CPLLCIOItem> items)
        {
            foreach (CPLLCIOItem item in items)
            {
                if (string.IsNullOrEmpty(item.Title))
                    item.Title = item.Key;
            }
        }

        /// <summary>
        /// The host's value, else the item's default; "" for an unknown key.
        /// </summary>
        public string getString(string key)
        {
            lock (_deviceValues)
            {
                if (_deviceValues.TryGetValue(key, out CPLLCSDKDeviceProperty value) && value.Value != null)
                    return value.Value;
            }

            CPLLCIOItem item = _Items.Find(i => i.Key == key);
            return Convert.ToString(item?.Default, CultureInfo.InvariantCulture) ?? string.Empty;
        }

        // 0 when the value is not a number
        public long getLong(string key)
        {
            return long.TryParse(getString(key).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long value) ? value : 0;
        }

        // False when the value is not a boolean
        public bool getBool(string key)
        {
            return bool.TryParse(getString(key).Trim(), out bool value) && value;
        }
    }
}

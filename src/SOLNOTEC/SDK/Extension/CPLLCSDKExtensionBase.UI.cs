using System;
using SOLNOTEC.SDK.EntityModel;

namespace SOLNOTEC.SDK.Extension
{
    // The screen properties an extension UI writes on its base
    public partial class CPLLCSDKExtensionBase : IExtensionUIOwner
    {
        /// <summary>
        /// While set, the extension UI stops updating.
        /// </summary>
        public bool _hasError;

        private bool _isInitialized;
        public bool isInitialized { get { return _isInitialized; } set { _isInitialized = value; } }

        /// <summary>
        /// True until the configuration is defined and handed to the host.
        /// </summary>
        public bool initializing { get { return ConfigurationController == null; } }

        /// <summary>
        /// The screen's layout and its message.
        /// </summary>
        public void establishPropertiesUI()
        {
            addString("poolLayout");
            addString("poolMessage");
        }

        /// <summary>
        /// The tile: icon, title, status and subtitle.
        /// </summary>
        public void establishPropertiesMain()
        {
            addString("poolIcon");
            addString("poolTitle");
            addString("poolStatus");
            addString("poolSubtitle");
        }

        /// <summary>
        /// An existing property keeps its value.
        /// </summary>
        private void addString(string key)
        {
            if (!Properties.ContainsKey(key))
                Properties[key] = new SOLNOTECProperty<string>(this,
                  key, null, null, null, null, false, true, false, null, null, null, null, null)
                { Value = string.Empty };
        }
    }
}

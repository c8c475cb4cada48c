using System;
using SOLNOTEC.BaseClass;
using SOLNOTEC.SDK.EntityModel;

namespace SOLNOTEC.SDK.Extension
{
    /// <summary>
    /// The screen's title and icon, kept as saved attributes and read into the settings. The title
    /// defaults to the device's name, the icon to the settings' own.
    /// </summary>
    public class CPLLCSDKExtensionUIScreen : CPLLCSDKExtensionUIBase
    {
        private SOLNOTECBaseDevice _device;
        private CPLLCSDKDeviceSettings _settings;

        public CPLLCSDKExtensionUIScreen(ICPLLCOwner owner, SOLNOTECBaseDevice device, CPLLCSDKDeviceSettings settings, int id)
          : base(owner, id)
        {
            _device = device;
            _settings = settings;
        }

        public void establishAttributes()
        {
            owner.Definition.addSaved(key("Title"), _device.Name);
            owner.Definition.addSaved(key("Icon"), _settings.iconOpen);
        }

        public void retrieveAttributes()
        {
            _settings.uiTitle = owner.Definition.getSaved(key("Title"), _device.Name);
            _settings.iconOpen = owner.Definition.getSaved(key("Icon"), _settings.iconOpen);
        }
    }
}

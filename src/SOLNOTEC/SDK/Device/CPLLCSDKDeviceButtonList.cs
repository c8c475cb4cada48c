using System;
using SOLNOTEC.BaseClass;
using SOLNOTEC.SDK.Extension;

namespace SOLNOTEC.SDK.Device
{
    /// <summary>
    /// Device adapter holding one logical button list, made by newList when constructed. Link()
    /// creates the list's properties and command on the owner, enabled while the device is available.
    /// </summary>
    public class CPLLCSDKDeviceButtonList
    {
        public Action<string> onConsole;

        private ICPLLCOwner _owner;
        private SOLNOTECListButtonsDevice _device;

        protected CPLLCSDKExtensionUIButtonList _list;

        public CPLLCSDKDeviceButtonList(ICPLLCOwner owner, SOLNOTECListButtonsDevice device, string item, int number)
        {
            _owner = owner;
            _device = device;
            _list = newList(item, number);
        }

        protected virtual CPLLCSDKExtensionUIButtonList newList(string item, int number)
        {
            return new CPLLCSDKExtensionUIButtonList(_owner, 100, item, number);
        }

        public void Link()
        {
            _list.onConsole = onConsole;
            _list.establishProperties();
            _list.establishActions();
            _list.updateUI(true, _device.isAvailable);
        }

        protected SOLNOTECBaseDevice deviceInfo() { return _device; }

        /// <summary>
        /// The project that owns the list.
        /// </summary>
        protected object getOwnerProject() { return _owner; }

        /// <summary>
        /// The list's device with its list particulars.
        /// </summary>
        protected SOLNOTECListButtonsDevice particulars() { return _device; }
    }
}

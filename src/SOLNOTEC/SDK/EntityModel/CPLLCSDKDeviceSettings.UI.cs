namespace SOLNOTEC.SDK.EntityModel
{
    // What the extension UI takes from the settings
    public partial class CPLLCSDKDeviceSettings
    {
        // A live device is attached, so panel changes are sent to it
        private bool _isDevice;
        public bool isDevice { get { return _isDevice; } set { _isDevice = value; } }

        private bool _hasEnableDisable;
        public bool hasEnableDisable { get { return _hasEnableDisable; } set { _hasEnableDisable = value; } }

        private bool _hasEvents;
        public bool hasEvents { get { return _hasEvents; } set { _hasEvents = value; } }

        private bool _hasHome;
        public bool hasHome { get { return _hasHome; } set { _hasHome = value; } }

        private bool _hasRoom;
        public bool hasRoom { get { return _hasRoom; } set { _hasRoom = value; } }

        private bool _hasTileOnly;
        public bool hasTileOnly { get { return _hasTileOnly; } set { _hasTileOnly = value; } }

        // A PIN code is set, so the header shows the lock
        private bool _hasPin;
        public bool hasPin { get { return _hasPin; } set { _hasPin = value; } }

        // Prefix of event descriptions; empty means "/all"
        private string _ui = string.Empty;
        public string ui { get { return _ui; } set { _ui = value; } }

        private string _uiTitle = string.Empty;
        public string uiTitle { get { return _uiTitle; } set { _uiTitle = value; } }

        private string _iconOpen = string.Empty;
        public string iconOpen { get { return _iconOpen; } set { _iconOpen = value; } }
    }
}

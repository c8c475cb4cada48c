namespace SOLNOTEC.SDK.EntityModel
{
    // Settings an owner shares with the device models built on it
    public partial class CPLLCSDKDeviceSettings
    {
        private bool _hasUi;
        public bool hasUi { get { return _hasUi; } set { _hasUi = value; } }

        private bool _isExtension;
        public bool isExtension { get { return _isExtension; } set { _isExtension = value; } }

        private bool _isTesting;
        public bool isTesting { get { return _isTesting; } set { _isTesting = value; } }
    }
}

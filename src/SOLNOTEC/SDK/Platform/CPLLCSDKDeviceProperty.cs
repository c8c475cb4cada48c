namespace SOLNOTEC.SDK.Platform
{
    // One configuration value the host sent, and whether the last configuration call changed it
    public class CPLLCSDKDeviceProperty
    {
        private string _value;
        public string Value { get { return _value; } set { _value = value; } }

        private bool _changed;
        public bool Changed { get { return _changed; } set { _changed = value; } }
    }
}

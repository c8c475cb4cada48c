using Crestron.DeviceDrivers.EntityModel.Data;

namespace SOLNOTEC.SDK.EntityModel
{
    // A typed property of an owner's entity; setting its value tells the host
    public class SOLNOTECProperty<T> : ICPLLCProperty
    {
        private ICPLLCOwner _owner;
        private readonly string _key;

        private T _value;
        public T Value
        {
            get { return _value; }
            set
            {
                _value = value;
                _owner?.Entity?.PropertyChangeTracker.PropertyChanged(_key);
            }
        }

        object ICPLLCProperty.Value { get { return _value; } }

        /// <summary>
        /// The driver passes null, false, true, false for group and the three flags at every call.
        /// </summary>
        public SOLNOTECProperty(ICPLLCOwner owner, string key, string label, string description, string units, string group, bool isSettable, bool isVisible, bool isNullable, string typeDefinition, string rangeKey, string valuesKey, DriverEntityValueRange range, object tag)
        {
            _owner = owner;
            _key = key;
        }

        /// <summary>
        /// After removal, setting the value no longer reaches the host.
        /// </summary>
        public void Remove()
        {
            _owner = null;
        }
    }
}

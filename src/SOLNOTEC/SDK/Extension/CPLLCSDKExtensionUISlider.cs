/*
 * Numeric slider that publishes its range and value as owner properties, the value naming
 * key("Range") as its range source. setRange only stores the limits, while updateRange also
 * republishes them. A value from the panel is clamped, stored with setValue, and passed to
 * onValueChanged.
 */
using System;
using Crestron.DeviceDrivers.EntityModel.Data;

namespace SOLNOTEC.SDK.Extension
{
    /// <summary>
    /// Numeric slider with a range. A value from the panel is kept inside the range before it is
    /// reported through onValueChanged.
    /// </summary>
    public class CPLLCSDKExtensionUISlider<T> : CPLLCSDKExtensionUIBase where T : struct, IConvertible
    {
        public Action<T> onValueChanged;

        private string _units;

        private T _value;

        private T _min;
        private T _max;
        private T _step;

        private string _SequenceName = string.Empty;
        public string SequenceName { get { return _SequenceName; } set { _SequenceName = value; } }

        private bool _hasSave;
        public bool hasSave { get { return _hasSave; } set { _hasSave = value; } }

        private bool _useGroup;
        public bool useGroup { get { return _useGroup; } set { _useGroup = value; } }

        public CPLLCSDKExtensionUISlider(ICPLLCOwner owner, string label, int id, string units)
          : base(owner, id)
        {
            Label = label;
            _units = units ?? string.Empty;
        }

        public override void establishProperties()
        {
            base.establishProperties();
            addProperty("Range", range());
            // Made from _value, which is default(T) (zero) until setValue runs; before setRange
            // the range is 0 to 0.
            addProperty(string.Empty, _value, key("Range"));
        }

        public override void establishActions()
        {
            addAction<T>(string.Empty, value =>
            {
                // Clamping runs in double and is bounded by min and max only. With min 0 and max
                // 100, 150 becomes 100 and -5 becomes 0.
                double clamped = Math.Min(Math.Max(value.ToDouble(null), _min.ToDouble(null)), _max.ToDouble(null));
                // For an integral T, Convert.ChangeType rounds a fractional double to the nearest
                // value, ties to even, so 2.5 becomes 2.
                T result = (T)Convert.ChangeType(clamped, typeof(T));
                setValue(result);
                onValueChanged?.Invoke(result);
            });
        }

        public void setRange(T min, T max, T step)
        {
            _min = min;
            _max = max;
            _step = step;
        }

        public void updateRange(T min, T max, T step)
        {
            setRange(min, max, step);
            setProperty("Range", range());
        }

        public void setValue(T value)
        {
            _value = value;
            setProperty(string.Empty, value);
        }

        private DriverEntityValueRange range()
        {
            return new DriverEntityValueRange(_min.ToDouble(null), _max.ToDouble(null), _step.ToDouble(null));
        }

        public override string createUI(int width)
        {
            return markup("slider", width, " units='" + System.Security.SecurityElement.Escape(_units) + "'");
        }
    }
}

using System;
using System.Globalization;

namespace SOLNOTEC.BaseClass.EntityModel
{
    // Numeric bounds of a value, with its step and, where a device keeps one, its current value
    public class SOLNOTECRange
    {
        private double _min;
        public double min { get { return _min; } set { _min = value; } }

        private double _max;
        public double max { get { return _max; } set { _max = value; } }

        private double _step;
        public double step { get { return _step; } set { _step = value; } }

        private double _value;
        public double value { get { return _value; } set { _value = value; } }

        /// <summary>
        /// The publishing code compares this text to see a change, so it shows min, max and step.
        /// </summary>
        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "{0}..{1}/{2}", _min, _max, _step);
        }
    }
}

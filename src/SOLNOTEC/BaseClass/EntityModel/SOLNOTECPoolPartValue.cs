using System;
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    /// <summary>
    /// Writing isOn, number or text is the write path to the device: each write goes to onSet.
    /// The driver fills a value before it sets onSet.
    /// </summary>
    public class SOLNOTECPoolPartValue
    {
        private SOLNOTECPoolValueKind _Kind;
        public SOLNOTECPoolValueKind Kind { get { return _Kind; } set { _Kind = value; } }

        private string _Key = String.Empty;
        public string Key { get { return _Key; } set { _Key = value; } }

        private SOLNOTECPoolPartProperty _Property;
        public SOLNOTECPoolPartProperty Property { get { return _Property; } set { _Property = value; } }

        private List<string> _available = new List<string>();
        public List<string> available { get { return _available; } set { _available = value; } }

        private bool _canSet;
        public bool canSet { get { return _canSet; } set { _canSet = value; } }

        private bool _isOn;
        public bool isOn { get { return _isOn; } set { _isOn = value; onSet?.Invoke(this); } }

        private double _number;
        public double number { get { return _number; } set { _number = value; onSet?.Invoke(this); } }

        private string _text = String.Empty;
        public string text { get { return _text; } set { _text = value; onSet?.Invoke(this); } }

        /// <summary>
        /// Empty means no units.
        /// </summary>
        private string _units = String.Empty;
        public string units { get { return _units; } set { _units = value; } }

        /// <summary>
        /// Null when the value has no live range.
        /// </summary>
        private SOLNOTECRange _range;
        public SOLNOTECRange range { get { return _range; } set { _range = value; } }

        public Action<SOLNOTECPoolPartValue> onSet;
    }

}

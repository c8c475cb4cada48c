/*
 * Holds a label as a number and a text, each with its own has flag; the number starts at 0 and the
 * text empty, and neither flag changes when a value is assigned.
 */
using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("deviceComponentLabel")]

    public class SOLNOTECDeviceComponentLabel
    {
        private bool _hasNumber;
        public bool hasNumber { get { return _hasNumber; } set { _hasNumber = value; } }

        private bool _hasText;
        public bool hasText { get { return _hasText; } set { _hasText = value; } }

        private long _number;
        public long number { get { return _number; } set { _number = value; } }

        private string _text = String.Empty;
        public string text { get { return _text; } set { _text = value; } }
    }
}

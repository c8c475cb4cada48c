/*
 * Models a numeric keypad: ten bool flags say which keys and values it offers, and text holds the
 * entered characters, starting as an empty string. Nine flags pair by name with the press actions
 * in SOLNOTECNumericKeypadAction, for example hasPound with pressPound. hasText pairs with the
 * text value instead.
 */
using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("numericKeypad")]

    public class SOLNOTECNumericKeypad
    {
        private bool _hasAsterisk;
        public bool hasAsterisk { get { return _hasAsterisk; } set { _hasAsterisk = value; } }

        private bool _hasBackspace;
        public bool hasBackspace { get { return _hasBackspace; } set { _hasBackspace = value; } }

        private bool _hasClear;
        public bool hasClear { get { return _hasClear; } set { _hasClear = value; } }

        private bool _hasComma;
        public bool hasComma { get { return _hasComma; } set { _hasComma = value; } }

        private bool _hasEnter;
        public bool hasEnter { get { return _hasEnter; } set { _hasEnter = value; } }

        private bool _hasHyphen;
        public bool hasHyphen { get { return _hasHyphen; } set { _hasHyphen = value; } }

        private bool _hasNumber;
        public bool hasNumber { get { return _hasNumber; } set { _hasNumber = value; } }

        private bool _hasPeriod;
        public bool hasPeriod { get { return _hasPeriod; } set { _hasPeriod = value; } }

        private bool _hasPound;
        public bool hasPound { get { return _hasPound; } set { _hasPound = value; } }

        private bool _hasText;
        public bool hasText { get { return _hasText; } set { _hasText = value; } }

        /// <summary>
        /// Published as enteredText, the keypad's only value.
        /// </summary>
        private string _text = String.Empty;
        /// <summary>
        /// The setter stores any string as given, including null; nothing in this class appends key
        /// presses to text.
        /// </summary>
        public string text { get { return _text; } set { _text = value; } }
    }

}

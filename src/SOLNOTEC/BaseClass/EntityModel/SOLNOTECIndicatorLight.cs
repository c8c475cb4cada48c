/*
 * Models an indicator light's state (on, blinking, color, RGB color and intensity) with a has flag
 * for each value and command, and sends light commands through the base class's send. Unlike the
 * other capabilities, its commands take typed values instead of a host dictionary: the four switch
 * commands send null, and the setters hand their single argument to send directly. The name
 * constants give the string keys for the properties and setter arguments.
 */
using System;
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("indicatorLight")]

    public class SOLNOTECIndicatorLight : SOLNOTECCapability
    {
        /// <summary>
        /// ColorPropertyName, SetColorColorParamName and SetColorRgbColorParamName all equal
        /// "color", so the key "color" alone does not say which of the three is meant.
        /// </summary>
        public const string ColorPropertyName = "color";
        public const string ColorRgbPropertyName = "colorRgb";
        public const string IntensityPropertyName = "intensity";
        public const string IsBlinkingPropertyName = "isBlinking";
        public const string IsOnPropertyName = "isOn";
        public const string SetColorColorParamName = "color";
        public const string SetColorRgbColorParamName = "color";
        public const string SetIntensityIntensityParamName = "intensity";

        private bool _hasBlinkOff;
        public bool hasBlinkOff { get { return _hasBlinkOff; } set { _hasBlinkOff = value; } }

        private bool _hasBlinkOn;
        public bool hasBlinkOn { get { return _hasBlinkOn; } set { _hasBlinkOn = value; } }

        private bool _hasColor;
        public bool hasColor { get { return _hasColor; } set { _hasColor = value; } }

        private bool _hasColorRgb;
        public bool hasColorRgb { get { return _hasColorRgb; } set { _hasColorRgb = value; } }

        private bool _hasIntensity;
        public bool hasIntensity { get { return _hasIntensity; } set { _hasIntensity = value; } }

        private bool _hasIsBlinking;
        public bool hasIsBlinking { get { return _hasIsBlinking; } set { _hasIsBlinking = value; } }

        private bool _hasIsOn;
        public bool hasIsOn { get { return _hasIsOn; } set { _hasIsOn = value; } }

        private bool _hasOff;
        public bool hasOff { get { return _hasOff; } set { _hasOff = value; } }

        private bool _hasOn;
        public bool hasOn { get { return _hasOn; } set { _hasOn = value; } }

        private bool _hasSetColor;
        public bool hasSetColor { get { return _hasSetColor; } set { _hasSetColor = value; } }

        private bool _hasSetColorRgb;
        public bool hasSetColorRgb { get { return _hasSetColorRgb; } set { _hasSetColorRgb = value; } }

        private bool _hasSetIntensity;
        public bool hasSetIntensity { get { return _hasSetIntensity; } set { _hasSetIntensity = value; } }

        /// <summary>
        /// color and colorRgb start as String.Empty, not null; nothing here checks them against
        /// supportedColors or against any format.
        /// </summary>
        private string _color = String.Empty;
        public string color { get { return _color; } set { _color = value; } }

        private string _colorRgb = String.Empty;
        public string colorRgb { get { return _colorRgb; } set { _colorRgb = value; } }

        private double _intensity;
        public double intensity { get { return _intensity; } set { _intensity = value; } }

        /// <summary>
        /// No initializer, so it holds its type's default until assigned; intensity itself is not
        /// clamped to it.
        /// </summary>
        private SOLNOTECRange _intensityRange;
        public SOLNOTECRange intensityRange { get { return _intensityRange; } set { _intensityRange = value; } }

        private bool _isBlinking;
        public bool isBlinking { get { return _isBlinking; } set { _isBlinking = value; } }

        private bool _isOn;
        public bool isOn { get { return _isOn; } set { _isOn = value; } }

        private List<string> _supportedColors = new List<string>();
        public List<string> supportedColors { get { return _supportedColors; } set { _supportedColors = value; } }

        /// <summary>
        /// BlinkOff, BlinkOn, Off and On leave isBlinking and isOn as they are; those change only
        /// through their setters.
        /// </summary>
        public object BlinkOff() { return send(null); }
        public object BlinkOn() { return send(null); }
        public object Off() { return send(null); }
        public object On() { return send(null); }
        public object SetColor(string color) { return send(color); }
        public object SetColorRgb(string color) { return send(color); }
        /// <summary>
        /// Passes the double itself, not a name-to-value map, so no parameter name goes with it to
        /// send.
        /// </summary>
        public object SetIntensity(double intensity) { return send(intensity); }
    }
}

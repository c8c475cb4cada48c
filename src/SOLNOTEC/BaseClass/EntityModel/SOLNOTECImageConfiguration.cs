/*
 * Models image settings as a capability: stored values such as brightness, contrast, color levels
 * and modes, their ranges and supported-mode lists, a has flag for every value and command, and
 * one public method per command that takes the host's named values. The white-balance commands
 * hand a handler slot, and for enable and disable a lambda that sets isAutoWhiteBalanceEnabled, to
 * the inherited run; every raise, lower and set command goes to the inherited send, raise and
 * lower with null and set with an argument read through the number or text helpers. No command
 * method reads a has flag, a range or a supported list.
 */
using Crestron.DeviceDrivers.EntityModel.Data;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SOLNOTEC.BaseClass.EntityModel
{
    /// <summary>
    /// Each command reads its argument, if it has one, from the host's values and hands it on.
    /// </summary>
    [SOLNOTECApi("imageConfiguration")]

    public class SOLNOTECImageConfiguration : SOLNOTECCapability
    {
        /// <summary>
        /// Has flags for all values and commands follow in alphabetical order; each is a plain bool
        /// that starts false, and nothing in this class reads or sets one, so a command method runs
        /// the same whether its flag is true or false.
        /// </summary>
        private bool _hasAspectMode;
        public bool hasAspectMode { get { return _hasAspectMode; } set { _hasAspectMode = value; } }

        private bool _hasBlueLevel;
        public bool hasBlueLevel { get { return _hasBlueLevel; } set { _hasBlueLevel = value; } }

        private bool _hasBrightness;
        public bool hasBrightness { get { return _hasBrightness; } set { _hasBrightness = value; } }

        private bool _hasColorMode;
        public bool hasColorMode { get { return _hasColorMode; } set { _hasColorMode = value; } }

        private bool _hasColorTemperature;
        public bool hasColorTemperature { get { return _hasColorTemperature; } set { _hasColorTemperature = value; } }

        private bool _hasContrast;
        public bool hasContrast { get { return _hasContrast; } set { _hasContrast = value; } }

        /// <summary>
        /// Paired with hasEnableAutoWhiteBalance and hasIsAutoWhiteBalanceEnabled below; the three
        /// are independent, so a caller can mark enable as present while disable is not.
        /// </summary>
        private bool _hasDisableAutoWhiteBalance;
        public bool hasDisableAutoWhiteBalance { get { return _hasDisableAutoWhiteBalance; } set { _hasDisableAutoWhiteBalance = value; } }

        private bool _hasEnableAutoWhiteBalance;
        public bool hasEnableAutoWhiteBalance { get { return _hasEnableAutoWhiteBalance; } set { _hasEnableAutoWhiteBalance = value; } }

        private bool _hasGammaMode;
        public bool hasGammaMode { get { return _hasGammaMode; } set { _hasGammaMode = value; } }

        private bool _hasGreenLevel;
        public bool hasGreenLevel { get { return _hasGreenLevel; } set { _hasGreenLevel = value; } }

        /// <summary>
        /// Flag for reading isAutoWhiteBalanceEnabled; that field starts false whatever this flag
        /// holds.
        /// </summary>
        private bool _hasIsAutoWhiteBalanceEnabled;
        public bool hasIsAutoWhiteBalanceEnabled { get { return _hasIsAutoWhiteBalanceEnabled; } set { _hasIsAutoWhiteBalanceEnabled = value; } }

        /// <summary>
        /// Lower flags, like the raise flags further down, have no matching stored value; each
        /// names a step command whose method passes null to send.
        /// </summary>
        private bool _hasLowerBlueLevel;
        public bool hasLowerBlueLevel { get { return _hasLowerBlueLevel; } set { _hasLowerBlueLevel = value; } }

        private bool _hasLowerBrightness;
        public bool hasLowerBrightness { get { return _hasLowerBrightness; } set { _hasLowerBrightness = value; } }

        private bool _hasLowerColorTemperature;
        public bool hasLowerColorTemperature { get { return _hasLowerColorTemperature; } set { _hasLowerColorTemperature = value; } }

        private bool _hasLowerContrast;
        public bool hasLowerContrast { get { return _hasLowerContrast; } set { _hasLowerContrast = value; } }

        private bool _hasLowerGreenLevel;
        public bool hasLowerGreenLevel { get { return _hasLowerGreenLevel; } set { _hasLowerGreenLevel = value; } }

        private bool _hasLowerNoiseReductionLevel;
        public bool hasLowerNoiseReductionLevel { get { return _hasLowerNoiseReductionLevel; } set { _hasLowerNoiseReductionLevel = value; } }

        private bool _hasLowerRedLevel;
        public bool hasLowerRedLevel { get { return _hasLowerRedLevel; } set { _hasLowerRedLevel = value; } }

        private bool _hasLowerRelativeColorTemperature;
        public bool hasLowerRelativeColorTemperature { get { return _hasLowerRelativeColorTemperature; } set { _hasLowerRelativeColorTemperature = value; } }

        private bool _hasLowerRelativeTint;
        public bool hasLowerRelativeTint { get { return _hasLowerRelativeTint; } set { _hasLowerRelativeTint = value; } }

        private bool _hasLowerSaturation;
        public bool hasLowerSaturation { get { return _hasLowerSaturation; } set { _hasLowerSaturation = value; } }

        private bool _hasLowerSharpness;
        public bool hasLowerSharpness { get { return _hasLowerSharpness; } set { _hasLowerSharpness = value; } }

        private bool _hasNoiseReductionLevel;
        public bool hasNoiseReductionLevel { get { return _hasNoiseReductionLevel; } set { _hasNoiseReductionLevel = value; } }

        /// <summary>
        /// Raise flags mirror the lower flags one for one: eleven each, over blue, brightness,
        /// color temperature, contrast, green, noise reduction, red, relative color temperature,
        /// relative tint, saturation and sharpness.
        /// </summary>
        private bool _hasRaiseBlueLevel;
        public bool hasRaiseBlueLevel { get { return _hasRaiseBlueLevel; } set { _hasRaiseBlueLevel = value; } }

        private bool _hasRaiseBrightness;
        public bool hasRaiseBrightness { get { return _hasRaiseBrightness; } set { _hasRaiseBrightness = value; } }

        private bool _hasRaiseColorTemperature;
        public bool hasRaiseColorTemperature { get { return _hasRaiseColorTemperature; } set { _hasRaiseColorTemperature = value; } }

        private bool _hasRaiseContrast;
        public bool hasRaiseContrast { get { return _hasRaiseContrast; } set { _hasRaiseContrast = value; } }

        private bool _hasRaiseGreenLevel;
        public bool hasRaiseGreenLevel { get { return _hasRaiseGreenLevel; } set { _hasRaiseGreenLevel = value; } }

        private bool _hasRaiseNoiseReductionLevel;
        public bool hasRaiseNoiseReductionLevel { get { return _hasRaiseNoiseReductionLevel; } set { _hasRaiseNoiseReductionLevel = value; } }

        private bool _hasRaiseRedLevel;
        public bool hasRaiseRedLevel { get { return _hasRaiseRedLevel; } set { _hasRaiseRedLevel = value; } }

        private bool _hasRaiseRelativeColorTemperature;
        public bool hasRaiseRelativeColorTemperature { get { return _hasRaiseRelativeColorTemperature; } set { _hasRaiseRelativeColorTemperature = value; } }

        private bool _hasRaiseRelativeTint;
        public bool hasRaiseRelativeTint { get { return _hasRaiseRelativeTint; } set { _hasRaiseRelativeTint = value; } }

        private bool _hasRaiseSaturation;
        public bool hasRaiseSaturation { get { return _hasRaiseSaturation; } set { _hasRaiseSaturation = value; } }

        private bool _hasRaiseSharpness;
        public bool hasRaiseSharpness { get { return _hasRaiseSharpness; } set { _hasRaiseSharpness = value; } }

        private bool _hasRedLevel;
        public bool hasRedLevel { get { return _hasRedLevel; } set { _hasRedLevel = value; } }

        private bool _hasRelativeColorTemperature;
        public bool hasRelativeColorTemperature { get { return _hasRelativeColorTemperature; } set { _hasRelativeColorTemperature = value; } }

        private bool _hasRelativeTint;
        public bool hasRelativeTint { get { return _hasRelativeTint; } set { _hasRelativeTint = value; } }

        private bool _hasSaturation;
        public bool hasSaturation { get { return _hasSaturation; } set { _hasSaturation = value; } }

        /// <summary>
        /// Set flags cover fifteen set commands, matching the fifteen Set methods below one for
        /// one.
        /// </summary>
        private bool _hasSetAspectMode;
        public bool hasSetAspectMode { get { return _hasSetAspectMode; } set { _hasSetAspectMode = value; } }

        private bool _hasSetBlueLevel;
        public bool hasSetBlueLevel { get { return _hasSetBlueLevel; } set { _hasSetBlueLevel = value; } }

        private bool _hasSetBrightness;
        public bool hasSetBrightness { get { return _hasSetBrightness; } set { _hasSetBrightness = value; } }

        private bool _hasSetColorMode;
        public bool hasSetColorMode { get { return _hasSetColorMode; } set { _hasSetColorMode = value; } }

        private bool _hasSetColorTemperature;
        public bool hasSetColorTemperature { get { return _hasSetColorTemperature; } set { _hasSetColorTemperature = value; } }

        private bool _hasSetContrast;
        public bool hasSetContrast { get { return _hasSetContrast; } set { _hasSetContrast = value; } }

        private bool _hasSetGammaMode;
        public bool hasSetGammaMode { get { return _hasSetGammaMode; } set { _hasSetGammaMode = value; } }

        private bool _hasSetGreenLevel;
        public bool hasSetGreenLevel { get { return _hasSetGreenLevel; } set { _hasSetGreenLevel = value; } }

        private bool _hasSetNoiseReductionLevel;
        public bool hasSetNoiseReductionLevel { get { return _hasSetNoiseReductionLevel; } set { _hasSetNoiseReductionLevel = value; } }

        private bool _hasSetRedLevel;
        public bool hasSetRedLevel { get { return _hasSetRedLevel; } set { _hasSetRedLevel = value; } }

        private bool _hasSetRelativeColorTemperature;
        public bool hasSetRelativeColorTemperature { get { return _hasSetRelativeColorTemperature; } set { _hasSetRelativeColorTemperature = value; } }

        private bool _hasSetRelativeTint;
        public bool hasSetRelativeTint { get { return _hasSetRelativeTint; } set { _hasSetRelativeTint = value; } }

        private bool _hasSetSaturation;
        public bool hasSetSaturation { get { return _hasSetSaturation; } set { _hasSetSaturation = value; } }

        private bool _hasSetSharpness;
        public bool hasSetSharpness { get { return _hasSetSharpness; } set { _hasSetSharpness = value; } }

        private bool _hasSetWhiteBalanceMode;
        public bool hasSetWhiteBalanceMode { get { return _hasSetWhiteBalanceMode; } set { _hasSetWhiteBalanceMode = value; } }

        private bool _hasSharpness;
        public bool hasSharpness { get { return _hasSharpness; } set { _hasSharpness = value; } }

        /// <summary>
        /// Pairs with TriggerWhiteBalance, which hands run the handler and no state change, unlike
        /// enable and disable.
        /// </summary>
        private bool _hasTriggerWhiteBalance;
        public bool hasTriggerWhiteBalance { get { return _hasTriggerWhiteBalance; } set { _hasTriggerWhiteBalance = value; } }

        private bool _hasWhiteBalanceMode;
        public bool hasWhiteBalanceMode { get { return _hasWhiteBalanceMode; } set { _hasWhiteBalanceMode = value; } }

        /// <summary>
        /// The current mode as text; SetAspectMode reads its argument through text but does not
        /// assign this field, and nothing checks the text against supportedAspectModes.
        /// </summary>
        private string _aspectMode = String.Empty;
        public string aspectMode { get { return _aspectMode; } set { _aspectMode = value; } }

        /// <summary>
        /// Color levels are doubles, so fractional values such as 12.5 are kept as given; no
        /// blue-specific range exists, and rgbLevelRange is the only range named for red, green and
        /// blue.
        /// </summary>
        private double _blueLevel;
        public double blueLevel { get { return _blueLevel; } set { _blueLevel = value; } }

        /// <summary>
        /// Brightness, contrast, saturation and sharpness are doubles with their own range fields;
        /// none of the four Set methods reads its range.
        /// </summary>
        private double _brightness;
        public double brightness { get { return _brightness; } set { _brightness = value; } }

        /// <summary>
        /// Nothing in this class reads this range, so SetBrightness forwards a value outside it,
        /// such as 150 when the range would end at 100, unchanged to send.
        /// </summary>
        private SOLNOTECRange _brightnessRange;
        public SOLNOTECRange brightnessRange { get { return _brightnessRange; } set { _brightnessRange = value; } }

        private string _colorMode = String.Empty;
        public string colorMode { get { return _colorMode; } set { _colorMode = value; } }

        /// <summary>
        /// Unlike the other numeric settings this is a long; SetColorTemperature reads a double and
        /// casts it, dropping any fraction.
        /// </summary>
        private long _colorTemperature;
        public long colorTemperature { get { return _colorTemperature; } set { _colorTemperature = value; } }

        private SOLNOTECRange _colorTemperatureRange;
        public SOLNOTECRange colorTemperatureRange { get { return _colorTemperatureRange; } set { _colorTemperatureRange = value; } }

        private double _contrast;
        public double contrast { get { return _contrast; } set { _contrast = value; } }

        private SOLNOTECRange _contrastRange;
        public SOLNOTECRange contrastRange { get { return _contrastRange; } set { _contrastRange = value; } }

        /// <summary>
        /// Gamma, color and white-balance modes follow the aspect-mode pattern: a text value, a
        /// supported list and a Set command that reads text.
        /// </summary>
        private string _gammaMode = String.Empty;
        public string gammaMode { get { return _gammaMode; } set { _gammaMode = value; } }

        private double _greenLevel;
        public double greenLevel { get { return _greenLevel; } set { _greenLevel = value; } }

        /// <summary>
        /// The only stored value the command methods touch, and only through the lambdas that
        /// EnableAutoWhiteBalance and DisableAutoWhiteBalance give to run; whether and when the
        /// flag changes depends on run.
        /// </summary>
        private bool _isAutoWhiteBalanceEnabled;
        public bool isAutoWhiteBalanceEnabled { get { return _isAutoWhiteBalanceEnabled; } set { _isAutoWhiteBalanceEnabled = value; } }

        private double _noiseReductionLevel;
        public double noiseReductionLevel { get { return _noiseReductionLevel; } set { _noiseReductionLevel = value; } }

        private SOLNOTECRange _noiseReductionLevelRange;
        public SOLNOTECRange noiseReductionLevelRange { get { return _noiseReductionLevelRange; } set { _noiseReductionLevelRange = value; } }

        private double _redLevel;
        public double redLevel { get { return _redLevel; } set { _redLevel = value; } }

        /// <summary>
        /// Relative color temperature and relative tint are doubles with their own ranges, separate
        /// from the absolute colorTemperature and its long value.
        /// </summary>
        private double _relativeColorTemperature;
        public double relativeColorTemperature { get { return _relativeColorTemperature; } set { _relativeColorTemperature = value; } }

        private SOLNOTECRange _relativeColorTemperatureRange;
        public SOLNOTECRange relativeColorTemperatureRange { get { return _relativeColorTemperatureRange; } set { _relativeColorTemperatureRange = value; } }

        private double _relativeTint;
        public double relativeTint { get { return _relativeTint; } set { _relativeTint = value; } }

        private SOLNOTECRange _relativeTintRange;
        public SOLNOTECRange relativeTintRange { get { return _relativeTintRange; } set { _relativeTintRange = value; } }

        /// <summary>
        /// Not read by SetRedLevel, SetGreenLevel or SetBlueLevel, which pass their numbers to send
        /// without clamping.
        /// </summary>
        private SOLNOTECRange _rgbLevelRange;
        public SOLNOTECRange rgbLevelRange { get { return _rgbLevelRange; } set { _rgbLevelRange = value; } }

        private double _saturation;
        public double saturation { get { return _saturation; } set { _saturation = value; } }

        private SOLNOTECRange _saturationRange;
        public SOLNOTECRange saturationRange { get { return _saturationRange; } set { _saturationRange = value; } }

        private double _sharpness;
        public double sharpness { get { return _sharpness; } set { _sharpness = value; } }

        private SOLNOTECRange _sharpnessRange;
        public SOLNOTECRange sharpnessRange { get { return _sharpnessRange; } set { _sharpnessRange = value; } }

        /// <summary>
        /// Each supported list starts empty and is replaced, not copied, by its setter; a Set
        /// command for the matching mode does not consult it.
        /// </summary>
        private List<string> _supportedAspectModes = new List<string>();
        public List<string> supportedAspectModes { get { return _supportedAspectModes; } set { _supportedAspectModes = value; } }

        private List<string> _supportedColorModes = new List<string>();
        public List<string> supportedColorModes { get { return _supportedColorModes; } set { _supportedColorModes = value; } }

        private List<string> _supportedGammaModes = new List<string>();
        public List<string> supportedGammaModes { get { return _supportedGammaModes; } set { _supportedGammaModes = value; } }

        private List<string> _supportedWhiteBalanceModes = new List<string>();
        public List<string> supportedWhiteBalanceModes { get { return _supportedWhiteBalanceModes; } set { _supportedWhiteBalanceModes = value; } }

        /// <summary>
        /// Mode text separate from isAutoWhiteBalanceEnabled; setting one never changes the other
        /// here.
        /// </summary>
        private string _whiteBalanceMode = String.Empty;
        public string whiteBalanceMode { get { return _whiteBalanceMode; } set { _whiteBalanceMode = value; } }

        /// <summary>
        /// Handler slots start null and are read when a white-balance command passes them to run;
        /// assigning one after that call has no effect on the call, since the field's value was
        /// already taken.
        /// </summary>
        public Action onDisableAutoWhiteBalance;
        public Action onEnableAutoWhiteBalance;
        public Action onTriggerWhiteBalance;

        /// <summary>
        /// Passes onDisableAutoWhiteBalance and a lambda that clears isAutoWhiteBalanceEnabled; the
        /// values dictionary is ignored, and the lambda runs only if run invokes it.
        /// </summary>
        public object DisableAutoWhiteBalance(IDictionary<string, DriverEntityValue> values) { return run(onDisableAutoWhiteBalance, () => isAutoWhiteBalanceEnabled = false); }
        /// <summary>
        /// Mirror of the disable command: the lambda sets the flag to true instead of false, and
        /// values is likewise unused.
        /// </summary>
        public object EnableAutoWhiteBalance(IDictionary<string, DriverEntityValue> values) { return run(onEnableAutoWhiteBalance, () => isAutoWhiteBalanceEnabled = true); }
        /// <summary>
        /// Gives run the handler alone; no state lambda is passed, so this method itself schedules
        /// no change to a stored value.
        /// </summary>
        public object TriggerWhiteBalance(IDictionary<string, DriverEntityValue> values) { return run(onTriggerWhiteBalance); }

        /// <summary>
        /// All lower commands ignore values and pass null to send, so any step size or amount the
        /// host supplies is dropped; the stored level is not decremented here.
        /// </summary>
        public object LowerBlueLevel(IDictionary<string, DriverEntityValue> values) { return send(null); }
        public object LowerBrightness(IDictionary<string, DriverEntityValue> values) { return send(null); }
        public object LowerColorTemperature(IDictionary<string, DriverEntityValue> values) { return send(null); }
        public object LowerContrast(IDictionary<string, DriverEntityValue> values) { return send(null); }
        public object LowerGreenLevel(IDictionary<string, DriverEntityValue> values) { return send(null); }
        public object LowerNoiseReductionLevel(IDictionary<string, DriverEntityValue> values) { return send(null); }
        public object LowerRedLevel(IDictionary<string, DriverEntityValue> values) { return send(null); }
        public object LowerRelativeColorTemperature(IDictionary<string, DriverEntityValue> values) { return send(null); }
        public object LowerRelativeTint(IDictionary<string, DriverEntityValue> values) { return send(null); }
        public object LowerSaturation(IDictionary<string, DriverEntityValue> values) { return send(null); }
        public object LowerSharpness(IDictionary<string, DriverEntityValue> values) { return send(null); }

        /// <summary>
        /// Raise commands match the lower commands exactly: values is ignored and send receives
        /// null, so a raise and a lower of the same setting hand send identical arguments.
        /// </summary>
        public object RaiseBlueLevel(IDictionary<string, DriverEntityValue> values) { return send(null); }
        public object RaiseBrightness(IDictionary<string, DriverEntityValue> values) { return send(null); }
        public object RaiseColorTemperature(IDictionary<string, DriverEntityValue> values) { return send(null); }
        public object RaiseContrast(IDictionary<string, DriverEntityValue> values) { return send(null); }
        public object RaiseGreenLevel(IDictionary<string, DriverEntityValue> values) { return send(null); }
        public object RaiseNoiseReductionLevel(IDictionary<string, DriverEntityValue> values) { return send(null); }
        public object RaiseRedLevel(IDictionary<string, DriverEntityValue> values) { return send(null); }
        public object RaiseRelativeColorTemperature(IDictionary<string, DriverEntityValue> values) { return send(null); }
        public object RaiseRelativeTint(IDictionary<string, DriverEntityValue> values) { return send(null); }
        public object RaiseSaturation(IDictionary<string, DriverEntityValue> values) { return send(null); }
        public object RaiseSharpness(IDictionary<string, DriverEntityValue> values) { return send(null); }

        /// <summary>
        /// Mode commands read their argument with text; for a host value stored under aspectMode,
        /// the converted string goes to send as is, and nothing checks it against
        /// supportedAspectModes.
        /// </summary>
        public object SetAspectMode(IDictionary<string, DriverEntityValue> values) { return send(text(values, "aspectMode")); }
        public object SetBlueLevel(IDictionary<string, DriverEntityValue> values) { return send(number(values, "blueLevel")); }
        public object SetBrightness(IDictionary<string, DriverEntityValue> values) { return send(number(values, "brightness")); }
        public object SetColorMode(IDictionary<string, DriverEntityValue> values) { return send(text(values, "colorMode")); }
        /// <summary>
        /// The only Set command that casts: number returns a double, and the cast to long truncates
        /// toward zero, so 6500.9 becomes 6500 and -0.5 becomes 0 before send sees it.
        /// </summary>
        public object SetColorTemperature(IDictionary<string, DriverEntityValue> values) { return send((long)number(values, "colorTemperature")); }
        public object SetContrast(IDictionary<string, DriverEntityValue> values) { return send(number(values, "contrast")); }
        public object SetGammaMode(IDictionary<string, DriverEntityValue> values) { return send(text(values, "gammaMode")); }
        public object SetGreenLevel(IDictionary<string, DriverEntityValue> values) { return send(number(values, "greenLevel")); }
        /// <summary>
        /// Noise reduction, like the other double settings, is passed without rounding, so 3.7
        /// reaches send as 3.7.
        /// </summary>
        public object SetNoiseReductionLevel(IDictionary<string, DriverEntityValue> values) { return send(number(values, "noiseReductionLevel")); }
        public object SetRedLevel(IDictionary<string, DriverEntityValue> values) { return send(number(values, "redLevel")); }
        /// <summary>
        /// Relative settings use the same number path; a negative argument such as -2 passes
        /// through unchanged, and no range check applies.
        /// </summary>
        public object SetRelativeColorTemperature(IDictionary<string, DriverEntityValue> values) { return send(number(values, "relativeColorTemperature")); }
        public object SetRelativeTint(IDictionary<string, DriverEntityValue> values) { return send(number(values, "relativeTint")); }
        public object SetSaturation(IDictionary<string, DriverEntityValue> values) { return send(number(values, "saturation")); }
        public object SetSharpness(IDictionary<string, DriverEntityValue> values) { return send(number(values, "sharpness")); }
        /// <summary>
        /// Reads whiteBalanceMode with text and forwards it; isAutoWhiteBalanceEnabled is not
        /// changed by this command.
        /// </summary>
        public object SetWhiteBalanceMode(IDictionary<string, DriverEntityValue> values) { return send(text(values, "whiteBalanceMode")); }

        // A Set command reads its one argument, named as its value in lower camel case.
        private static double number(IDictionary<string, DriverEntityValue> values, string key) { return Convert.ToDouble(arg(values, key), CultureInfo.InvariantCulture); }
        /// <summary>
        /// Both helpers are static and share arg for the lookup; text converts with
        /// Convert.ToString and the invariant culture, so if arg yields the number 2.5 where text
        /// is expected, send receives "2.5".
        /// </summary>
        private static string text(IDictionary<string, DriverEntityValue> values, string key) { return Convert.ToString(arg(values, key), CultureInfo.InvariantCulture); }
    }
}

/*
 * Turns one image configuration into entries of the driver entity model, driven entirely by its
 * has* flags. The first method declares shared types (numeric ranges and lists of allowed values),
 * then read-only properties, then actions. The second method publishes current values, ranges and
 * value lists under the same keys and flag tests as the declarations, so each published key
 * matches something declared in the first method. A type is gated on either the read flag or the
 * set flag, so a setter-only capability still gets its range or list, while a readable property
 * and its value need the read flag itself. Both methods log through the optional onConsole
 * callback and use the instance Name.
 */
using System;
using System.Collections.Generic;
using SOLNOTEC.BaseClass.EntityModel;

namespace SOLNOTEC.SDK.EntityModel
{
    public partial class CPLLCSDKCapabilities : IDisposable
    {
        /// <summary>
        /// Loads the driver entity model for the image capabilities contained in the provided configuration 
        /// into the capabilities file.
        /// </summary>
        private void LoadEntityModelForImageCapabilities(SOLNOTECImageConfiguration imgCfg)
        {
            // The null-conditional call means nothing is logged when no console callback has been
            // assigned; the loading still runs.
            this.onConsole?.Invoke($"INFO::SOLNOTECCapabilities::{this.Name}::Loading capabilities");

            #region Type declarations

            // Capabilites
            if (imgCfg.hasBrightness || imgCfg.hasSetBrightness)
                addRelativeRangeProperty("Brightness", imgCfg.brightnessRange);
            // Colour temperature is the only numeric capability declared through addRangeProperty
            // instead of addRelativeRangeProperty, and the second method publishes it through
            // onPublishRange to match.
            if (imgCfg.hasColorTemperature || imgCfg.hasSetColorTemperature)
                addRangeProperty("ColorTemperature", imgCfg.colorTemperatureRange);
            // Each test here pairs a read flag with its set flag; for example hasSetContrast true
            // with hasContrast false still declares the Contrast range, which the SetContrast
            // action further down can rely on.
            if (imgCfg.hasContrast || imgCfg.hasSetContrast)
                addRelativeRangeProperty("Contrast", imgCfg.contrastRange);
            // The key string is the link between this type declaration, the rangeKey of the
            // property declared below and the range published in the second method, so renaming
            // one of them means renaming all three.
            if (imgCfg.hasNoiseReductionLevel || imgCfg.hasSetNoiseReductionLevel)
                addRelativeRangeProperty("NoiseReductionLevel", imgCfg.noiseReductionLevelRange);
            if (imgCfg.hasRelativeColorTemperature || imgCfg.hasSetRelativeColorTemperature)
                addRelativeRangeProperty("RelativeColorTemperature", imgCfg.relativeColorTemperatureRange);
            if (imgCfg.hasRelativeTint || imgCfg.hasSetRelativeTint)
                addRelativeRangeProperty("RelativeTint", imgCfg.relativeTintRange);
            // Red, green and blue share one RGBLevel range, declared once if any of the six flags
            // is set; only hasSetRedLevel true is enough to declare it.
            if (imgCfg.hasBlueLevel || imgCfg.hasGreenLevel || imgCfg.hasRedLevel || 
                imgCfg.hasSetBlueLevel || imgCfg.hasSetGreenLevel || imgCfg.hasSetRedLevel)
                addRelativeRangeProperty("RGBLevel", imgCfg.rgbLevelRange);
            // Saturation follows the same pattern: the range is declared on the read flag or the
            // set flag, and publishing uses the same test.
            if (imgCfg.hasSaturation || imgCfg.hasSetSaturation)
                addRelativeRangeProperty("Saturation", imgCfg.saturationRange);
            if (imgCfg.hasSharpness || imgCfg.hasSetSharpness)
                addRelativeRangeProperty("Sharpness", imgCfg.sharpnessRange);

            // Supported types
            if (imgCfg.hasAspectMode || imgCfg.hasSetAspectMode)
                addAvailableValuesProperty("AspectMode", imgCfg.supportedAspectModes);
            // The value lists for AspectMode, ColorMode, GammaMode and WhiteBalanceMode use the
            // same either-flag test, so a setter-only mode still declares its allowed values.
            if (imgCfg.hasColorMode || imgCfg.hasSetColorMode)
                addAvailableValuesProperty("ColorMode", imgCfg.supportedColorModes);
            if (imgCfg.hasGammaMode || imgCfg.hasSetGammaMode)
                addAvailableValuesProperty("GammaMode", imgCfg.supportedGammaModes);
            if(imgCfg.hasWhiteBalanceMode || imgCfg.hasSetWhiteBalanceMode)
                addAvailableValuesProperty("WhiteBalanceMode", imgCfg.supportedWhiteBalanceModes);


            #endregion

            #region Properties

            #region Readonly Properties

            // String mode properties pass two nulls and then the mode name, the same key as the
            // available-values type declared above; the property needs hasAspectMode itself, not
            // the set flag.
            if (imgCfg.hasAspectMode)
                addProperty<string>("AspectMode", null, null, "AspectMode");
            // BlueLevel, GreenLevel and RedLevel all name the shared RGBLevel range key. Like
            // every double property here, each is also given createRange(0, 1).
            if (imgCfg.hasBlueLevel)
                addProperty<double>("BlueLevel", rangeKey: "RGBLevel", range: createRange(0, 1));
            // Brightness is read-only in this region; changing it goes through the SetBrightness,
            // RaiseBrightness and LowerBrightness actions declared below.
            if (imgCfg.hasBrightness)
                addProperty<double>("Brightness", rangeKey: "Brightness", range: createRange(0, 1));
            if (imgCfg.hasColorMode)
                addProperty<string>("ColorMode", null, null, "ColorMode");
            // Colour temperature is a long with only a label: no range key and no createRange,
            // unlike the relative doubles around it.
            if (imgCfg.hasColorTemperature)
                addProperty<long>("ColorTemperature", label: "ColorTemperature");
            if (imgCfg.hasContrast)
                addProperty<double>("Contrast", rangeKey: "Contrast", range: createRange(0, 1));
            if (imgCfg.hasGammaMode)
                addProperty<string>("GammaMode", null, null, "GammaMode");
            if (imgCfg.hasGreenLevel)
                addProperty<double>("GreenLevel", rangeKey: "RGBLevel", range: createRange(0, 1));
            // The auto-white-balance flag is a plain bool with no type key or range, and no type
            // declaration above refers to it.
            if (imgCfg.hasIsAutoWhiteBalanceEnabled)
                addProperty<bool>("IsAutoWhiteBalanceEnabled");
            // NoiseReductionLevel follows the relative pattern: its own range key plus
            // createRange(0, 1).
            if (imgCfg.hasNoiseReductionLevel)
                addProperty<double>("NoiseReductionLevel", rangeKey: "NoiseReductionLevel", range: createRange(0, 1));
            if (imgCfg.hasRedLevel)
                addProperty<double>("RedLevel", rangeKey: "RGBLevel", range: createRange(0, 1));
            if (imgCfg.hasRelativeColorTemperature)
                addProperty<double>("RelativeColorTemperature", rangeKey: "RelativeColorTemperature", range: createRange(0, 1));
            if (imgCfg.hasRelativeTint)
                addProperty<double>("RelativeTint", rangeKey: "RelativeTint", range: createRange(0, 1));
            if (imgCfg.hasSaturation)
                addProperty<double>("Saturation", rangeKey: "Saturation", range: createRange(0, 1));
            if (imgCfg.hasSharpness)
                addProperty<double>("Sharpness", rangeKey: "Sharpness", range: createRange(0, 1));
            // WhiteBalanceMode is the last read-only property; its value is also published last in
            // the second method.
            if (imgCfg.hasWhiteBalanceMode)
                addProperty<string>("WhiteBalanceMode", null, null, "WhiteBalanceMode");
            #endregion

            #region Discrete Properties

            // Each action passes the configuration member with the same name as the action as its
            // third argument. Enable, disable, raise, lower and trigger actions pass null as the
            // second argument.
            if (imgCfg.hasDisableAutoWhiteBalance)
                addAction("DisableAutoWhiteBalance", null, imgCfg.DisableAutoWhiteBalance);
            if (imgCfg.hasEnableAutoWhiteBalance)
                addAction("EnableAutoWhiteBalance", null, imgCfg.EnableAutoWhiteBalance);
            // The Lower and Raise actions come in pairs, one per adjustable level, each gated on
            // its own flag; a configuration can offer one direction without the other.
            if (imgCfg.hasLowerBlueLevel)
                addAction("LowerBlueLevel", null, imgCfg.LowerBlueLevel);
            if (imgCfg.hasLowerBrightness)
                addAction("LowerBrightness", null, imgCfg.LowerBrightness);
            if (imgCfg.hasLowerColorTemperature)
                addAction("LowerColorTemperature", null, imgCfg.LowerColorTemperature);
            if (imgCfg.hasLowerContrast)
                addAction("LowerContrast", null, imgCfg.LowerContrast);
            if (imgCfg.hasLowerGreenLevel)
                addAction("LowerGreenLevel", null, imgCfg.LowerGreenLevel);
            if (imgCfg.hasLowerNoiseReductionLevel)
                addAction("LowerNoiseReductionLevel", null, imgCfg.LowerNoiseReductionLevel);
            if (imgCfg.hasLowerRedLevel)
                addAction("LowerRedLevel", null, imgCfg.LowerRedLevel);
            if (imgCfg.hasLowerRelativeColorTemperature)
                addAction("LowerRelativeColorTemperature", null, imgCfg.LowerRelativeColorTemperature);
            if (imgCfg.hasLowerRelativeTint)
                addAction("LowerRelativeTint", null, imgCfg.LowerRelativeTint);
            if (imgCfg.hasLowerSaturation)
                addAction("LowerSaturation", null, imgCfg.LowerSaturation);
            if (imgCfg.hasLowerSharpness)
                addAction("LowerSharpness", null, imgCfg.LowerSharpness);
            if (imgCfg.hasRaiseBlueLevel)
                addAction("RaiseBlueLevel", null, imgCfg.RaiseBlueLevel);
            if (imgCfg.hasRaiseBrightness)
                addAction("RaiseBrightness", null, imgCfg.RaiseBrightness);
            if (imgCfg.hasRaiseColorTemperature)
                addAction("RaiseColorTemperature", null, imgCfg.RaiseColorTemperature);
            if (imgCfg.hasRaiseContrast)
                addAction("RaiseContrast", null, imgCfg.RaiseContrast);
            if (imgCfg.hasRaiseGreenLevel)
                addAction("RaiseGreenLevel", null, imgCfg.RaiseGreenLevel);
            if (imgCfg.hasRaiseNoiseReductionLevel)
                addAction("RaiseNoiseReductionLevel", null, imgCfg.RaiseNoiseReductionLevel);
            if (imgCfg.hasRaiseRedLevel)
                addAction("RaiseRedLevel", null, imgCfg.RaiseRedLevel);
            if (imgCfg.hasRaiseRelativeColorTemperature)
                addAction("RaiseRelativeColorTemperature", null, imgCfg.RaiseRelativeColorTemperature);
            if (imgCfg.hasRaiseRelativeTint)
                addAction("RaiseRelativeTint", null, imgCfg.RaiseRelativeTint);
            if (imgCfg.hasRaiseSaturation)
                addAction("RaiseSaturation", null, imgCfg.RaiseSaturation);
            if (imgCfg.hasRaiseSharpness)
                addAction("RaiseSharpness", null, imgCfg.RaiseSharpness);
            // Each Set action passes SOLNOTECAction.Register as its second argument, unlike the
            // Raise and Lower actions above, which pass null.
            if (imgCfg.hasSetAspectMode)
                addAction("SetAspectMode", SOLNOTECAction.Register, imgCfg.SetAspectMode);
            // SetBlueLevel, SetGreenLevel and SetRedLevel each feed into the shared RGBLevel range
            // test in the type declarations, so any one of them declares it.
            if (imgCfg.hasSetBlueLevel)
                addAction("SetBlueLevel", SOLNOTECAction.Register, imgCfg.SetBlueLevel);
            if (imgCfg.hasSetBrightness)
                addAction("SetBrightness", SOLNOTECAction.Register, imgCfg.SetBrightness);
            if (imgCfg.hasSetColorMode)
                addAction("SetColorMode", SOLNOTECAction.Register, imgCfg.SetColorMode);
            // SetColorTemperature belongs to the one capability with a plain range instead of a
            // relative range.
            if (imgCfg.hasSetColorTemperature)
                addAction("SetColorTemperature", SOLNOTECAction.Register, imgCfg.SetColorTemperature);
            if (imgCfg.hasSetContrast)
                addAction("SetContrast", SOLNOTECAction.Register, imgCfg.SetContrast);
            if (imgCfg.hasSetGammaMode)
                addAction("SetGammaMode", SOLNOTECAction.Register, imgCfg.SetGammaMode);
            if (imgCfg.hasSetGreenLevel)
                addAction("SetGreenLevel", SOLNOTECAction.Register, imgCfg.SetGreenLevel);
            if (imgCfg.hasSetNoiseReductionLevel)
                addAction("SetNoiseReductionLevel", SOLNOTECAction.Register, imgCfg.SetNoiseReductionLevel);
            if (imgCfg.hasSetRedLevel)
                addAction("SetRedLevel", SOLNOTECAction.Register, imgCfg.SetRedLevel);
            if (imgCfg.hasSetRelativeColorTemperature)
                addAction("SetRelativeColorTemperature", SOLNOTECAction.Register, imgCfg.SetRelativeColorTemperature);
            if (imgCfg.hasSetRelativeTint)
                addAction("SetRelativeTint", SOLNOTECAction.Register, imgCfg.SetRelativeTint);
            if (imgCfg.hasSetSaturation)
                addAction("SetSaturation", SOLNOTECAction.Register, imgCfg.SetSaturation);
            if (imgCfg.hasSetSharpness)
                addAction("SetSharpness", SOLNOTECAction.Register, imgCfg.SetSharpness);
            // SetWhiteBalanceMode is gated only on its set flag; its value list was already
            // declared because the type test includes hasSetWhiteBalanceMode.
            if (imgCfg.hasSetWhiteBalanceMode)
                addAction("SetWhiteBalanceMode", SOLNOTECAction.Register, imgCfg.SetWhiteBalanceMode);
            // TriggerWhiteBalance passes null, like the other actions that are not Set actions.
            if (imgCfg.hasTriggerWhiteBalance)
                addAction("TriggerWhiteBalance", null, imgCfg.TriggerWhiteBalance);
            #endregion
            #endregion
        }

        /// <summary>
        /// Loads the driver entity model for the image capabilities contained in the provided configuration 
        /// into the driver entity model.
        /// </summary>
        private void LoadDriverEntityModelForImageCapabilities(SOLNOTECImageConfiguration imgCfg)
        {
            // Logs before publishing, in the same way as the declaring method, but with a
            // different message.
            this.onConsole?.Invoke($"INFO::SOLNOTECCapabilities::{this.Name}::Loading properties");

            // A current value is published only under the read flag that declared its property, so
            // no value is sent for a setter-only capability.
            if (imgCfg.hasAspectMode)
                onPublishValue<string>("AspectMode", imgCfg.aspectMode);
            if (imgCfg.hasBlueLevel)
                onPublishValue<double>("BlueLevel", imgCfg.blueLevel);
            if (imgCfg.hasBrightness)
                onPublishValue<double>("Brightness", imgCfg.brightness);
            // The range is published under the same either-flag test that declared it, so a
            // setter-only capability still sends its range.
            if (imgCfg.hasBrightness || imgCfg.hasSetBrightness)
                onPublishRelativeRange("Brightness", imgCfg.brightnessRange);
            if (imgCfg.hasColorMode)
                onPublishValue<string>("ColorMode", imgCfg.colorMode);
            // Published as a long, matching the addProperty<long> declaration; other numeric
            // values are doubles.
            if (imgCfg.hasColorTemperature)
                onPublishValue<long>("ColorTemperature", imgCfg.colorTemperature);
            // Uses onPublishRange, not onPublishRelativeRange, mirroring the plain range declared
            // for colour temperature.
            if (imgCfg.hasColorTemperature || imgCfg.hasSetColorTemperature)
                onPublishRange("ColorTemperature", imgCfg.colorTemperatureRange);
            if (imgCfg.hasContrast)
                onPublishValue<double>("Contrast", imgCfg.contrast);
            if (imgCfg.hasContrast || imgCfg.hasSetContrast)
                onPublishRelativeRange("Contrast", imgCfg.contrastRange);
            if (imgCfg.hasGammaMode)
                onPublishValue<string>("GammaMode", imgCfg.gammaMode);
            // GreenLevel and the other two channels publish their own values, while their shared
            // range is sent once, further down under RGBLevel.
            if (imgCfg.hasGreenLevel)
                onPublishValue<double>("GreenLevel", imgCfg.greenLevel);
            // The bool value has no matching range or list publication, since none was declared.
            if (imgCfg.hasIsAutoWhiteBalanceEnabled)
                onPublishValue<bool>("IsAutoWhiteBalanceEnabled", imgCfg.isAutoWhiteBalanceEnabled);
            if (imgCfg.hasNoiseReductionLevel)
                onPublishValue<double>("NoiseReductionLevel", imgCfg.noiseReductionLevel);
            if (imgCfg.hasNoiseReductionLevel || imgCfg.hasSetNoiseReductionLevel)
                onPublishRelativeRange("NoiseReductionLevel", imgCfg.noiseReductionLevelRange);
            if (imgCfg.hasRedLevel)
                onPublishValue<double>("RedLevel", imgCfg.redLevel);
            if (imgCfg.hasRelativeColorTemperature)
                onPublishValue<double>("RelativeColorTemperature", imgCfg.relativeColorTemperature);
            if (imgCfg.hasRelativeColorTemperature || imgCfg.hasSetRelativeColorTemperature)
                onPublishRelativeRange("RelativeColorTemperature", imgCfg.relativeColorTemperatureRange);
            if (imgCfg.hasRelativeTint)
                onPublishValue<double>("RelativeTint", imgCfg.relativeTint);
            if (imgCfg.hasRelativeTint || imgCfg.hasSetRelativeTint)
                onPublishRelativeRange("RelativeTint", imgCfg.relativeTintRange);
            // Publishes the shared RGBLevel range once under the six-flag test, after all three
            // channel values, whichever of them were available.
            if (imgCfg.hasBlueLevel || imgCfg.hasGreenLevel || imgCfg.hasRedLevel || 
                imgCfg.hasSetBlueLevel || imgCfg.hasSetGreenLevel || imgCfg.hasSetRedLevel)
                onPublishRelativeRange("RGBLevel", imgCfg.rgbLevelRange);
            if (imgCfg.hasSaturation)
                onPublishValue<double>("Saturation", imgCfg.saturation);
            if (imgCfg.hasSaturation || imgCfg.hasSetSaturation)
                onPublishRelativeRange("Saturation", imgCfg.saturationRange);
            if (imgCfg.hasSharpness)
                onPublishValue<double>("Sharpness", imgCfg.sharpness);
            if (imgCfg.hasSharpness || imgCfg.hasSetSharpness)
                onPublishRelativeRange("Sharpness", imgCfg.sharpnessRange);
            // Value lists are published after all numeric values and ranges; each uses the same
            // either-flag test as its addAvailableValuesProperty declaration.
            if (imgCfg.hasAspectMode || imgCfg.hasSetAspectMode)
                onPublishValues("AspectMode", imgCfg.supportedAspectModes);
            if (imgCfg.hasColorMode || imgCfg.hasSetColorMode)
                onPublishValues("ColorMode", imgCfg.supportedColorModes);
            if (imgCfg.hasGammaMode || imgCfg.hasSetGammaMode)
                onPublishValues("GammaMode", imgCfg.supportedGammaModes);
            if (imgCfg.hasWhiteBalanceMode || imgCfg.hasSetWhiteBalanceMode)
                onPublishValues("WhiteBalanceMode", imgCfg.supportedWhiteBalanceModes);
            // Unlike the numeric capabilities, which publish the value before the range,
            // WhiteBalanceMode publishes its value after its list of supported modes.
            if (imgCfg.hasWhiteBalanceMode)
                onPublishValue<string>("WhiteBalanceMode", imgCfg.whiteBalanceMode);
        }
    }
}

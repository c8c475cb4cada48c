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
            // Every step below is gated on flags in imgCfg, so a capability the device does not
            // report gets no type, property or command. Types come first because the properties
            // further down refer to them by name through typeRef, rangeRef or the fourth argument.
            // When onConsole has no handler attached, nothing is logged.
            this.onConsole?.Invoke($"INFO::SOLNOTECCapabilities::{this.Name}::Loading capabilities");

            #region Type declarations

            // Capabilites
            if (imgCfg.hasBrightness || imgCfg.hasSetBrightness)
                SetTypeInCapabilitiesFile("Brightness", imgCfg.brightnessRange);
            // A type is declared when either the read-only value or its set command is supported.
            // This way a device that can only be set still has its range or mode list declared.
            if (imgCfg.hasColorTemperature || imgCfg.hasSetColorTemperature)
                SetTypeInCapabilitiesFile("ColorTemperature", imgCfg.colorTemperatureRange);
            if (imgCfg.hasContrast || imgCfg.hasSetContrast)
                SetTypeInCapabilitiesFile("Contrast", imgCfg.contrastRange);
            if (imgCfg.hasNoiseReductionLevel || imgCfg.hasSetNoiseReductionLevel)
                SetTypeInCapabilitiesFile("NoiseReductionLevel", imgCfg.noiseReductionLevelRange);
            if (imgCfg.hasRelativeColorTemperature || imgCfg.hasSetRelativeColorTemperature)
                SetTypeInCapabilitiesFile("RelativeColorTemperature", imgCfg.relativeColorTemperatureRange);
            if (imgCfg.hasRelativeTint || imgCfg.hasSetRelativeTint)
                SetTypeInCapabilitiesFile("RelativeTint", imgCfg.relativeTintRange);
            // Blue, green and red share one RGBLevel type. It is declared once when any of the six
            // channel flags is set, and one range then covers all three channels.
            if (imgCfg.hasBlueLevel || imgCfg.hasGreenLevel || imgCfg.hasRedLevel || 
                imgCfg.hasSetBlueLevel || imgCfg.hasSetGreenLevel || imgCfg.hasSetRedLevel)
                SetTypeInCapabilitiesFile("RGBLevel", imgCfg.rgbLevelRange);
            if (imgCfg.hasSaturation || imgCfg.hasSetSaturation)
                SetTypeInCapabilitiesFile("Saturation", imgCfg.saturationRange);
            if (imgCfg.hasSharpness || imgCfg.hasSetSharpness)
                SetTypeInCapabilitiesFile("Sharpness", imgCfg.sharpnessRange);

            // Supported types
            if (imgCfg.hasAspectMode || imgCfg.hasSetAspectMode)
                SetTypeInCapabilitiesFile("AspectMode", imgCfg.supportedAspectModes);
            // Mode types take the list of supported modes instead of a numeric range.
            if (imgCfg.hasColorMode || imgCfg.hasSetColorMode)
                SetTypeInCapabilitiesFile("ColorMode", imgCfg.supportedColorModes);
            if (imgCfg.hasGammaMode || imgCfg.hasSetGammaMode)
                SetTypeInCapabilitiesFile("GammaMode", imgCfg.supportedGammaModes);
            if(imgCfg.hasWhiteBalanceMode || imgCfg.hasSetWhiteBalanceMode)
                SetTypeInCapabilitiesFile("WhiteBalanceMode", imgCfg.supportedWhiteBalanceModes);


            #endregion

            #region Properties

            #region Readonly Properties

            // String mode properties pass the type name as the fourth argument. That name has to
            // equal the one used when the mode type was declared above.
            if (imgCfg.hasAspectMode)
                SetPropertyInCapabilitiesFile<string>("AspectMode", null, null, "AspectMode");
            // Numeric levels are doubles tied to their type through typeRef, and all of them use
            // the same metrics arguments. The actual range comes from the declared type.
            if (imgCfg.hasBlueLevel)
                SetPropertyInCapabilitiesFile<double>("BlueLevel", typeRef: "RGBLevel", metricsConfig: DriverEntityValueMetricsBuilder(0, 1));
            if (imgCfg.hasBrightness)
                SetPropertyInCapabilitiesFile<double>("Brightness", typeRef: "Brightness", metricsConfig: DriverEntityValueMetricsBuilder(0, 1));
            if (imgCfg.hasColorMode)
                SetPropertyInCapabilitiesFile<string>("ColorMode", null, null, "ColorMode");
            // Colour temperature is the exception. It is a long and points at its range through
            // rangeRef rather than typeRef with metrics. That is why its range is later published
            // with SetProperty instead of SetMetricsProperty.
            if (imgCfg.hasColorTemperature)
                SetPropertyInCapabilitiesFile<long>("ColorTemperature", rangeRef: "ColorTemperature");
            if (imgCfg.hasContrast)
                SetPropertyInCapabilitiesFile<double>("Contrast", typeRef: "Contrast", metricsConfig: DriverEntityValueMetricsBuilder(0, 1));
            if (imgCfg.hasGammaMode)
                SetPropertyInCapabilitiesFile<string>("GammaMode", null, null, "GammaMode");
            if (imgCfg.hasGreenLevel)
                SetPropertyInCapabilitiesFile<double>("GreenLevel", typeRef: "RGBLevel", metricsConfig: DriverEntityValueMetricsBuilder(0, 1));
            // The auto white balance state is a plain bool with no type or range, so it needs no
            // entry among the type declarations.
            if (imgCfg.hasIsAutoWhiteBalanceEnabled)
                SetPropertyInCapabilitiesFile<bool>("IsAutoWhiteBalanceEnabled");
            if (imgCfg.hasNoiseReductionLevel)
                SetPropertyInCapabilitiesFile<double>("NoiseReductionLevel", typeRef: "NoiseReductionLevel", metricsConfig: DriverEntityValueMetricsBuilder(0, 1));
            if (imgCfg.hasRedLevel)
                SetPropertyInCapabilitiesFile<double>("RedLevel", typeRef: "RGBLevel", metricsConfig: DriverEntityValueMetricsBuilder(0, 1));
            if (imgCfg.hasRelativeColorTemperature)
                SetPropertyInCapabilitiesFile<double>("RelativeColorTemperature", typeRef: "RelativeColorTemperature", metricsConfig: DriverEntityValueMetricsBuilder(0, 1));
            if (imgCfg.hasRelativeTint)
                SetPropertyInCapabilitiesFile<double>("RelativeTint", typeRef: "RelativeTint", metricsConfig: DriverEntityValueMetricsBuilder(0, 1));
            if (imgCfg.hasSaturation)
                SetPropertyInCapabilitiesFile<double>("Saturation", typeRef: "Saturation", metricsConfig: DriverEntityValueMetricsBuilder(0, 1));
            if (imgCfg.hasSharpness)
                SetPropertyInCapabilitiesFile<double>("Sharpness", typeRef: "Sharpness", metricsConfig: DriverEntityValueMetricsBuilder(0, 1));
            if (imgCfg.hasWhiteBalanceMode)
                SetPropertyInCapabilitiesFile<string>("WhiteBalanceMode", null, null, "WhiteBalanceMode");
            #endregion

            #region Discrete Properties

            // Enable, Disable and TriggerWhiteBalance pass null where the other commands pass an
            // expression, so they are registered with the imgCfg handler alone.
            if (imgCfg.hasDisableAutoWhiteBalance)
                SetPropertyInCapabilitiesFile("DisableAutoWhiteBalance", null, new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.DisableAutoWhiteBalance));
            if (imgCfg.hasEnableAutoWhiteBalance)
                SetPropertyInCapabilitiesFile("EnableAutoWhiteBalance", null, new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.EnableAutoWhiteBalance));
            // Each remaining command pairs an expression naming the method with an imgCfg handler.
            // The handler receives the call's arguments as a dictionary of entity values keyed by
            // string.
            if (imgCfg.hasLowerBlueLevel)
                SetPropertyInCapabilitiesFile("LowerBlueLevel", c => c.LowerBlueLevel(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.LowerBlueLevel));
            if (imgCfg.hasLowerBrightness)
                SetPropertyInCapabilitiesFile("LowerBrightness", c => c.LowerBrightness(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.LowerBrightness));
            if (imgCfg.hasLowerColorTemperature)
                SetPropertyInCapabilitiesFile("LowerColorTemperature", c => c.LowerColorTemperature(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.LowerColorTemperature));
            if (imgCfg.hasLowerContrast)
                SetPropertyInCapabilitiesFile("LowerContrast", c => c.LowerContrast(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.LowerContrast));
            if (imgCfg.hasLowerGreenLevel)
                SetPropertyInCapabilitiesFile("LowerGreenLevel", c => c.LowerGreenLevel(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.LowerGreenLevel));
            if (imgCfg.hasLowerNoiseReductionLevel)
                SetPropertyInCapabilitiesFile("LowerNoiseReductionLevel", c => c.LowerNoiseReductionLevel(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.LowerNoiseReductionLevel));
            if (imgCfg.hasLowerRedLevel)
                SetPropertyInCapabilitiesFile("LowerRedLevel", c => c.LowerRedLevel(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.LowerRedLevel));
            if (imgCfg.hasLowerRelativeColorTemperature)
                SetPropertyInCapabilitiesFile("LowerRelativeColorTemperature", c => c.LowerRelativeColorTemperature(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.LowerRelativeColorTemperature));
            if (imgCfg.hasLowerRelativeTint)
                SetPropertyInCapabilitiesFile("LowerRelativeTint", c => c.LowerRelativeTint(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.LowerRelativeTint));
            if (imgCfg.hasLowerSaturation)
                SetPropertyInCapabilitiesFile("LowerSaturation", c => c.LowerSaturation(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.LowerSaturation));
            if (imgCfg.hasLowerSharpness)
                SetPropertyInCapabilitiesFile("LowerSharpness", c => c.LowerSharpness(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.LowerSharpness));
            if (imgCfg.hasRaiseBlueLevel)
                SetPropertyInCapabilitiesFile("RaiseBlueLevel", c => c.RaiseBlueLevel(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.RaiseBlueLevel));
            if (imgCfg.hasRaiseBrightness)
                SetPropertyInCapabilitiesFile("RaiseBrightness", c => c.RaiseBrightness(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.RaiseBrightness));
            if (imgCfg.hasRaiseColorTemperature)
                SetPropertyInCapabilitiesFile("RaiseColorTemperature", c => c.RaiseColorTemperature(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.RaiseColorTemperature));
            if (imgCfg.hasRaiseContrast)
                SetPropertyInCapabilitiesFile("RaiseContrast", c => c.RaiseContrast(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.RaiseContrast));
            if (imgCfg.hasRaiseGreenLevel)
                SetPropertyInCapabilitiesFile("RaiseGreenLevel", c => c.RaiseGreenLevel(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.RaiseGreenLevel));
            if (imgCfg.hasRaiseNoiseReductionLevel)
                SetPropertyInCapabilitiesFile("RaiseNoiseReductionLevel", c => c.RaiseNoiseReductionLevel(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.RaiseNoiseReductionLevel));
            if (imgCfg.hasRaiseRedLevel)
                SetPropertyInCapabilitiesFile("RaiseRedLevel", c => c.RaiseRedLevel(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.RaiseRedLevel));
            if (imgCfg.hasRaiseRelativeColorTemperature)
                SetPropertyInCapabilitiesFile("RaiseRelativeColorTemperature", c => c.RaiseRelativeColorTemperature(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.RaiseRelativeColorTemperature));
            if (imgCfg.hasRaiseRelativeTint)
                SetPropertyInCapabilitiesFile("RaiseRelativeTint", c => c.RaiseRelativeTint(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.RaiseRelativeTint));
            if (imgCfg.hasRaiseSaturation)
                SetPropertyInCapabilitiesFile("RaiseSaturation", c => c.RaiseSaturation(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.RaiseSaturation));
            if (imgCfg.hasRaiseSharpness)
                SetPropertyInCapabilitiesFile("RaiseSharpness", c => c.RaiseSharpness(), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.RaiseSharpness));
            // Set commands put a literal argument in the expression: 0d for double levels, 0 for
            // colour temperature and the type name for modes. Their flags also declare the
            // matching type above, so every Set command has a range or mode list even when the
            // read-only value is absent.
            if (imgCfg.hasSetAspectMode)
                SetPropertyInCapabilitiesFile("SetAspectMode", c => c.SetAspectMode("AspectMode"), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.SetAspectMode));
            if (imgCfg.hasSetBlueLevel)
                SetPropertyInCapabilitiesFile("SetBlueLevel", c => c.SetBlueLevel(0d), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.SetBlueLevel));
            if (imgCfg.hasSetBrightness)
                SetPropertyInCapabilitiesFile("SetBrightness", c => c.SetBrightness(0d), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.SetBrightness));
            if (imgCfg.hasSetColorMode)
                SetPropertyInCapabilitiesFile("SetColorMode", c => c.SetColorMode("ColorMode"), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.SetColorMode));
            if (imgCfg.hasSetColorTemperature)
                SetPropertyInCapabilitiesFile("SetColorTemperature", c => c.SetColorTemperature(0), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.SetColorTemperature));
            if (imgCfg.hasSetContrast)
                SetPropertyInCapabilitiesFile("SetContrast", c => c.SetContrast(0d), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.SetContrast));
            if (imgCfg.hasSetGammaMode)
                SetPropertyInCapabilitiesFile("SetGammaMode", c => c.SetGammaMode("GammaMode"), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.SetGammaMode));
            if (imgCfg.hasSetGreenLevel)
                SetPropertyInCapabilitiesFile("SetGreenLevel", c => c.SetGreenLevel(0d), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.SetGreenLevel));
            if (imgCfg.hasSetNoiseReductionLevel)
                SetPropertyInCapabilitiesFile("SetNoiseReductionLevel", c => c.SetNoiseReductionLevel(0d), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.SetNoiseReductionLevel));
            if (imgCfg.hasSetRedLevel)
                SetPropertyInCapabilitiesFile("SetRedLevel", c => c.SetRedLevel(0d), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.SetRedLevel));
            if (imgCfg.hasSetRelativeColorTemperature)
                SetPropertyInCapabilitiesFile("SetRelativeColorTemperature", c => c.SetRelativeColorTemperature(0d), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.SetRelativeColorTemperature));
            if (imgCfg.hasSetRelativeTint)
                SetPropertyInCapabilitiesFile("SetRelativeTint", c => c.SetRelativeTint(0d), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.SetRelativeTint));
            if (imgCfg.hasSetSaturation)
                SetPropertyInCapabilitiesFile("SetSaturation", c => c.SetSaturation(0d), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.SetSaturation));
            if (imgCfg.hasSetSharpness)
                SetPropertyInCapabilitiesFile("SetSharpness", c => c.SetSharpness(0d), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.SetSharpness));
            if (imgCfg.hasSetWhiteBalanceMode)
                SetPropertyInCapabilitiesFile("SetWhiteBalanceMode", c => c.SetWhiteBalanceMode("WhiteBalanceMode"), new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.SetWhiteBalanceMode));
            if (imgCfg.hasTriggerWhiteBalance)
                SetPropertyInCapabilitiesFile("TriggerWhiteBalance", null, new Func<IDictionary<string, Crestron.DeviceDrivers.EntityModel.Data.DriverEntityValue>, object>(imgCfg.TriggerWhiteBalance));
            #endregion
            #endregion
        }

        /// <summary>
        /// Loads the driver entity model for the image capabilities contained in the provided configuration 
        /// into the driver entity model.
        /// </summary>
        private void LoadDriverEntityModelForImageCapabilities(SOLNOTECImageConfiguration imgCfg)
        {
            // This publishes the current values and ranges for the entries declared in
            // LoadEntityModelForImageCapabilities, and the conditions mirror that method. A value
            // is set only when its read-only flag is set, while a range or mode list is set when
            // either the read-only or the set flag is. Keep both methods in step when adding or
            // removing a capability.
            this.onConsole?.Invoke($"INFO::SOLNOTECCapabilities::{this.Name}::Loading properties");

            if (imgCfg.hasAspectMode)
                SetProperty<string>("AspectMode", imgCfg.aspectMode);
            // The channel levels have no range of their own here. The shared RGBLevel range is
            // published once, further down.
            if (imgCfg.hasBlueLevel)
                SetProperty<double>("BlueLevel", imgCfg.blueLevel);
            if (imgCfg.hasBrightness)
                SetProperty<double>("Brightness", imgCfg.brightness);
            // The range is published even when only SetBrightness is supported, matching the type
            // declaration.
            if (imgCfg.hasBrightness || imgCfg.hasSetBrightness)
                SetMetricsProperty("Brightness", imgCfg.brightnessRange);
            if (imgCfg.hasColorMode)
                SetProperty<string>("ColorMode", imgCfg.colorMode);
            if (imgCfg.hasColorTemperature)
                SetProperty<long>("ColorTemperature", imgCfg.colorTemperature);
            // This uses SetProperty rather than SetMetricsProperty because colour temperature was
            // declared with rangeRef and no metrics.
            if (imgCfg.hasColorTemperature || imgCfg.hasSetColorTemperature)
                SetProperty("ColorTemperature", imgCfg.colorTemperatureRange);
            if (imgCfg.hasContrast)
                SetProperty<double>("Contrast", imgCfg.contrast);
            if (imgCfg.hasContrast || imgCfg.hasSetContrast)
                SetMetricsProperty("Contrast", imgCfg.contrastRange);
            if (imgCfg.hasGammaMode)
                SetProperty<string>("GammaMode", imgCfg.gammaMode);
            if (imgCfg.hasGreenLevel)
                SetProperty<double>("GreenLevel", imgCfg.greenLevel);
            if (imgCfg.hasIsAutoWhiteBalanceEnabled)
                SetProperty<bool>("IsAutoWhiteBalanceEnabled", imgCfg.isAutoWhiteBalanceEnabled);
            if (imgCfg.hasNoiseReductionLevel)
                SetProperty<double>("NoiseReductionLevel", imgCfg.noiseReductionLevel);
            if (imgCfg.hasNoiseReductionLevel || imgCfg.hasSetNoiseReductionLevel)
                SetMetricsProperty("NoiseReductionLevel", imgCfg.noiseReductionLevelRange);
            if (imgCfg.hasRedLevel)
                SetProperty<double>("RedLevel", imgCfg.redLevel);
            if (imgCfg.hasRelativeColorTemperature)
                SetProperty<double>("RelativeColorTemperature", imgCfg.relativeColorTemperature);
            if (imgCfg.hasRelativeColorTemperature || imgCfg.hasSetRelativeColorTemperature)
                SetMetricsProperty("RelativeColorTemperature", imgCfg.relativeColorTemperatureRange);
            if (imgCfg.hasRelativeTint)
                SetProperty<double>("RelativeTint", imgCfg.relativeTint);
            if (imgCfg.hasRelativeTint || imgCfg.hasSetRelativeTint)
                SetMetricsProperty("RelativeTint", imgCfg.relativeTintRange);
            // One range serves all three colour channels. It is published when any of the six
            // channel flags is set, which is the same condition as its type declaration.
            if (imgCfg.hasBlueLevel || imgCfg.hasGreenLevel || imgCfg.hasRedLevel || 
                imgCfg.hasSetBlueLevel || imgCfg.hasSetGreenLevel || imgCfg.hasSetRedLevel)
                SetMetricsProperty("RGBLevel", imgCfg.rgbLevelRange);
            if (imgCfg.hasSaturation)
                SetProperty<double>("Saturation", imgCfg.saturation);
            if (imgCfg.hasSaturation || imgCfg.hasSetSaturation)
                SetMetricsProperty("Saturation", imgCfg.saturationRange);
            if (imgCfg.hasSharpness)
                SetProperty<double>("Sharpness", imgCfg.sharpness);
            if (imgCfg.hasSharpness || imgCfg.hasSetSharpness)
                SetMetricsProperty("Sharpness", imgCfg.sharpnessRange);
            // Supported-mode lists use the untyped SetProperty overload under the same names as
            // the current-mode values. For example, "AspectMode" receives the current mode above
            // and the supported list here.
            if (imgCfg.hasAspectMode || imgCfg.hasSetAspectMode)
                SetProperty("AspectMode", imgCfg.supportedAspectModes);
            if (imgCfg.hasColorMode || imgCfg.hasSetColorMode)
                SetProperty("ColorMode", imgCfg.supportedColorModes);
            if (imgCfg.hasGammaMode || imgCfg.hasSetGammaMode)
                SetProperty("GammaMode", imgCfg.supportedGammaModes);
            if (imgCfg.hasWhiteBalanceMode || imgCfg.hasSetWhiteBalanceMode)
                SetProperty("WhiteBalanceMode", imgCfg.supportedWhiteBalanceModes);
            // The white balance mode's current value is set after its supported list, while the
            // other modes set their value first.
            if (imgCfg.hasWhiteBalanceMode)
                SetProperty<string>("WhiteBalanceMode", imgCfg.whiteBalanceMode);
        }
    }
}

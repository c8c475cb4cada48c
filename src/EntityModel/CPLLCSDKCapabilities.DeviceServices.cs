/*
 * Maps a set of device-service capability objects onto the entity model through pairs of private
 * overloads, one pair per capability type. AddCapabilities registers properties, shared range or
 * value-list types and invokable actions, and UpdateCapabilities publishes the object's current
 * values under the same names. Every registration and every publish is gated by the object's
 * has-flags. For each name, the update gate matches the add gate, so no method here publishes
 * under a name that its Add overload skipped. Where a property refers to a shared type, that type
 * is added first, and each action lambda keeps the capability object so later invocations call
 * straight into it.
 */
using System;
using System.Collections.Generic;
using SOLNOTEC.BaseClass;
using SOLNOTEC.BaseClass.EntityModel;
using Crestron.DeviceDrivers.EntityModel;
using Crestron.DeviceDrivers.EntityModel.Data;
using DDE = Crestron.DeviceDrivers.EntityModel;

namespace SOLNOTEC.SDK.EntityModel
{
    /// <summary>
    /// Provides containment of SOLNOTEC SDK Capabilities
    /// </summary>
    public partial class CPLLCSDKCapabilities : IDisposable
    {       
        /************************************************
        * CPLLCSDKCapabilities Indicator Light 
        * ***********************************************/
        #region CPLLCSDKCapabilities - Indicator Light

        private void AddCapabilities(SOLNOTECIndicatorLight capabilities)
        {
            // The null-conditional call skips logging when no console handler is attached. The
            // message carries the entity Name and the runtime type's full name, so a subclass of
            // the capability type is logged under its own name.
            onConsole?.Invoke("CPLLCSDKCapabilities capabilities supports add for " + Name + " (" + capabilities.GetType().FullName + ")");
            
            // add
            if (capabilities.hasIntensity || capabilities.hasSetIntensity)
            {
                // The relative range is added when either the readable intensity or the
                // SetIntensity command exists, so the range is present whenever either is
                // supported. UpdateCapabilities publishes it under the same either-or test.
                addRelativeRangeProperty(SOLNOTECCommonTypes._Intensity, capabilities.intensityRange);
            }
            if (capabilities.hasColor || capabilities.hasSetColor)
            {
                // The supported colors become an available-values type named _Color. It is
                // registered for the readable color or for the SetColor command alone, and the
                // color property below refers to it by that name.
                addAvailableValuesProperty(SOLNOTECCommonTypes._Color, capabilities.supportedColors);
            }
            
            // add properties
            if (capabilities.hasColor)
            {
                // _Color in the fourth argument ties this string property to the supported-colors
                // list added above. The remaining arguments are left null.
                addProperty<string>(SOLNOTECIndicatorLight.ColorPropertyName, null, null, SOLNOTECCommonTypes._Color, null, null, null);
            }
            if (capabilities.hasColorRgb)
            {
                // The RGB color is a plain string property with no value list or range attached,
                // unlike the named color above.
                addProperty<string>(SOLNOTECIndicatorLight.ColorRgbPropertyName, null, null, null, null, null, null);
            }
            if (capabilities.hasIntensity)
            {
                // The third argument reuses the _Intensity name from the relative range added
                // above. createRange(0, 1) declares a 0 to 1 range, so values are fractions such
                // as 0.5 rather than 50.
                addProperty<double>(SOLNOTECIndicatorLight.IntensityPropertyName, null, SOLNOTECCommonTypes._Intensity, null, null, null, createRange(0, 1));
            }
            if (capabilities.hasIsBlinking)
            {
                // Blinking and on state are separate booleans, each registered only under its own
                // flag.
                addProperty<bool>(SOLNOTECIndicatorLight.IsBlinkingPropertyName, null, null, null, null, null, null);
            }
            if (capabilities.hasIsOn)
            {
                addProperty<bool>(SOLNOTECIndicatorLight.IsOnPropertyName, null, null, null, null, null, null);
            }

            // add methods
            if(capabilities.hasBlinkOff)
            {
                // Parameterless commands pass null as the second argument and ignore the lambda's
                // argument. The action name is the method name with its first letter lowered, so
                // BlinkOff is exposed as blinkOff.
                addAction(nameof(capabilities.BlinkOff).FirstCharToLower(), null, _ => capabilities.BlinkOff(), false);
            }
            if(capabilities.hasBlinkOn)
            {
                // BlinkOn is registered independently of BlinkOff, so a light may expose just one
                // of the pair depending on its flags.
                addAction(nameof(capabilities.BlinkOn).FirstCharToLower(), null, _ => capabilities.BlinkOn(), false);
            }
            if(capabilities.hasOff)
            {
                addAction(nameof(capabilities.Off).FirstCharToLower(), null, _ => capabilities.Off(), false);
            }
            if(capabilities.hasOn)
            {
                // On and Off follow the same pattern; each is present only when its own has-flag
                // is set.
                addAction(nameof(capabilities.On).FirstCharToLower(), null, _ => capabilities.On(), false);
            }
            if(capabilities.hasSetColor)
            {
                // Commands with arguments pass SOLNOTECAction.Register and parameterless ones pass
                // null. The argument is looked up by its parameter-name constant and cast
                // directly, with no conversion or check made here.
                addAction(nameof(capabilities.SetColor).FirstCharToLower(), SOLNOTECAction.Register, _ => capabilities.SetColor((string)_[SOLNOTECIndicatorLight.SetColorColorParamName]), false);
            }
            // SetColorRgb reads its argument under its own parameter-name constant, distinct from
            // the one SetColor uses.
            if(capabilities.hasSetColorRgb)
            {
                addAction(nameof(capabilities.SetColorRgb).FirstCharToLower(), SOLNOTECAction.Register, _ => capabilities.SetColorRgb((string)_[SOLNOTECIndicatorLight.SetColorRgbColorParamName]), false);
            }
            if(capabilities.hasSetIntensity)
            {
                // SetIntensity reads a double, matching the 0 to 1 range declared for the
                // intensity property. The value is handed to the capability as read, with no
                // clamping in this lambda.
                addAction(nameof(capabilities.SetIntensity).FirstCharToLower(), SOLNOTECAction.Register, _ => capabilities.SetIntensity((double)_[SOLNOTECIndicatorLight.SetIntensityIntensityParamName]), false);
            }
        }
        
        /// <summary>
        /// Publishes the indicator light's current state. Each block repeats the condition used
        /// when the name was registered in AddCapabilities.
        /// </summary>
        private void UpdateCapabilities(SOLNOTECIndicatorLight capabilities)
        {
            onConsole?.Invoke("CPLLCSDKCapabilities capabilities supports update for " + Name + " (" + capabilities.GetType().FullName + ")");
            
            // update
            if (capabilities.hasColor)
            {
                onPublishValue<string>(SOLNOTECIndicatorLight.ColorPropertyName, capabilities.color);
            }
            if (capabilities.hasColorRgb)
            {
                onPublishValue<string>(SOLNOTECIndicatorLight.ColorRgbPropertyName, capabilities.colorRgb);
            }
            if (capabilities.hasIntensity)
            {
                onPublishValue<double>(SOLNOTECIndicatorLight.IntensityPropertyName, capabilities.intensity);
            }
            if (capabilities.hasIntensity || capabilities.hasSetIntensity)
            {
                // The intensity range and, below, the color list are republished on each update
                // along with the values. Changes to the supported range or colors therefore reach
                // the model too, not only the first registration.
                onPublishRelativeRange(SOLNOTECCommonTypes._Intensity, capabilities.intensityRange);
            }
            if (capabilities.hasIsBlinking)
            {
                onPublishValue<bool>(SOLNOTECIndicatorLight.IsBlinkingPropertyName, capabilities.isBlinking);
            }
            if (capabilities.hasIsOn)
            {
                onPublishValue<bool>(SOLNOTECIndicatorLight.IsOnPropertyName, capabilities.isOn);
            }
            if (capabilities.hasColor || capabilities.hasSetColor)
            {
                // This uses the same either-or condition as in AddCapabilities, so a light that
                // has SetColor but no readable color still refreshes its color list.
                onPublishValues(SOLNOTECCommonTypes._Color, capabilities.supportedColors);
            }
        }
        
        #endregion

        /************************************************
         * CPLLCSDKCapabilities Reboot Controller 
         * ***********************************************/
        #region CPLLCSDKCapabilities - Reboot Controller

        private void AddCapabilities(SOLNOTECRebootController capabilities)
        {
            // The reboot controller adds no shared types, only two properties and one action.
            onConsole?.Invoke("CPLLCSDKCapabilities capabilities supports add for " + Name + " (" + capabilities.GetType().FullName + ")");
            
            // add properties
            if (capabilities.hasRebootRequired)
            {
                addProperty<bool>(SOLNOTECRebootController.RebootRequiredPropertyName, null, null, null, null, null, null);
            }
            if (capabilities.hasStatus)
            {
                // Status is registered with the SOLNOTECRebootControllerRebootStatus type as its
                // value type. UpdateCapabilities publishes it with the same type argument.
                addProperty<SOLNOTECRebootControllerRebootStatus>(SOLNOTECRebootController.StatusPropertyName, null, null, null, null, null, null);
            }
            if (capabilities.hasReboot)
            {
                // Reboot takes no arguments, so the action's argument is discarded.
                addAction(nameof(capabilities.Reboot).FirstCharToLower(), null, _ => capabilities.Reboot(), false);
            }
        }
        
        /// <summary>
        /// Publishes the reboot-required flag and the status. A controller with only the Reboot
        /// command publishes nothing here.
        /// </summary>
        private void UpdateCapabilities(SOLNOTECRebootController capabilities)
        {
            onConsole?.Invoke("CPLLCSDKCapabilities capabilities supports update for " + Name + " (" + capabilities.GetType().FullName + ")");
            
            // update properties
            if (capabilities.hasRebootRequired)
            {
                onPublishValue<bool>(SOLNOTECRebootController.RebootRequiredPropertyName, capabilities.rebootRequired);
            }
            if (capabilities.hasStatus)
            {
                onPublishValue<SOLNOTECRebootControllerRebootStatus>(SOLNOTECRebootController.StatusPropertyName, capabilities.status);
            }
        }
        #endregion
        
        /************************************************
         * CPLLCSDKCapabilities Reporting 
         * ***********************************************/
        #region CPLLCSDKCapabilities - Reporting

        private void AddCapabilities(SOLNOTECReporting capabilities)
        {
            onConsole?.Invoke("CPLLCSDKCapabilities capabilities supports add for " + Name + " (" + capabilities.GetType().FullName + ")");
            
            // add properties
            if (capabilities.hasPropertyConfigurations)
            {
                // The configurations are registered as one property whose value is the whole
                // dictionary keyed by string.
                addProperty<Dictionary<string, SOLNOTECReportingConfiguration>>(SOLNOTECReporting.PropertyConfigurationsPropertyName, null, null, null, null, null, null);
            }

            // add methods
            if (capabilities.hasConfigureProperty)
            {
                // ConfigureProperty reads two arguments by their parameter-name constants, a
                // string property name and a SOLNOTECReportingConfiguration, in the order the
                // capability method takes them.
                addAction(nameof(capabilities.ConfigureProperty).FirstCharToLower(), SOLNOTECAction.Register, _ => capabilities.ConfigureProperty((string)_[SOLNOTECReporting.ConfigurePropertyConfiguredPropertyNameParamName], (SOLNOTECReportingConfiguration)_[SOLNOTECReporting.ConfigurePropertyConfigurationParamName]), false);
            }
        }
        
        private void UpdateCapabilities(SOLNOTECReporting capabilities)
        {
            onConsole?.Invoke("CPLLCSDKCapabilities capabilities supports update for " + Name + " (" + capabilities.GetType().FullName + ")");
            
            // update properties
            if (capabilities.hasPropertyConfigurations)
            {
                // The whole dictionary is published as a single value on each update rather than
                // entry by entry.
                onPublishValue<Dictionary<string, SOLNOTECReportingConfiguration>>(SOLNOTECReporting.PropertyConfigurationsPropertyName, capabilities.propertyConfigurations);
            }
        }
        #endregion

        /********************************************************
         * CPLLCSDKCapabilities Scene Controller 
         * *******************************************************/
        #region CPLLCSDKCapabilities - Scene Controller

        private void AddCapabilities(SOLNOTECSceneController capabilities)
        {
            // The scene controller mixes a range type, list and dictionary properties, and both
            // parameterless and argument-taking actions.
            onConsole?.Invoke("CPLLCSDKCapabilities capabilities supports add for " + Name + " (" + capabilities.GetType().FullName + ")");
            
            // add properties
            if (capabilities.hasIsCycling)
            {
                addProperty<bool>(SOLNOTECSceneController.IsCyclingPropertyName, null, null, null, null, null, null);
            }
            if (capabilities.hasNumberedScenes)
            {
                // Numbered scenes are added through addRangeProperty, not as a relative range.
                // UpdateCapabilities republishes them through onPublishRange to match.
                addRangeProperty(SOLNOTECCommonTypes._NumberedScene, capabilities.numberedScenes);
            }
            if (capabilities.hasNumberedScenesApplicableTypes)
            {
                // The applicable scene types form a list property, published whole on update.
                addProperty<List<SOLNOTECSceneControllerSceneType>>(SOLNOTECSceneController.NumberedScenesApplicableTypesPropertyName, null, null, null, null, null, null);
            }
            if (capabilities.hasScenes)
            {
                addProperty<Dictionary<string, SOLNOTECSceneControllerScene>>(SOLNOTECSceneController.ScenesPropertyName, null, null, null, null, null, null);
            }

            // add methods
            if (capabilities.hasRecallScene)
            {
                // RecallScene and SaveScene each read the scene id under their own parameter-name
                // constant.
                addAction(nameof(capabilities.RecallScene).FirstCharToLower(), SOLNOTECAction.Register, _ => capabilities.RecallScene((string)_[SOLNOTECSceneController.RecallSceneSceneIdParamName]), false);
            }
            if (capabilities.hasSaveScene)
            {
                // SaveScene is the only action in this file registered with true as the last
                // argument; every other addAction call here passes false.
                addAction(nameof(capabilities.SaveScene).FirstCharToLower(), SOLNOTECAction.Register, _ => capabilities.SaveScene((string)_[SOLNOTECSceneController.SaveSceneSceneIdParamName]), true);
            }
            if (capabilities.hasStartCycling)
            {
                // Starting and stopping cycling are two separate parameterless actions, and the
                // isCycling property reports the resulting state.
                addAction(nameof(capabilities.StartCycling).FirstCharToLower(), null, _ => capabilities.StartCycling(), false);
            }
            if (capabilities.hasStopCycling)
            {
                addAction(nameof(capabilities.StopCycling).FirstCharToLower(), null, _ => capabilities.StopCycling(), false);
            }
        }
        
        /// <summary>
        /// Publishes the scene controller state, including the numbered-scene range under the same
        /// _NumberedScene name used when it was added.
        /// </summary>
        private void UpdateCapabilities(SOLNOTECSceneController capabilities)
        {
            onConsole?.Invoke("CPLLCSDKCapabilities capabilities supports update for " + Name + " (" + capabilities.GetType().FullName + ")");
            
            // update properties
            if (capabilities.hasIsCycling)
            {
                onPublishValue<bool>(SOLNOTECSceneController.IsCyclingPropertyName, capabilities.isCycling);
            }
            if (capabilities.hasNumberedScenes)
            {
                onPublishRange(SOLNOTECCommonTypes._NumberedScene, capabilities.numberedScenes);
            }
            if (capabilities.hasNumberedScenesApplicableTypes)
            {
                onPublishValue<List<SOLNOTECSceneControllerSceneType>>(SOLNOTECSceneController.NumberedScenesApplicableTypesPropertyName, capabilities.numberedScenesApplicableTypes);
            }
            if (capabilities.hasScenes)
            {
                onPublishValue<Dictionary<string, SOLNOTECSceneControllerScene>>(SOLNOTECSceneController.ScenesPropertyName, capabilities.scenes);
            }
        }
        
        #endregion
        
        /************************************************
         * CPLLCSDKCapabilities Signal Strength 
         * ***********************************************/
        #region CPLLCSDKCapabilities - Signal Strength

        private void AddCapabilities(SOLNOTECSignalStrength capabilities)
        {
            onConsole?.Invoke("CPLLCSDKCapabilities capabilities supports add for " + Name + " (" + capabilities.GetType().FullName + ")");
            
            // add
            if (capabilities.hasStrength)
            {
                // The strength values are registered as an available-values type named _Strength,
                // which the strength property below refers to.
                addAvailableValuesProperty(SOLNOTECCommonTypes._Strength, capabilities.strengthValues);
            }
            
            // add properties
            if (capabilities.hasDBm)
            {
                // dBm is a long with _Dbm in the fifth argument and no declared range, unlike the
                // percentage below.
                addProperty<long>(SOLNOTECSignalStrength.DBmPropertyName, null, null, null, SOLNOTECCommonTypes._Dbm, null, null);
            }
            if (capabilities.hasPercentage)
            {
                // Percentage is bounded with createRange(0, 100), so a reading is a whole number
                // such as 75. This differs from the 0 to 1 scale used for intensity and level in
                // this file.
                addProperty<long>(SOLNOTECSignalStrength.PercentagePropertyName, null, null, null, null, null, createRange(0, 100));
            }
            if (capabilities.hasStrength)
            {
                // _Strength in the fourth argument ties this string property to the value list
                // added above.
                addProperty<string>(SOLNOTECSignalStrength.StrengthPropertyName, null, null, SOLNOTECCommonTypes._Strength, null, null, null);
            }
        }
        
        /// <summary>
        /// Publishes the dBm, percentage and strength readings, each under its own flag.
        /// </summary>
        private void UpdateCapabilities(SOLNOTECSignalStrength capabilities)
        {
            onConsole?.Invoke("CPLLCSDKCapabilities capabilities supports update for " + Name + " (" + capabilities.GetType().FullName + ")");
            
            // update properties
            if (capabilities.hasDBm)
            {
                onPublishValue<long>(SOLNOTECSignalStrength.DBmPropertyName, capabilities.dBm);
            }
            if (capabilities.hasPercentage)
            {
                onPublishValue<long>(SOLNOTECSignalStrength.PercentagePropertyName, capabilities.percentage);
            }
            if (capabilities.hasStrength)
            {
                onPublishValue<string>(SOLNOTECSignalStrength.StrengthPropertyName, capabilities.strength);
            }
            // hasStrength is tested a second time so that the value list is republished after the
            // strength value. Both blocks run under the same flag.
            if (capabilities.hasStrength)
            {
                onPublishValues(SOLNOTECCommonTypes._Strength, capabilities.strengthValues);
            }
        }
        
        #endregion

        /************************************************
         * CPLLCSDKCapabilities Software Update 
         * ***********************************************/
        #region CPLLCSDKCapabilities - Software Update

        private void AddCapabilities(SOLNOTECSoftwareUpdate capabilities)
        {
            onConsole?.Invoke("CPLLCSDKCapabilities capabilities supports add for " + Name + " (" + capabilities.GetType().FullName + ")");
            
            // add properties
            if (capabilities.hasIsAutoUpdateEnabled)
            {
                // Auto-update state is one boolean property, separate from the actions that change
                // it.
                addProperty<bool>(SOLNOTECSoftwareUpdate.IsAutoUpdateEnabledPropertyName, null, null, null, null, null, null);
            }

            // add methods
            if (capabilities.hasDisableAutoUpdate)
            {
                // Auto-update is switched by two parameterless actions rather than one action with
                // a boolean argument.
                addAction(nameof(capabilities.DisableAutoUpdate).FirstCharToLower(), null, _ => capabilities.DisableAutoUpdate(), false);
            }
            if (capabilities.hasEnableAutoUpdate)
            {
                addAction(nameof(capabilities.EnableAutoUpdate).FirstCharToLower(), null, _ => capabilities.EnableAutoUpdate(), false);
            }
        }
        
        /// <summary>
        /// Publishes only the auto-update flag, and only when hasIsAutoUpdateEnabled is set.
        /// </summary>
        private void UpdateCapabilities(SOLNOTECSoftwareUpdate capabilities)
        {
            onConsole?.Invoke("CPLLCSDKCapabilities capabilities supports update for " + Name + " (" + capabilities.GetType().FullName + ")");
            
            // update properties
            if (capabilities.hasIsAutoUpdateEnabled)
            {
                onPublishValue<bool>(SOLNOTECSoftwareUpdate.IsAutoUpdateEnabledPropertyName, capabilities.isAutoUpdateEnabled);
            }
        }
        
        #endregion

        /************************************************
         * CPLLCSDKCapabilities System Diagnostics 
         * ***********************************************/
        #region CPLLCSDKCapabilities - System Diagnostics

        private void AddCapabilities(SOLNOTECSystemDiagnostics capabilities)
        {
            onConsole?.Invoke("CPLLCSDKCapabilities capabilities supports add for " + Name + " (" + capabilities.GetType().FullName + ")");
            
            // add properties
            if (capabilities.hasComponentTemperatures)
            {
                // Temperatures and, below, fan states are each registered as one dictionary
                // property keyed by string.
                addProperty<Dictionary<string, SOLNOTECSystemDiagnosticsComponentTemperature>>(SOLNOTECSystemDiagnostics.ComponentTemperaturesPropertyName, null, null, null, null, null, null);
            }
            if (capabilities.hasCoolingFans)
            {
                addProperty<Dictionary<string, SOLNOTECSystemDiagnosticsCoolingFanStatus>>(SOLNOTECSystemDiagnostics.CoolingFansPropertyName, null, null, null, null, null, null);
            }
            if (capabilities.hasCpuUsagePercent)
            {
                // CPU usage and RAM usage share the Percent type in the fifth argument and a 0 to
                // 100 range.
                addProperty<long>(SOLNOTECSystemDiagnostics.CpuUsagePercentPropertyName, null, null, null, SOLNOTECCommonTypes.Percent, null, createRange(0, 100));
            }
            if (capabilities.hasRamUsagePercent)
            {
                addProperty<long>(SOLNOTECSystemDiagnostics.RamUsagePercentPropertyName, null, null, null, SOLNOTECCommonTypes.Percent, null, createRange(0, 100));
            }
            if (capabilities.hasUptimeMinutes)
            {
                // Uptime uses the Minutes type and is given no range, so no upper bound is
                // declared.
                addProperty<long>(SOLNOTECSystemDiagnostics.UptimeMinutesPropertyName, null, null, null, SOLNOTECCommonTypes.Minutes, null, null);
            }
        }
        
        /// <summary>
        /// Publishes each diagnostic value under its registration flag. The dictionaries are sent
        /// whole.
        /// </summary>
        private void UpdateCapabilities(SOLNOTECSystemDiagnostics capabilities)
        {
            onConsole?.Invoke("CPLLCSDKCapabilities capabilities supports update for " + Name + " (" + capabilities.GetType().FullName + ")");
            
            // update properties
            if (capabilities.hasComponentTemperatures)
            {
                onPublishValue<Dictionary<string, SOLNOTECSystemDiagnosticsComponentTemperature>>(SOLNOTECSystemDiagnostics.ComponentTemperaturesPropertyName, capabilities.componentTemperatures);
            }
            if (capabilities.hasCoolingFans)
            {
                onPublishValue<Dictionary<string, SOLNOTECSystemDiagnosticsCoolingFanStatus>>(SOLNOTECSystemDiagnostics.CoolingFansPropertyName, capabilities.coolingFans);
            }
            if (capabilities.hasCpuUsagePercent)
            {
                onPublishValue<long>(SOLNOTECSystemDiagnostics.CpuUsagePercentPropertyName, capabilities.cpuUsagePercent);
            }
            if (capabilities.hasRamUsagePercent)
            {
                onPublishValue<long>(SOLNOTECSystemDiagnostics.RamUsagePercentPropertyName, capabilities.ramUsagePercent);
            }
            if (capabilities.hasUptimeMinutes)
            {
                onPublishValue<long>(SOLNOTECSystemDiagnostics.UptimeMinutesPropertyName, capabilities.uptimeMinutes);
            }
        }
        
        #endregion

        /************************************************
         * CPLLCSDKCapabilities Web Configurable 
         * ***********************************************/
        #region CPLLCSDKCapabilities - Web Configurable

        private void AddCapabilities(SOLNOTECWebConfigurable capabilities)
        {
            onConsole?.Invoke("CPLLCSDKCapabilities capabilities supports add for " + Name + " (" + capabilities.GetType().FullName + ")");
            
            // add properties
            if (capabilities.hasUrl)
            {
                // The URL is a plain string property with no range or value list.
                addProperty<string>(SOLNOTECWebConfigurable.UrlPropertyName, null, null, null, null, null, null);
            }
        }
        
        /// <summary>
        /// Only the URL is published, and only when hasUrl is set.
        /// </summary>
        private void UpdateCapabilities(SOLNOTECWebConfigurable capabilities)
        {
            onConsole?.Invoke("CPLLCSDKCapabilities capabilities supports update for " + Name + " (" + capabilities.GetType().FullName + ")");
            
            // update properties
            if (capabilities.hasUrl)
            {
                onPublishValue<string>(SOLNOTECWebConfigurable.UrlPropertyName, capabilities.url);
            }
        }
        
        #endregion
        
        /************************************************
         * SOLNOTEC Camera Brightness 
         * ***********************************************/
        #region CPLLCSDKCapabilities - Camera Brightness
        
        private void AddCapabilities(SOLNOTECCameraBrightness capabilities)
        {
            onConsole?.Invoke("CPLLCSDKCapabilities capabilities supports add for " + Name + " (" + capabilities.GetType().FullName + ")");
            
            // add
            if (capabilities.hasLevel || capabilities.hasSet)
            {
                // The relative range for _Level is added when either the level property or the Set
                // command exists, the same pattern as intensity on the indicator light.
                addRelativeRangeProperty(SOLNOTECCommonTypes._Level, capabilities.levelRange);
            }
            
            // add properties
            if (capabilities.hasIsAutoAdjustEnabled)
            {
                addProperty<bool>(SOLNOTECCameraBrightness.IsAutoAdjustEnabledPropertyName, null, null, null, null, null, null);
            }
            if (capabilities.hasLevel)
            {
                // Level reuses _Level in the third argument and is bounded 0 to 1, the same shape
                // as the indicator light's intensity.
                addProperty<double>(SOLNOTECCameraBrightness.LevelPropertyName, null, SOLNOTECCommonTypes._Level, null, null, null, createRange(0, 1));
            }

            // add methods
            if (capabilities.hasDisableAutoAdjust)
            {
                // Auto-adjust is toggled by two parameterless actions, and its state is read
                // through the property registered above.
                addAction(nameof(capabilities.DisableAutoAdjust).FirstCharToLower(), null, _ => capabilities.DisableAutoAdjust(), false);
            }
            if (capabilities.hasEnableAutoAdjust)
            {
                addAction(nameof(capabilities.EnableAutoAdjust).FirstCharToLower(), null, _ => capabilities.EnableAutoAdjust(), false);
            }
            if (capabilities.hasLower)
            {
                // Lower and Raise read an int level difference, while Set reads a double absolute
                // level. The three commands therefore expect differently typed arguments.
                addAction(nameof(capabilities.Lower).FirstCharToLower(), SOLNOTECAction.Register, _ => capabilities.Lower((int)_[SOLNOTECCameraBrightness.LowerLevelDifferenceParamName]), false);
            }
            if (capabilities.hasRaise)
            {
                addAction(nameof(capabilities.Raise).FirstCharToLower(), SOLNOTECAction.Register, _ => capabilities.Raise((int)_[SOLNOTECCameraBrightness.RaiseLevelDifferenceParamName]), false);
            }
            if (capabilities.hasSet)
            {
                // Set reads the absolute level by SetLevelParamName, a constant separate from the
                // difference parameters of Lower and Raise.
                addAction(nameof(capabilities.Set).FirstCharToLower(), SOLNOTECAction.Register, _ => capabilities.Set((double)_[SOLNOTECCameraBrightness.SetLevelParamName]), false);
            }
        }
        
        /// <summary>
        /// Publishes auto-adjust, level and the level range. The range uses the same either-or
        /// condition as in AddCapabilities.
        /// </summary>
        private void UpdateCapabilities(SOLNOTECCameraBrightness capabilities)
        {
            onConsole?.Invoke("CPLLCSDKCapabilities capabilities supports update for " + Name + " (" + capabilities.GetType().FullName + ")");
            
            // update
            if (capabilities.hasIsAutoAdjustEnabled)
            {
                onPublishValue<bool>(SOLNOTECCameraBrightness.IsAutoAdjustEnabledPropertyName, capabilities.isAutoAdjustEnabled);
            }
            if (capabilities.hasLevel)
            {
                onPublishValue<double>(SOLNOTECCameraBrightness.LevelPropertyName, capabilities.level);
            }
            if (capabilities.hasLevel || capabilities.hasSet)
            {
                // The level range is republished each time so that a change in the camera's
                // supported range reaches the model.
                onPublishRelativeRange(SOLNOTECCommonTypes._Level, capabilities.levelRange);
            }
        }
        
        #endregion
    }
}

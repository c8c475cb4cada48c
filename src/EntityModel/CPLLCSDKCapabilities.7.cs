namespace SOLNOTEC.SDK.EntityModel
{
    using Crestron.DeviceDrivers.EntityModel;
    using Crestron.DeviceDrivers.EntityModel.Data;
    using Crestron.DeviceDrivers.SDK.EntityModel;
    using SOLNOTEC.BaseClass.EntityModel;
    using System;

    public partial class CPLLCSDKCapabilities : IDisposable
    {
        /// <summary>
        /// Registers only the area entries whose has-flag is set. ApplySOLNOTECSecuritySystemArea
        /// checks the same flags, so it only pushes values to entries created here.
        /// </summary>
        private void buildSOLNOTECSecuritySystemArea(SOLNOTECSecuritySystemAreaContainer capability)
        {
            // Every log line in this file starts with a NUL character followed by Name. Keep that
            // prefix if you add a message, so all lines share one format.
            onConsole?.Invoke($"\0" + Name + $"-buildSOLNOTECSecuritySystemArea()");

            if (capability.hasAreas)
            {
                Build("areas",  capability.areas);
            }

            if (capability.hasSetArmingMode)
            {
                // The lambdas read the event fields when the command runs, not when it is built. A
                // handler attached after build is still reached, and with no subscriber the
                // command does nothing.
                Build("setArmingMode", a => onSetArmingModeNewTypeExecute?.Invoke(a), p => onSetArmingModeNewTypeParameters?.Invoke(p), false);
            }

            if (capability.hasSetCustomArmingMode)
            {
                Build("setCustomArmingMode", a => onSetCustomArmingModeExecute?.Invoke(a), p => onSetCustomArmingModeParameters?.Invoke(p), false);
            }
        }

        /// <summary>
        /// Only states are pushed here. Commands registered in build have no value to apply.
        /// </summary>
        private void ApplySOLNOTECSecuritySystemArea(SOLNOTECSecuritySystemAreaContainer capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-ApplySOLNOTECSecuritySystemArea()");

            if (capability.hasAreas)
            {
                Apply("areas",  capability.areas);
            }
        }

        /// <summary>
        /// All four flags and the type are registered without a value range. The null arguments are
        /// cast so the compiler can pick the right Build overload.
        /// </summary>
        private void buildSOLNOTECSecuritySystemZone(SOLNOTECSecuritySystemZone capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-buildSOLNOTECSecuritySystemZone()");

            if (capability.hasIsBypassed)
            {
                Build<bool>("isBypassed", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasIsFaulted)
            {
                Build<bool>("isFaulted", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasIsMissing)
            {
                Build<bool>("isMissing", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasIsTampered)
            {
                Build<bool>("isTampered", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasType)
            {
                Build<SOLNOTECSecuritySystemZoneType>("type", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            // Bypass and unbypass are separate commands, each with its own flag. A zone can expose
            // one without the other.
            if (capability.hasBypass)
            {
                Build("bypass", a => onBypassExecute?.Invoke(a), p => onBypassParameters?.Invoke(p), false);
            }

            if (capability.hasUnbypass)
            {
                Build("unbypass", a => onUnbypassExecute?.Invoke(a), p => onUnbypassParameters?.Invoke(p), false);
            }
        }

        /// <summary>
        /// Each value is applied under the same has-flag that registered it in
        /// buildSOLNOTECSecuritySystemZone. Keep both sets of conditions in step.
        /// </summary>
        private void ApplySOLNOTECSecuritySystemZone(SOLNOTECSecuritySystemZone capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-ApplySOLNOTECSecuritySystemZone()");

            if (capability.hasIsBypassed)
            {
                Apply("isBypassed", capability.isBypassed);
            }

            if (capability.hasIsFaulted)
            {
                Apply("isFaulted", capability.isFaulted);
            }

            if (capability.hasIsMissing)
            {
                Apply("isMissing", capability.isMissing);
            }

            if (capability.hasIsTampered)
            {
                Apply("isTampered", capability.isTampered);
            }

            if (capability.hasType)
            {
                Apply("type", capability.type);
            }
        }

        /// <summary>
        /// The three time ranges are registered before the Int64 properties that refer to them by
        /// name. Keep them ahead of those properties.
        /// </summary>
        private void buildSOLNOTECShadeAdvancedMotorControls(SOLNOTECShadeAdvancedMotorControls capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-buildSOLNOTECShadeAdvancedMotorControls()");

            // The range is registered when either the getter or the setter flag is set. A
            // setter-only device still gets a range for its set command. For example, hasJogTime
            // false and hasSetJogTime true still builds jogTimeRange.
            if (capability.hasJogTime || capability.hasSetJogTime)
            {
                Build("jogTimeRange", capability.jogTimeRange);
            }

            if (capability.hasLockoutTime || capability.hasSetLockoutTime)
            {
                Build("lockoutTimeRange", capability.lockoutTimeRange);
            }

            if (capability.hasMaximumMovementTime || capability.hasSetMaximumMovementTime)
            {
                // The range is named movementTimeRange, not maximumMovementTimeRange. The
                // maximumMovementTime property below refers to it by that exact string, so
                // renaming one means renaming both.
                Build("movementTimeRange", capability.movementTimeRange);
            }

            // Each time property is tied to its range by the second argument rather than given a
            // range object, so its last argument is null.
            if (capability.hasJogTime)
            {
                Build<Int64>("jogTime", "jogTimeRange", (string)null, (string)null, "", (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasLockoutTime)
            {
                Build<Int64>("lockoutTime", "lockoutTimeRange", (string)null, (string)null, "", (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasMaximumMovementTime)
            {
                Build<Int64>("maximumMovementTime", "movementTimeRange", (string)null, (string)null, "", (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasRemoteSwitchType)
            {
                Build<SOLNOTECShadeAdvancedMotorControlsRemoteSwitchMode>("remoteSwitchType", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasSetJogTime)
            {
                Build("setJogTime", a => onSetJogTimeExecute?.Invoke(a), p => onSetJogTimeParameters?.Invoke(p), false);
            }

            if (capability.hasSetLockoutTime)
            {
                Build("setLockoutTime", a => onSetLockoutTimeExecute?.Invoke(a), p => onSetLockoutTimeParameters?.Invoke(p), false);
            }

            if (capability.hasSetMaximumMovementTime)
            {
                Build("setMaximumMovementTime", a => onSetMaximumMovementTimeExecute?.Invoke(a), p => onSetMaximumMovementTimeParameters?.Invoke(p), false);
            }

            if (capability.hasSetRemoteSwitchType)
            {
                Build("setRemoteSwitchType", a => onSetRemoteSwitchTypeExecute?.Invoke(a), p => onSetRemoteSwitchTypeParameters?.Invoke(p), false);
            }
        }

        /// <summary>
        /// Values are applied before their ranges, the reverse of the build order. Each range is
        /// applied under the same either-flag condition used to build it, so an entry that was
        /// never registered is never targeted.
        /// </summary>
        private void ApplySOLNOTECShadeAdvancedMotorControls(SOLNOTECShadeAdvancedMotorControls capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-ApplySOLNOTECShadeAdvancedMotorControls()");

            if (capability.hasJogTime)
            {
                Apply("jogTime", capability.jogTime);
            }

            // Same either-flag test as in build. If only one side checked hasSetJogTime, a
            // setter-only device would be out of step between build and apply.
            if (capability.hasJogTime || capability.hasSetJogTime)
            {
                Apply("jogTimeRange", capability.jogTimeRange);
            }

            if (capability.hasLockoutTime)
            {
                Apply("lockoutTime", capability.lockoutTime);
            }

            if (capability.hasLockoutTime || capability.hasSetLockoutTime)
            {
                Apply("lockoutTimeRange", capability.lockoutTimeRange);
            }

            if (capability.hasMaximumMovementTime)
            {
                Apply("maximumMovementTime", capability.maximumMovementTime);
            }

            // The name matches the one registered in build, not the property name.
            if (capability.hasMaximumMovementTime || capability.hasSetMaximumMovementTime)
            {
                Apply("movementTimeRange", capability.movementTimeRange);
            }

            if (capability.hasRemoteSwitchType)
            {
                Apply("remoteSwitchType", capability.remoteSwitchType);
            }
        }

        /// <summary>
        /// Every error flag is a separate bool with no range. A device reports only the subset
        /// whose has-flags are set, and the rest are never registered.
        /// </summary>
        private void buildSOLNOTECShadeErrorStatus(SOLNOTECShadeErrorStatus capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-buildSOLNOTECShadeErrorStatus()");

            if (capability.hasFirmwareLoadError)
            {
                Build<bool>("firmwareLoadError", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasFirmwareUpgradeInProgress)
            {
                Build<bool>("firmwareUpgradeInProgress", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasLatchedOvercurrent)
            {
                Build<bool>("latchedOvercurrent", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasMotorCommunicationError)
            {
                Build<bool>("motorCommunicationError", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasMotorDriverOvercurrent)
            {
                Build<bool>("motorDriverOvercurrent", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasMotorDriverOvertemperature)
            {
                Build<bool>("motorDriverOvertemperature", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasMotorDriverOvervoltage)
            {
                Build<bool>("motorDriverOvervoltage", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasMotorDriverUndervoltage)
            {
                Build<bool>("motorDriverUndervoltage", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasObstacleDetected)
            {
                Build<bool>("obstacleDetected", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasOvercurrentProtection)
            {
                Build<bool>("overcurrentProtection", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasThermalProtection)
            {
                Build<bool>("thermalProtection", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasTorqueExceeded)
            {
                Build<bool>("torqueExceeded", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }
        }

        /// <summary>
        /// Same flags and the same order as buildSOLNOTECShadeErrorStatus. A flag added there needs
        /// a matching Apply here, or its value is never pushed.
        /// </summary>
        private void ApplySOLNOTECShadeErrorStatus(SOLNOTECShadeErrorStatus capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-ApplySOLNOTECShadeErrorStatus()");

            if (capability.hasFirmwareLoadError)
            {
                Apply("firmwareLoadError", capability.firmwareLoadError);
            }

            if (capability.hasFirmwareUpgradeInProgress)
            {
                Apply("firmwareUpgradeInProgress", capability.firmwareUpgradeInProgress);
            }

            if (capability.hasLatchedOvercurrent)
            {
                Apply("latchedOvercurrent", capability.latchedOvercurrent);
            }

            if (capability.hasMotorCommunicationError)
            {
                Apply("motorCommunicationError", capability.motorCommunicationError);
            }

            if (capability.hasMotorDriverOvercurrent)
            {
                Apply("motorDriverOvercurrent", capability.motorDriverOvercurrent);
            }

            if (capability.hasMotorDriverOvertemperature)
            {
                Apply("motorDriverOvertemperature", capability.motorDriverOvertemperature);
            }

            if (capability.hasMotorDriverOvervoltage)
            {
                Apply("motorDriverOvervoltage", capability.motorDriverOvervoltage);
            }

            if (capability.hasMotorDriverUndervoltage)
            {
                Apply("motorDriverUndervoltage", capability.motorDriverUndervoltage);
            }

            if (capability.hasObstacleDetected)
            {
                Apply("obstacleDetected", capability.obstacleDetected);
            }

            if (capability.hasOvercurrentProtection)
            {
                Apply("overcurrentProtection", capability.overcurrentProtection);
            }

            if (capability.hasThermalProtection)
            {
                Apply("thermalProtection", capability.thermalProtection);
            }

            if (capability.hasTorqueExceeded)
            {
                Apply("torqueExceeded", capability.torqueExceeded);
            }
        }

        /// <summary>
        /// isFindingLimits is the only state. findLimits is a command.
        /// </summary>
        private void buildSOLNOTECShadeLimitAutomaticAdjustment(SOLNOTECShadeLimitAutomaticAdjustment capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-buildSOLNOTECShadeLimitAutomaticAdjustment()");

            if (capability.hasIsFindingLimits)
            {
                Build<bool>("isFindingLimits", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasFindLimits)
            {
                // findLimits is built with no execute action, only a parameters callback. The null
                // is cast so the compiler can resolve the Build overload.
                Build("findLimits", (Action<SOLNOTECAction>)null, p => onFindLimitsParameters?.Invoke(p), false);
            }
        }

        private void ApplySOLNOTECShadeLimitAutomaticAdjustment(SOLNOTECShadeLimitAutomaticAdjustment capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-ApplySOLNOTECShadeLimitAutomaticAdjustment()");

            if (capability.hasIsFindingLimits)
            {
                Apply("isFindingLimits", capability.isFindingLimits);
            }
        }

        /// <summary>
        /// Limit jog exposes only commands, so there is no state for ApplySOLNOTECShadeLimitJog to
        /// push.
        /// </summary>
        private void buildSOLNOTECShadeLimitJog(SOLNOTECShadeLimitJog capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-buildSOLNOTECShadeLimitJog()");

            if (capability.hasClose)
            {
                // Built with no execute action, like the other one-shot shade commands below. Only
                // the parameters callback is wired.
                Build("close", (Action<SOLNOTECAction>)null, p => onCloseParameters?.Invoke(p), false);
            }

            if (capability.hasOpen)
            {
                Build("open", (Action<SOLNOTECAction>)null, p => onOpenParameters?.Invoke(p), false);
            }
        }

        /// <summary>
        /// Only logs. buildSOLNOTECShadeLimitJog registers commands alone, so there are no values
        /// to apply.
        /// </summary>
        private void ApplySOLNOTECShadeLimitJog(SOLNOTECShadeLimitJog capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-ApplySOLNOTECShadeLimitJog()");
        }

        /// <summary>
        /// Of the limit-setting commands, only setOpenDirection gets an execute callback. All the
        /// others pass a null action.
        /// </summary>
        private void buildSOLNOTECShadeLimitSettings(SOLNOTECShadeLimitSettings capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-buildSOLNOTECShadeLimitSettings()");

            if (capability.hasIsCloseLimitSet)
            {
                Build<bool>("isCloseLimitSet", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasIsOpenLimitSet)
            {
                Build<bool>("isOpenLimitSet", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasOpenDirection)
            {
                Build<SOLNOTECShadeLimitSettingsDirection>("openDirection", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasClearCloseLimit)
            {
                Build("clearCloseLimit", (Action<SOLNOTECAction>)null, p => onClearCloseLimitParameters?.Invoke(p), false);
            }

            if (capability.hasClearOpenLimit)
            {
                Build("clearOpenLimit", (Action<SOLNOTECAction>)null, p => onClearOpenLimitParameters?.Invoke(p), false);
            }

            if (capability.hasCloseIgnoringLimit)
            {
                Build("closeIgnoringLimit", (Action<SOLNOTECAction>)null, p => onCloseIgnoringLimitParameters?.Invoke(p), false);
            }

            if (capability.hasOpenIgnoringLimit)
            {
                Build("openIgnoringLimit", (Action<SOLNOTECAction>)null, p => onOpenIgnoringLimitParameters?.Invoke(p), false);
            }

            if (capability.hasSetCloseLimit)
            {
                Build("setCloseLimit", (Action<SOLNOTECAction>)null, p => onSetCloseLimitParameters?.Invoke(p), false);
            }

            if (capability.hasSetOpenDirection)
            {
                // This is the one command in this group with an execute callback, since it carries
                // a direction choice rather than being a plain trigger.
                Build("setOpenDirection", a => onSetOpenDirectionExecute?.Invoke(a), p => onSetOpenDirectionParameters?.Invoke(p), false);
            }

            if (capability.hasSetOpenLimit)
            {
                Build("setOpenLimit", (Action<SOLNOTECAction>)null, p => onSetOpenLimitParameters?.Invoke(p), false);
            }

            if (capability.hasStopLimit)
            {
                Build("stopLimit", (Action<SOLNOTECAction>)null, p => onStopLimitParameters?.Invoke(p), false);
            }
        }

        /// <summary>
        /// Only the two limit flags and openDirection are states. The commands registered in build
        /// are not reapplied.
        /// </summary>
        private void ApplySOLNOTECShadeLimitSettings(SOLNOTECShadeLimitSettings capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-ApplySOLNOTECShadeLimitSettings()");

            if (capability.hasIsCloseLimitSet)
            {
                Apply("isCloseLimitSet", capability.isCloseLimitSet);
            }

            if (capability.hasIsOpenLimitSet)
            {
                Apply("isOpenLimitSet", capability.isOpenLimitSet);
            }

            if (capability.hasOpenDirection)
            {
                Apply("openDirection", capability.openDirection);
            }
        }

        /// <summary>
        /// Tilt jog exposes only commands, so ApplySOLNOTECShadeTiltLimitJog has nothing to push.
        /// </summary>
        private void buildSOLNOTECShadeTiltLimitJog(SOLNOTECShadeTiltLimitJog capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-buildSOLNOTECShadeTiltLimitJog()");

            if (capability.hasTiltDown)
            {
                Build("tiltDown", (Action<SOLNOTECAction>)null, p => onTiltDownParameters?.Invoke(p), false);
            }

            if (capability.hasTiltUp)
            {
                Build("tiltUp", (Action<SOLNOTECAction>)null, p => onTiltUpParameters?.Invoke(p), false);
            }
        }

        /// <summary>
        /// Only logs. There are no state entries for this capability.
        /// </summary>
        private void ApplySOLNOTECShadeTiltLimitJog(SOLNOTECShadeTiltLimitJog capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-ApplySOLNOTECShadeTiltLimitJog()");
        }

        /// <summary>
        /// Only an upper tilt limit is modelled here: one state flag plus clear and set commands.
        /// Start and stop tilt are separate commands, each with its own flag.
        /// </summary>
        private void buildSOLNOTECShadeTiltLimitSettings(SOLNOTECShadeTiltLimitSettings capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-buildSOLNOTECShadeTiltLimitSettings()");

            if (capability.hasIsUpperLimitSet)
            {
                Build<bool>("isUpperLimitSet", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasClearUpperLimit)
            {
                Build("clearUpperLimit", (Action<SOLNOTECAction>)null, p => onClearUpperLimitParameters?.Invoke(p), false);
            }

            if (capability.hasSetUpperLimit)
            {
                Build("setUpperLimit", (Action<SOLNOTECAction>)null, p => onSetUpperLimitParameters?.Invoke(p), false);
            }

            if (capability.hasStartTiltDown)
            {
                Build("startTiltDown", (Action<SOLNOTECAction>)null, p => onStartTiltDownParameters?.Invoke(p), false);
            }

            if (capability.hasStartTiltUp)
            {
                Build("startTiltUp", (Action<SOLNOTECAction>)null, p => onStartTiltUpParameters?.Invoke(p), false);
            }

            if (capability.hasStopTilt)
            {
                Build("stopTilt", (Action<SOLNOTECAction>)null, p => onStopTiltParameters?.Invoke(p), false);
            }
        }

        /// <summary>
        /// isUpperLimitSet is the only state registered in buildSOLNOTECShadeTiltLimitSettings, so
        /// it is the only value applied.
        /// </summary>
        private void ApplySOLNOTECShadeTiltLimitSettings(SOLNOTECShadeTiltLimitSettings capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-ApplySOLNOTECShadeTiltLimitSettings()");

            if (capability.hasIsUpperLimitSet)
            {
                Apply("isUpperLimitSet", capability.isUpperLimitSet);
            }
        }
    }
}

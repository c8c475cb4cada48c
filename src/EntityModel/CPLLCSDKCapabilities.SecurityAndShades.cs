/*
 * Turns the capability records of security areas, security zones and shade motors into registered
 * entries, then pushes their current values. Each capability has a build method and an Apply
 * method. The build method checks the record's has-flags and registers only the matching
 * properties, range properties, child lists and actions. The Apply method later sends values,
 * through onPublishValue, onPublishRange or onUpdateDeviceChildren, for entries gated by the same
 * flags. Build has to run before Apply for a capability, because Apply only sends values and never
 * registers anything. Partial class members such as addProperty and onConsole are shared by all
 * these methods.
 */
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
            // Each build and Apply method starts by writing its own name, after Name, through
            // onConsole. The ?. operator skips this write when no console handler is attached.
            onConsole?.Invoke($"\0" + Name + $"-buildSOLNOTECSecuritySystemArea()");

            if (capability.hasAreas)
            {
                // The area list is sent here through onPublishDeviceChildren under the key
                // "areas". Apply later sends the same key through onUpdateDeviceChildren, so the
                // first call creates the children and later calls refresh them.
                onPublishDeviceChildren("areas",  capability.areas);
            }

            if (capability.hasSetArmingMode)
            {
                // The lambdas read onSetArmingModeNewTypeExecute and
                // onSetArmingModeNewTypeParameters when the action runs, not when it is
                // registered. A handler assigned after build is therefore still used, and a null
                // handler makes the call do nothing instead of throwing.
                addAction("setArmingMode", a => onSetArmingModeNewTypeExecute?.Invoke(a), p => onSetArmingModeNewTypeParameters?.Invoke(p), false);
            }

            if (capability.hasSetCustomArmingMode)
            {
                addAction("setCustomArmingMode", a => onSetCustomArmingModeExecute?.Invoke(a), p => onSetCustomArmingModeParameters?.Invoke(p), false);
            }
        }

        /// <summary>
        /// Unlike build, this does not look at the arming-mode flags. Actions carry no state, so
        /// the area children are the only thing refreshed.
        /// </summary>
        private void ApplySOLNOTECSecuritySystemArea(SOLNOTECSecuritySystemAreaContainer capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-ApplySOLNOTECSecuritySystemArea()");

            if (capability.hasAreas)
            {
                onUpdateDeviceChildren("areas",  capability.areas);
            }
        }

        private void buildSOLNOTECSecuritySystemZone(SOLNOTECSecuritySystemZone capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-buildSOLNOTECSecuritySystemZone()");

            if (capability.hasIsBypassed)
            {
                // The second argument is null here. The timing properties in
                // buildSOLNOTECShadeAdvancedMotorControls use that argument to name their range
                // entry, so these flags have no linked range.
                addProperty<bool>("isBypassed", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasIsFaulted)
            {
                addProperty<bool>("isFaulted", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasIsMissing)
            {
                addProperty<bool>("isMissing", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasIsTampered)
            {
                addProperty<bool>("isTampered", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasType)
            {
                // Zone type is registered as a property of the SOLNOTECSecuritySystemZoneType enum
                // type, not as a string. onPublishValue later receives capability.type under the
                // same key "type".
                addProperty<SOLNOTECSecuritySystemZoneType>("type", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasBypass)
            {
                // bypass and unbypass are separate flags. A zone can expose either command, both
                // or neither, and each is wired to its own pair of Execute and Parameters
                // delegates.
                addAction("bypass", a => onBypassExecute?.Invoke(a), p => onBypassParameters?.Invoke(p), false);
            }

            if (capability.hasUnbypass)
            {
                addAction("unbypass", a => onUnbypassExecute?.Invoke(a), p => onUnbypassParameters?.Invoke(p), false);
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
                // The key string given to onPublishValue has to match the name given to
                // addProperty in build exactly. For example, "isBypassed" here pairs with
                // addProperty<bool>("isBypassed", ...).
                onPublishValue("isBypassed", capability.isBypassed);
            }

            if (capability.hasIsFaulted)
            {
                onPublishValue("isFaulted", capability.isFaulted);
            }

            if (capability.hasIsMissing)
            {
                onPublishValue("isMissing", capability.isMissing);
            }

            if (capability.hasIsTampered)
            {
                onPublishValue("isTampered", capability.isTampered);
            }

            if (capability.hasType)
            {
                onPublishValue("type", capability.type);
            }
        }

        private void buildSOLNOTECShadeAdvancedMotorControls(SOLNOTECShadeAdvancedMotorControls capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-buildSOLNOTECShadeAdvancedMotorControls()");

            // A range is registered when the value can be read or can be set. For example, with
            // hasJogTime false and hasSetJogTime true, jogTimeRange and the setJogTime action are
            // added but no jogTime property is. Apply then publishes the range but not the value.
            if (capability.hasJogTime || capability.hasSetJogTime)
            {
                addRangeProperty("jogTimeRange", capability.jogTimeRange);
            }

            if (capability.hasLockoutTime || capability.hasSetLockoutTime)
            {
                addRangeProperty("lockoutTimeRange", capability.lockoutTimeRange);
            }

            if (capability.hasMaximumMovementTime || capability.hasSetMaximumMovementTime)
            {
                addRangeProperty("movementTimeRange", capability.movementTimeRange);
            }

            if (capability.hasJogTime)
            {
                // The property names "jogTimeRange" as its second argument, so that range entry is
                // added earlier in this method under the same flag condition.
                addProperty<Int64>("jogTime", "jogTimeRange", (string)null, (string)null, "", (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasLockoutTime)
            {
                addProperty<Int64>("lockoutTime", "lockoutTimeRange", (string)null, (string)null, "", (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasMaximumMovementTime)
            {
                // The property is maximumMovementTime, but its range key is "movementTimeRange",
                // without the "maximum" prefix. Apply publishes under that shorter key as well, so
                // any rename has to change both places.
                addProperty<Int64>("maximumMovementTime", "movementTimeRange", (string)null, (string)null, "", (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasRemoteSwitchType)
            {
                addProperty<SOLNOTECShadeAdvancedMotorControlsRemoteSwitchMode>("remoteSwitchType", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            // The four setter actions are gated by their own has-Set flags, not by the read flags.
            // A value can therefore be settable without being readable, and the other way round.
            if (capability.hasSetJogTime)
            {
                addAction("setJogTime", a => onSetJogTimeExecute?.Invoke(a), p => onSetJogTimeParameters?.Invoke(p), false);
            }

            if (capability.hasSetLockoutTime)
            {
                addAction("setLockoutTime", a => onSetLockoutTimeExecute?.Invoke(a), p => onSetLockoutTimeParameters?.Invoke(p), false);
            }

            if (capability.hasSetMaximumMovementTime)
            {
                addAction("setMaximumMovementTime", a => onSetMaximumMovementTimeExecute?.Invoke(a), p => onSetMaximumMovementTimeParameters?.Invoke(p), false);
            }

            if (capability.hasSetRemoteSwitchType)
            {
                addAction("setRemoteSwitchType", a => onSetRemoteSwitchTypeExecute?.Invoke(a), p => onSetRemoteSwitchTypeParameters?.Invoke(p), false);
            }
        }

        private void ApplySOLNOTECShadeAdvancedMotorControls(SOLNOTECShadeAdvancedMotorControls capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-ApplySOLNOTECShadeAdvancedMotorControls()");

            if (capability.hasJogTime)
            {
                // Each value is sent only under its read flag. Its range is sent under the wider
                // read-or-set condition that build used to register it.
                onPublishValue("jogTime", capability.jogTime);
            }

            if (capability.hasJogTime || capability.hasSetJogTime)
            {
                // The range is sent on every Apply, not only during build, so a range that changes
                // on the device reaches its entry again here.
                onPublishRange("jogTimeRange", capability.jogTimeRange);
            }

            if (capability.hasLockoutTime)
            {
                onPublishValue("lockoutTime", capability.lockoutTime);
            }

            if (capability.hasLockoutTime || capability.hasSetLockoutTime)
            {
                onPublishRange("lockoutTimeRange", capability.lockoutTimeRange);
            }

            if (capability.hasMaximumMovementTime)
            {
                onPublishValue("maximumMovementTime", capability.maximumMovementTime);
            }

            if (capability.hasMaximumMovementTime || capability.hasSetMaximumMovementTime)
            {
                onPublishRange("movementTimeRange", capability.movementTimeRange);
            }

            if (capability.hasRemoteSwitchType)
            {
                onPublishValue("remoteSwitchType", capability.remoteSwitchType);
            }
        }

        private void buildSOLNOTECShadeErrorStatus(SOLNOTECShadeErrorStatus capability)
        {
            // Twelve independent boolean flags follow, each registered only when its own has-flag
            // is set. None of them has an action, so this capability is read-only.
            onConsole?.Invoke($"\0" + Name + $"-buildSOLNOTECShadeErrorStatus()");

            if (capability.hasFirmwareLoadError)
            {
                addProperty<bool>("firmwareLoadError", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasFirmwareUpgradeInProgress)
            {
                addProperty<bool>("firmwareUpgradeInProgress", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasLatchedOvercurrent)
            {
                addProperty<bool>("latchedOvercurrent", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasMotorCommunicationError)
            {
                addProperty<bool>("motorCommunicationError", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasMotorDriverOvercurrent)
            {
                addProperty<bool>("motorDriverOvercurrent", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasMotorDriverOvertemperature)
            {
                addProperty<bool>("motorDriverOvertemperature", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasMotorDriverOvervoltage)
            {
                addProperty<bool>("motorDriverOvervoltage", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasMotorDriverUndervoltage)
            {
                addProperty<bool>("motorDriverUndervoltage", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasObstacleDetected)
            {
                addProperty<bool>("obstacleDetected", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasOvercurrentProtection)
            {
                addProperty<bool>("overcurrentProtection", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasThermalProtection)
            {
                addProperty<bool>("thermalProtection", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasTorqueExceeded)
            {
                addProperty<bool>("torqueExceeded", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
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
                onPublishValue("firmwareLoadError", capability.firmwareLoadError);
            }

            if (capability.hasFirmwareUpgradeInProgress)
            {
                onPublishValue("firmwareUpgradeInProgress", capability.firmwareUpgradeInProgress);
            }

            if (capability.hasLatchedOvercurrent)
            {
                onPublishValue("latchedOvercurrent", capability.latchedOvercurrent);
            }

            if (capability.hasMotorCommunicationError)
            {
                onPublishValue("motorCommunicationError", capability.motorCommunicationError);
            }

            if (capability.hasMotorDriverOvercurrent)
            {
                onPublishValue("motorDriverOvercurrent", capability.motorDriverOvercurrent);
            }

            if (capability.hasMotorDriverOvertemperature)
            {
                onPublishValue("motorDriverOvertemperature", capability.motorDriverOvertemperature);
            }

            if (capability.hasMotorDriverOvervoltage)
            {
                onPublishValue("motorDriverOvervoltage", capability.motorDriverOvervoltage);
            }

            if (capability.hasMotorDriverUndervoltage)
            {
                onPublishValue("motorDriverUndervoltage", capability.motorDriverUndervoltage);
            }

            if (capability.hasObstacleDetected)
            {
                onPublishValue("obstacleDetected", capability.obstacleDetected);
            }

            if (capability.hasOvercurrentProtection)
            {
                onPublishValue("overcurrentProtection", capability.overcurrentProtection);
            }

            if (capability.hasThermalProtection)
            {
                onPublishValue("thermalProtection", capability.thermalProtection);
            }

            if (capability.hasTorqueExceeded)
            {
                onPublishValue("torqueExceeded", capability.torqueExceeded);
            }
        }

        private void buildSOLNOTECShadeLimitAutomaticAdjustment(SOLNOTECShadeLimitAutomaticAdjustment capability)
        {
            // Automatic limit adjustment registers one status flag and one command.
            onConsole?.Invoke($"\0" + Name + $"-buildSOLNOTECShadeLimitAutomaticAdjustment()");

            if (capability.hasIsFindingLimits)
            {
                addProperty<bool>("isFindingLimits", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasFindLimits)
            {
                // findLimits gets a null execute delegate. Its parameters handler is the dxk
                // member of a new ez instance whose dxj field is set to this capability record.
                addAction("findLimits", (Action<SOLNOTECAction>)null, new ez { dxj = capability }.dxk, false);
            }
        }

        private void ApplySOLNOTECShadeLimitAutomaticAdjustment(SOLNOTECShadeLimitAutomaticAdjustment capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-ApplySOLNOTECShadeLimitAutomaticAdjustment()");

            if (capability.hasIsFindingLimits)
            {
                // isFindingLimits is the only value sent. findLimits is an action, so Apply has
                // nothing to push for it.
                onPublishValue("isFindingLimits", capability.isFindingLimits);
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
                // close and open each create their own fh instance holding this capability. The
                // dyn and dyo members then serve as the parameters handlers, and the execute
                // delegate is null for both.
                addAction("close", (Action<SOLNOTECAction>)null, new fh { dym = capability }.dyn, false);
            }

            if (capability.hasOpen)
            {
                addAction("open", (Action<SOLNOTECAction>)null, new fh { dym = capability }.dyo, false);
            }
        }

        /// <summary>
        /// Only logs. buildSOLNOTECShadeLimitJog registers commands alone, so there are no values
        /// to apply.
        /// </summary>
        private void ApplySOLNOTECShadeLimitJog(SOLNOTECShadeLimitJog capability)
        {
            // Apart from the log write, the method does nothing.
            onConsole?.Invoke($"\0" + Name + $"-ApplySOLNOTECShadeLimitJog()");
        }

        private void buildSOLNOTECShadeLimitSettings(SOLNOTECShadeLimitSettings capability)
        {
            // Three state properties are registered, followed by up to eight limit actions.
            onConsole?.Invoke($"\0" + Name + $"-buildSOLNOTECShadeLimitSettings()");

            if (capability.hasIsCloseLimitSet)
            {
                addProperty<bool>("isCloseLimitSet", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasIsOpenLimitSet)
            {
                addProperty<bool>("isOpenLimitSet", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasOpenDirection)
            {
                addProperty<SOLNOTECShadeLimitSettingsDirection>("openDirection", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasClearCloseLimit)
            {
                // clearCloseLimit and the other limit commands, except setOpenDirection, pass a
                // null execute delegate and route only through their on...Parameters field. That
                // field is read when the action is invoked.
                addAction("clearCloseLimit", (Action<SOLNOTECAction>)null, p => onClearCloseLimitParameters?.Invoke(p), false);
            }

            if (capability.hasClearOpenLimit)
            {
                addAction("clearOpenLimit", (Action<SOLNOTECAction>)null, p => onClearOpenLimitParameters?.Invoke(p), false);
            }

            if (capability.hasCloseIgnoringLimit)
            {
                addAction("closeIgnoringLimit", (Action<SOLNOTECAction>)null, p => onCloseIgnoringLimitParameters?.Invoke(p), false);
            }

            if (capability.hasOpenIgnoringLimit)
            {
                addAction("openIgnoringLimit", (Action<SOLNOTECAction>)null, p => onOpenIgnoringLimitParameters?.Invoke(p), false);
            }

            if (capability.hasSetCloseLimit)
            {
                addAction("setCloseLimit", (Action<SOLNOTECAction>)null, p => onSetCloseLimitParameters?.Invoke(p), false);
            }

            if (capability.hasSetOpenDirection)
            {
                // setOpenDirection is the only action in this method with both an Execute and a
                // Parameters delegate.
                addAction("setOpenDirection", a => onSetOpenDirectionExecute?.Invoke(a), p => onSetOpenDirectionParameters?.Invoke(p), false);
            }

            if (capability.hasSetOpenLimit)
            {
                addAction("setOpenLimit", (Action<SOLNOTECAction>)null, p => onSetOpenLimitParameters?.Invoke(p), false);
            }

            if (capability.hasStopLimit)
            {
                addAction("stopLimit", (Action<SOLNOTECAction>)null, p => onStopLimitParameters?.Invoke(p), false);
            }
        }

        private void ApplySOLNOTECShadeLimitSettings(SOLNOTECShadeLimitSettings capability)
        {
            onConsole?.Invoke($"\0" + Name + $"-ApplySOLNOTECShadeLimitSettings()");

            if (capability.hasIsCloseLimitSet)
            {
                onPublishValue("isCloseLimitSet", capability.isCloseLimitSet);
            }

            if (capability.hasIsOpenLimitSet)
            {
                onPublishValue("isOpenLimitSet", capability.isOpenLimitSet);
            }

            if (capability.hasOpenDirection)
            {
                // openDirection is sent as the SOLNOTECShadeLimitSettingsDirection enum value that
                // build registered for this key.
                onPublishValue("openDirection", capability.openDirection);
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
                // tiltDown and tiltUp pass a null execute delegate and forward parameters to
                // onTiltDownParameters or onTiltUpParameters. The null-conditional call makes an
                // unassigned field a no-op.
                addAction("tiltDown", (Action<SOLNOTECAction>)null, p => onTiltDownParameters?.Invoke(p), false);
            }

            if (capability.hasTiltUp)
            {
                addAction("tiltUp", (Action<SOLNOTECAction>)null, p => onTiltUpParameters?.Invoke(p), false);
            }
        }

        private void ApplySOLNOTECShadeTiltLimitJog(SOLNOTECShadeTiltLimitJog capability)
        {
            // Apart from the log write, the method does nothing, because tilt jog registers only
            // actions.
            onConsole?.Invoke($"\0" + Name + $"-ApplySOLNOTECShadeTiltLimitJog()");
        }

        private void buildSOLNOTECShadeTiltLimitSettings(SOLNOTECShadeTiltLimitSettings capability)
        {
            // One status property and up to five tilt commands are registered.
            onConsole?.Invoke($"\0" + Name + $"-buildSOLNOTECShadeTiltLimitSettings()");

            if (capability.hasIsUpperLimitSet)
            {
                addProperty<bool>("isUpperLimitSet", (string)null, (string)null, (string)null, (string)null, (string)null, (DriverEntityValueRange)null);
            }

            if (capability.hasClearUpperLimit)
            {
                // A new fs instance holding this capability is created for each command. Its eaz,
                // eba, ebb, ebc and ebd members supply the parameters handlers, and every execute
                // delegate is null.
                addAction("clearUpperLimit", (Action<SOLNOTECAction>)null, new fs { eay = capability }.eaz, false);
            }

            if (capability.hasSetUpperLimit)
            {
                addAction("setUpperLimit", (Action<SOLNOTECAction>)null, new fs { eay = capability }.eba, false);
            }

            if (capability.hasStartTiltDown)
            {
                addAction("startTiltDown", (Action<SOLNOTECAction>)null, new fs { eay = capability }.ebb, false);
            }

            if (capability.hasStartTiltUp)
            {
                addAction("startTiltUp", (Action<SOLNOTECAction>)null, new fs { eay = capability }.ebc, false);
            }

            if (capability.hasStopTilt)
            {
                addAction("stopTilt", (Action<SOLNOTECAction>)null, new fs { eay = capability }.ebd, false);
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
                onPublishValue("isUpperLimitSet", capability.isUpperLimitSet);
            }
        }
    }
}

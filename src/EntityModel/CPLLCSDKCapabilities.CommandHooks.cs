using System;
using System.Collections.Generic;
using System.Linq;
using Crestron.DeviceDrivers.EntityModel.Data;
using SOLNOTEC.BaseClass.EntityModel;

namespace SOLNOTEC.SDK.EntityModel
{
    public partial class CPLLCSDKCapabilities : IDisposable
    {
        // Hooks of the build/apply commands (CPLLCSDKCapabilities.SecurityAndShades.cs): Execute declares the
        // command's parameters, Parameters runs it with the values the host sent. Unset, the command does nothing.
        public Action<SOLNOTECAction> onSetArmingModeNewTypeExecute, onSetCustomArmingModeExecute, onBypassExecute, onUnbypassExecute,
            onSetJogTimeExecute, onSetLockoutTimeExecute, onSetMaximumMovementTimeExecute, onSetRemoteSwitchTypeExecute, onSetOpenDirectionExecute;

        public Func<IDictionary<string, DriverEntityValue>, object> onSetArmingModeNewTypeParameters, onSetCustomArmingModeParameters,
            onBypassParameters, onUnbypassParameters, onSetJogTimeParameters, onSetLockoutTimeParameters, onSetMaximumMovementTimeParameters,
            onSetRemoteSwitchTypeParameters, onSetOpenDirectionParameters, onClearCloseLimitParameters, onClearOpenLimitParameters,
            onCloseIgnoringLimitParameters, onOpenIgnoringLimitParameters, onSetCloseLimitParameters, onSetOpenLimitParameters,
            onStopLimitParameters, onTiltDownParameters, onTiltUpParameters;

        // The external-state capabilities take the host's argument values; a list of the host's ids of
        // the device's children (a power-on sequence of banks) goes back to their device IDs
        private IDictionary<string, DriverEntityValue> CreateFromArgs(IDictionary<string, DriverEntityValue> args)
        {
            return args?.ToDictionary(arg => arg.Key, arg => arg.Value?.Value is IEnumerable<string> ids ? new DriverEntityValue(onPublishDeviceIDs(ids.ToList())) : arg.Value);
        }

        // The back-off counters make a later Update try the device list again; this only reports it
        private void onDeviceUpdateRetry(string sKey)
        {
            onConsole?.Invoke("CPLLCSDKCapabilities." + Name + ".onDeviceUpdateRetry(" + sKey + ")");
        }

        // Pool value commands: the configure step declares the one parameter, the execute step writes the
        // value the host sent into the pool part value (its setter reaches the device) and republishes it.
        private void SendOnOffCommand(SOLNOTECAction action, SOLNOTECPoolPartValue value, string parameterName, string propertyName)
        {
            action.addParameter<bool>(parameterName);
        }

        private void SendNumberCommand(SOLNOTECAction action, SOLNOTECPoolPartValue value, string parameterName, string propertyName, DriverEntityValueRange range)
        {
            action.addParameter<double>(parameterName);
        }

        private void SendTextCommand(SOLNOTECAction action, SOLNOTECPoolPartValue value, string parameterName, string propertyName, string listName)
        {
            action.addParameter<string>(parameterName);
        }

        private object ReadOnOffResult(IDictionary<string, DriverEntityValue> values, SOLNOTECPoolPartValue value, string parameterName, string propertyName)
        {
            return writePoolValue(propertyName, SOLNOTECPoolValueKind.OnOff, settable => settable.isOn = getParameter<bool>(values, parameterName));
        }

        private object ReadNumberResult(IDictionary<string, DriverEntityValue> values, SOLNOTECPoolPartValue value, string parameterName, string propertyName)
        {
            return writePoolValue(propertyName, SOLNOTECPoolValueKind.Number, settable => settable.number = getParameter<double>(values, parameterName));
        }

        private object ReadTextResult(IDictionary<string, DriverEntityValue> values, SOLNOTECPoolPartValue value, string parameterName, string propertyName)
        {
            return writePoolValue(propertyName, SOLNOTECPoolValueKind.Text, settable => (settable.text = getParameter<string>(values, parameterName)) ?? string.Empty);
        }

        // Fails when the named value is not settable as that kind; else writes it and publishes what was written
        private object writePoolValue<T>(string propertyName, SOLNOTECPoolValueKind kind, Func<SOLNOTECPoolPartValue, T> write)
        {
            var settable = GetSettablePoolPartValue(propertyName, kind);
            if (settable == null)
            {
                return DriverEntityCommandResult.Failure;
            }
            onPublishValue(propertyName, write(settable));
            return null;
        }

        // Scheduling and security commands go on to the capability's driver with the host's values
        private object CheckIntoMeeting(SOLNOTECSchedulingService service, IDictionary<string, DriverEntityValue> values) { return service.CheckIntoMeeting(values); }
        private object EndMeeting(SOLNOTECSchedulingService service, IDictionary<string, DriverEntityValue> values) { return service.EndMeeting(values); }
        private object ExtendMeeting(SOLNOTECSchedulingService service, IDictionary<string, DriverEntityValue> values) { return service.ExtendMeeting(values); }
        private object ReserveNow(SOLNOTECSchedulingService service, IDictionary<string, DriverEntityValue> values) { return service.ReserveNow(values); }
        private object SetArmingMode(SOLNOTECSecuritySystem system, IDictionary<string, DriverEntityValue> values) { return system.SetArmingMode(values); }
        private object SetCustomArmingMode(SOLNOTECSecuritySystem system, IDictionary<string, DriverEntityValue> values) { return system.SetCustomArmingMode(values); }
        private object TriggerFunctionButton(SOLNOTECSecuritySystem system, IDictionary<string, DriverEntityValue> values) { return system.TriggerFunctionButton(values); }

        // Members of the nested classes of CPLLCSDKCapabilities.CommandHandlers.cs
        private sealed partial class et
        {
            public SOLNOTECShadeTiltPosition duo;
        }

        private sealed class eo
        {
        }

        private sealed class er
        {
            public HashSet<string> due = new HashSet<string>();
        }

        // State of one routed command (gb.ecn): the router and the values the host sent
        private sealed class gh
        {
            public gb epw;

            public IDictionary<string, DriverEntityValue> epv;

            internal object epx()
            {
                return epw.ecl(epv);
            }

            internal void hvf()
            {
                epw.ecl(epv);
            }
        }
    }
}

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Crestron.DeviceDrivers.EntityModel.Data;
using Crestron.DeviceDrivers.SDK;
using SOLNOTEC.BaseClass;
using SOLNOTEC.SDK.EntityModel;

namespace SOLNOTEC.SDK.Extension
{
    /// <summary>
    /// A host entity that is its own owner: the host reads its Properties and runs its Actions.
    /// </summary>
    public partial class CPLLCSDKExtensionBase : BaseDriverEntity, ICPLLCOwner, IDisposable
    {
        // Extensions polled together, by polling scope, and the timer of each scope
        private static readonly Dictionary<object, List<CPLLCSDKExtensionBase>> polled = new Dictionary<object, List<CPLLCSDKExtensionBase>>();
        private static readonly Dictionary<object, Timer> pollTimers = new Dictionary<object, Timer>();

        private readonly IDictionary<string, ICPLLCProperty> _Properties = new ConcurrentDictionary<string, ICPLLCProperty>();
        public IDictionary<string, ICPLLCProperty> Properties { get { return _Properties; } }

        private readonly IDictionary<string, ICPLLCProperty> _Types = new ConcurrentDictionary<string, ICPLLCProperty>();
        public IDictionary<string, ICPLLCProperty> Types { get { return _Types; } }

        private readonly IDictionary<string, SOLNOTECAction> _Actions = new ConcurrentDictionary<string, SOLNOTECAction>();
        public IDictionary<string, SOLNOTECAction> Actions { get { return _Actions; } }

        private readonly DriverControllerCreationArgs _Args;
        public DriverControllerCreationArgs Args { get { return _Args; } }

        private readonly DriverImplementationResources _Resources;
        public DriverImplementationResources Resources { get { return _Resources; } }

        private readonly CPLLCSDKDeviceSettings _Settings = new CPLLCSDKDeviceSettings();
        public CPLLCSDKDeviceSettings Settings { get { return _Settings; } }

        private BaseDriverEntity _Entity;
        public BaseDriverEntity Entity { get { return _Entity; } protected set { _Entity = value; } }

        private CPLLCSDKExtensionBase _Base;
        public CPLLCSDKExtensionBase Base { get { return _Base; } protected set { _Base = value; } }

        private SOLNOTECBaseDevice _Device;
        public SOLNOTECBaseDevice Device { get { return _Device; } set { _Device = value; } }

        private CPLLCIO _definition = new CPLLCIO();
        public CPLLCIO Definition { get { return _definition; } }

        private DataDrivenConfigurationController _ConfigurationController;
        public DataDrivenConfigurationController ConfigurationController { get { return _ConfigurationController; } set { _ConfigurationController = value; } }

        private Action<string> _onConsole;
        public Action<string> onConsole { get { return _onConsole; } set { _onConsole = value; } }

        private bool _isTesting;
        public bool isTesting { get { return _isTesting; } set { _isTesting = value; } }

        /// <summary>
        /// Starts false; only the licence code of the subclasses changes it.
        /// </summary>
        private bool _isLicensed;
        public bool isLicensed { get { return _isLicensed; } protected set { _isLicensed = value; } }

        private bool _isEnabled;
        public bool isEnabled { get { return _isEnabled; } set { _isEnabled = value; } }

        /// <summary>
        /// Extension of a platform, identified by the platform's unique id and uuid and its own id.
        /// </summary>
        protected CPLLCSDKExtensionBase(string uniqueId, string uuid, string id) : base(id)
        {
            _Entity = this;
            _Base = this;
        }

        /// <summary>
        /// Entity built on the host's objects.
        /// </summary>
        protected CPLLCSDKExtensionBase(DriverControllerCreationArgs args, DriverImplementationResources resources, string id) : base(id)
        {
            _Args = args;
            _Resources = resources;
            _Entity = this;
            _Base = this;
        }

        public string Id { get { return ControllerId; } }

        /// <summary>
        /// Extensions with the same scope are polled by one timer.
        /// </summary>
        public virtual object pollingScope { get { return this; } }

        public void toConsole(string value)
        {
            onConsole?.Invoke(value);
        }

        public virtual void onException(string area, Exception ex)
        {
            toConsole(area + ": " + ex);
        }

        public virtual void licenseStateChanged(bool state)
        {
            if (state)
                onIsLicensed();
            else
                onLicenseExpired();
        }

        protected virtual void onIsLicensed()
        {
            toConsole(ControllerId + " licensed");
        }

        protected virtual void onLicenseExpired()
        {
            toConsole(ControllerId + " licence expired");
        }

        /// <summary>
        /// Refreshes the entity; called on every poll. The base has nothing to refresh.
        /// </summary>
        protected virtual void onUpdate()
        {
        }

        /// <summary>
        /// The interval is the configured polling item, else the device's; without one, nothing
        /// polls. Starting twice joins once.
        /// </summary>
        public void startPolling()
        {
            object scope = pollingScope;
            int seconds = Definition.Values.TryGetValue(CPLLCIO.PollingKey, out object configured)
                ? Convert.ToInt32(configured, CultureInfo.InvariantCulture)
                : Device?.pollingSeconds ?? 0;
            lock (polled)
            {
                if (!polled.TryGetValue(scope, out List<CPLLCSDKExtensionBase> members))
                    polled[scope] = members = new List<CPLLCSDKExtensionBase>();
                if (!members.Contains(this))
                    members.Add(this);
                if (seconds > 0 && !pollTimers.ContainsKey(scope))
                    pollTimers[scope] = new Timer(poll, scope, seconds * 1000, seconds * 1000);
            }
        }

        /// <summary>
        /// The scope's timer stops with its last member.
        /// </summary>
        public void stopPolling()
        {
            object scope = pollingScope;
            lock (polled)
            {
                if (!polled.TryGetValue(scope, out List<CPLLCSDKExtensionBase> members) || !members.Remove(this) || members.Count > 0)
                    return;
                polled.Remove(scope);
                if (pollTimers.Remove(scope, out Timer timer))
                    timer.Dispose();
            }
        }

        private static void poll(object scope)
        {
            List<CPLLCSDKExtensionBase> members;
            lock (polled)
            {
                if (!polled.TryGetValue(scope, out members))
                    return;
                members = members.ToList();
            }
            foreach (CPLLCSDKExtensionBase member in members)
            {
                try
                {
                    member.onUpdate();
                }
                catch (Exception ex)
                {
                    member.onException(member.ControllerId + " poll", ex);
                }
            }
        }

        /// <summary>
        /// Opens a new configuration definition. The driver passes false for the second flag.
        /// </summary>
        public void beginExtension(bool ui, bool option)
        {
            _definition = new CPLLCIO();
        }

        /// <summary>
        /// Closes the definition: the host configures it through func.
        /// </summary>
        public void endExtension(DelegateDataDrivenConfigurationController.ApplyConfigurationItemValuesFunc func)
        {
            ConfigurationController = new DelegateDataDrivenConfigurationController(Definition, func, null, null);
        }

        /// <summary>
        /// Takes the host's values into the definition; reports no errors.
        /// </summary>
        protected virtual ConfigurationItemErrors ApplyConfigurationItems(DataDrivenConfigurationController.ApplyConfigurationAction action, string stepId, IDictionary<string, DriverEntityValue> values)
        {
            foreach (KeyValuePair<string, DriverEntityValue> value in values ?? new Dictionary<string, DriverEntityValue>())
            {
                Definition.Values[value.Key] = value.Value?.Value;
            }
            return null;
        }

        public void publishChildren(List<ConfigurableDriverEntity> add, List<string> removeIds)
        {
            UpdateChildEntities(add, removeIds);
        }

        public override object GetPropertyValue(string key)
        {
            return Properties.TryGetValue(key, out ICPLLCProperty property) ? property.Value : null;
        }

        public override object GetTypeValue(string key)
        {
            return Types.TryGetValue(key, out ICPLLCProperty type) ? type.Value : null;
        }

        /// <summary>
        /// Runs the action's onExecute, so the action's own gates hold. An unknown name fails.
        /// </summary>
        public override object ExecuteCommand(string name, IDictionary<string, DriverEntityValue> parameters)
        {
            return Actions.TryGetValue(name, out SOLNOTECAction action) ? action.Execute(parameters) : DriverEntityCommandResult.Failure;
        }

        public virtual void Dispose()
        {
            stopPolling();
        }
    }
}

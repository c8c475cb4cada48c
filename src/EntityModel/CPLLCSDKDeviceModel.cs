/*
 * Adapts one SOLNOTECBaseDevice to the entity model for an owner, holding the CPLLCSDKCapabilities
 * built for that owner and device. Link adds missing owner properties, completes device
 * information, links the capabilities, raises the definition-changed event, runs a first Update
 * and starts polling. Update, licenseStateChanged and Offline keep Is Online in step with license,
 * parent and device availability and pass the state on to the capabilities.
 */
using System;

using Crestron.DeviceDrivers.EntityModel.Data;
using Crestron.DeviceDrivers.SDK.EntityModel;
using Crestron.DeviceDrivers.SDK.EntityModel.Data;
using Crestron.DeviceDrivers.SDK.EntityModel.Capabilities;
using Crestron.DeviceDrivers.SDK.EntityModel.Storage;

using SOLNOTEC.BaseClass;
using SOLNOTEC.BaseClass.EntityModel;

namespace SOLNOTEC.SDK.EntityModel
{
    public class CPLLCSDKDeviceModel : ICPLLCDeviceModel, ICPLLCDevice, IDisposable
    {
        /// <summary>
        /// Hides console output unless the owner is testing: with isTesting false, !false is true
        /// and the getter returns null; with isTesting true, or with no owner (null ?? false), it
        /// returns the stored action.
        /// </summary>
        public Action<String> onConsole
        {
            get
            {
                return !getOwner()?.isTesting??false ? null : _onConsole;
            }
            set
            {
                _onConsole = value;
            }
        }
        /// <summary>
        /// Receives the area text and exception caught by Link, licenseStateChanged,
        /// establishAttributes, handleInitialization, Update and Offline; unset, those errors are
        /// dropped.
        /// </summary>
        public Action<String,Exception> onException;

        private CPLLCSDKCapabilities _Capabilities;
        private SOLNOTECBaseDevice device;
        private ICPLLCOwner owner;

        private Action<String> _onConsole;
        private CPLLCSDKDeviceSettings settings;

        public CPLLCSDKDeviceModel(ICPLLCOwner owner, SOLNOTECBaseDevice device)
        {
            setOwner(owner);
            setOwnerSettings(owner.Settings);
            setDevice(device);

            getOwnerSettings().hasUi = false;

            setModelCapabilities(new CPLLCSDKCapabilities(owner,device));
        }

        public CPLLCSDKCapabilities Capabilities
        {
            get { return _Capabilities; }
        }

        private void setModelCapabilities(CPLLCSDKCapabilities v)
        {
            _Capabilities = v;
        }

        internal SOLNOTECBaseDevice getDevice()
        {
            return device;
        }

        internal void setDevice(SOLNOTECBaseDevice v)
        {
            device = v;
        }

        internal ICPLLCOwner getOwner()
        {
            return owner;
        }

        internal void setOwner(ICPLLCOwner v)
        {
            owner = v;
        }

        internal CPLLCSDKDeviceSettings getOwnerSettings()
        {
            return settings;
        }

        internal void setOwnerSettings(CPLLCSDKDeviceSettings v)
        {
            settings = v;
        }

        public void Link()
        {
            onConsole?.Invoke("Linking device " + getDevice().Name + "...");

            try
            {
                // The capabilities get the stored console action rather than the getter's result,
                // so their output does not depend on the owner's isTesting flag.
                Capabilities.onConsole = _onConsole;
                Capabilities.onException = onException;

                // Each property is added only when missing, so linking again keeps the existing
                // objects and their values; Enable Maintenance starts at true.
                if (!getOwner().Properties.ContainsKey("Is Online"))
                {
                    getOwner().Properties["Is Online"] = new SOLNOTECProperty<bool>(getOwner(),"Is Online",null,null,null,null,false,true,false,null,null,null,null,null);
                }

                if (!getOwner().Properties.ContainsKey("Enable Maintenance"))
                {
                    getOwner().Properties["Enable Maintenance"] = new SOLNOTECProperty<bool>(getOwner(),"Enable Maintenance",null,null,null,null,false,true,false,null,null,null,null,null) { Value = true };
                }

                updateDeviceInformation();

                // The definition-changed event follows the capability link; the cast throws if the
                // owner's Entity is not a BaseDriverEntity, and then Update and polling are
                // skipped.
                Capabilities.Link();

                ((BaseDriverEntity)getOwner().Entity).RaiseDefinitionChangedEvent();

                // The first Update runs before polling starts; without a license it returns at
                // once and Is Online keeps its value.
                Update();

                getOwner().startPolling();
            }
            catch (Exception ex)
            {
                onException?.Invoke("Linking device " + getDevice().Name + "...",ex);
            }
        }

        public void setOutput(Action<String> console,Action<String,Exception> exception)
        {
            onConsole = console;
            onException = exception;

            onConsole?.Invoke($"CPLLCSDKDeviceModel: Setting output for device {getDevice().Name}...");
        }
        public void licenseStateChanged(bool state)
        {
            onConsole?.Invoke($"{nameof(CPLLCSDKDeviceModel)}: Licensed state for device {getDevice().Name}changed to {state}");

            licenseStateChanged(state, true);
        }
        public void licenseStateChanged(bool state,bool parentOnline)
        {
            onConsole?.Invoke($"{nameof(CPLLCSDKDeviceModel)}: Licensed state for device {getDevice().Name}changed to {state} | parentOnline={parentOnline}");

            try
            {
                // Is Online is true only when licensed, the parent is online and the device is
                // available; a licensed device under an offline parent shows false.
                setProperties(state && parentOnline && getDevice().isAvailable);

                Capabilities.licenseStateChanged(state,parentOnline);
            }
            catch (Exception ex)
            {
                onException?.Invoke("CPLLCSDKDeviceModel: licenseStateChanged(" + getDevice().Name + ")",ex);
            }
        }

        /// <summary>
        /// Writes Is Online only if the owner holds it as a SOLNOTECProperty&lt;bool&gt;; before
        /// Link adds it, or with another type, nothing happens.
        /// </summary>
        private void setProperties(bool v)
        {
            if (getOwner().Properties.TryGetValue("Is Online",out var iop))
            {
                if(iop is SOLNOTECProperty<bool> csp)
                {
                    csp.Value = v;
                }
            }
        }
        public void RetrieveAttributes()
        {
            onConsole?.Invoke("Retrieving attributes for device " + getDevice().Name + "...");
        }
        /// <summary>
        /// Polling stops before the capabilities are disposed; exceptions here are not caught.
        /// </summary>
        public void Dispose()
        {
            onConsole?.Invoke($"{nameof(CPLLCSDKDeviceModel)}: Dispose device " + getDevice().Name + "...");

            getOwner().stopPolling();

            Capabilities.Dispose();
        }
        public void Withdraw()
        {
            onConsole?.Invoke($"{nameof(CPLLCSDKDeviceModel)}: Withdraw device " + getDevice().Name + "...");

            getOwner().stopPolling();

            Capabilities.Withdraw();
        }

        /// <summary>
        /// Fills only empty manufacturer, model and serial number fields from the device's own
        /// values, with null becoming an empty string; filled fields are kept, and without an
        /// information object nothing changes.
        /// </summary>
        private void updateDeviceInformation()
        {
            SOLNOTECDeviceInformation info = getDevice().Capabilities?.deviceInformation;

            onConsole?.Invoke($"{nameof(CPLLCSDKDeviceModel)}: updateDeviceInformation({getDevice().Name}) hasDeviceInformation={info != null}");

            if (info == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(info.manufacturer))
            {
                info.manufacturer = getDevice().Manufacturer ?? string.Empty;
            }

            if (string.IsNullOrEmpty(info.model))
            {
                info.model = getDevice().Model ?? string.Empty;
            }

            if (string.IsNullOrEmpty(info.serialNumber))
            {
                info.serialNumber = getDevice().SerialNumber ?? string.Empty;
            }
        }

        /// <summary>
        /// Devices without polling get no attributes; the polling step is added between
        /// beginExtension and endExtension, which receives func.
        /// </summary>
        public void establishAttributes(DelegateDataDrivenConfigurationController.ApplyConfigurationItemValuesFunc func)
        {
            try
            {
                if (!getDevice().hasPolling)
                {
                    return;
                }

                onConsole?.Invoke($"{nameof(CPLLCSDKDeviceModel)}: establishAttributes({getDevice().Name}) isTesting={getOwner().isTesting} Model={getDevice().Model} ID={getDevice().ID}");

                getOwner().beginExtension(false,false);

                getOwner().Definition.addStep("[/mode:1]");

                getOwner().Definition.addPolling(getDevice(),false);

                getOwner().endExtension(func);
            }
            catch (Exception ex)
            {
                onException?.Invoke("CPLLCSDKDeviceModel: establishAttributes(" + getDevice().Name + ")",ex);
            }
        }

        public void establishActions()
        {
            onConsole?.Invoke("CPLLCSDKDeviceModel: establishActions(" + getDevice().Name + ")");
        }
        public void establishEvents()
        {
            onConsole?.Invoke("CPLLCSDKDeviceModel: establishEvents(" + getDevice().Name + ")");
        }

        public void handleInitialization()
        {
            try
            {
                onConsole?.Invoke("CPLLCSDKDeviceModel: handleInitialization(" + getDevice().Name + ")");

                getOwner().startPolling();
            }
            catch (Exception ex)
            {
                onException?.Invoke("CPLLCSDKDeviceModel: handleInitialization(" + getDevice().Name + ")",ex);
            }
        }

        public void Update()
        {
            onConsole?.Invoke($"{nameof(CPLLCSDKDeviceModel)}: Update({getDevice().Name}) (isLicensed={getOwner().isLicensed} isAvailable={getDevice().isAvailable})");

            // Without a license nothing is updated, not even Is Online.
            if (!getOwner().isLicensed)
            {
                return;
            }

            try
            {
                // The batch is disposed on every exit from the block, including the early return
                // for an unavailable device.
                using (((BaseDriverEntity)getOwner().Entity).PropertyChangeTracker.StartBatchedUpdate(false))
                {

                    setProperties(getDevice().isAvailable);

                    // An unavailable device gets Is Online false and offline capabilities; device
                    // information and Capabilities.Update are skipped.
                    if (!getDevice().isAvailable)
                    {
                        Capabilities.Offline();
                        return;
                    }

                    updateDeviceInformation();

                    Capabilities.Update();
                }
            }
            catch (Exception ex)
            {
                onException?.Invoke("CPLLCSDKDeviceModel: Update(" + getDevice().Name + ")",ex);
            }
        }
        /// <summary>
        /// Unlike Update, sets Is Online to false without checking license or availability.
        /// </summary>
        public void Offline()
        {
            onConsole?.Invoke("CPLLCSDKDeviceModel: Offline(" + getDevice().Name + ")");

            try
            {
                setProperties(false);

                Capabilities.Offline();
            }
            catch (Exception ex)
            {
                onException?.Invoke("CPLLCSDKDeviceModel: Offline(" + getDevice().Name + ")",ex);
            }
        }
    }
}

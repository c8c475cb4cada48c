/*
 * Builds and refreshes the driver entities that a device's capabilities expose, and manages the
 * child devices kept alongside them. Link clears the shared state and then walks each capability
 * that is not null, registering its properties, range and value-list types, and actions on the
 * owner. Update later publishes current values through the matching update handlers and then
 * refreshes each child. Keys go to whoever claims them first: registerProperty and registerType
 * refuse a key the owner already holds, so the order in addCapabilities decides which capability
 * gets a shared key. Dispose and Withdraw both run remove, which marks the instance as removed so
 * Update does nothing until the next Link.
 */
using SOLNOTEC.BaseClass;
using SOLNOTEC.BaseClass.EntityModel;
using SOLNOTEC.SDK;
using Crestron.DeviceDrivers.EntityModel.Data;
using Crestron.DeviceDrivers.SDK.EntityModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLNOTEC.SDK.EntityModel
{
    public partial class CPLLCSDKCapabilities : IDisposable
    {
        /// <summary>
        /// Delegate to print log messages to the console.
        /// </summary>
        public Action<string> onConsole
        {
            get 
            {
                // The ?? operator binds tighter than ?:, so the stored delegate is returned when
                // there is no owner or the owner is testing, and null otherwise. Callers all use
                // ?.Invoke, so logging is then skipped without error.
                return owner?.isTesting ?? true ? dsa : null;
            }
            set 
            {
                // The setter always stores the delegate and only reads are gated, so a delegate
                // set while testing is off becomes visible as soon as the owner starts testing.
                dsa = value;
            }
        }

        /// <summary>
        /// Name of the device.
        /// </summary>
        public string Name
        {
            get 
            {
                // Falls back to an empty string when no device is attached, so the log prefixes
                // built from Name never hold null.
                return device?.Name ?? string.Empty;
            }
        }

        /// <summary>
        /// Owner of the device
        /// </summary>
        internal ICPLLCOwner owner 
        {
            // Many helpers below dereference owner without a null check, among them
            // registerProperty, addProperty and Update. It therefore has to be set before Link or
            // Update runs; only onConsole tolerates a null owner.
            get 
            {
                return dsb;
            }
            set 
            {
                dsb = value;
            }
        }
        /// <summary>
        /// Device corresponding to the application.
        /// </summary>
        internal SOLNOTECBaseDevice device
        { 
            // Link and Update read device.Capabilities directly. An unset device throws inside
            // their try blocks, and the catch reports it through onException.
            get 
            {
                return dsc;
            }
            set 
            {
                dsc = value;
            }
        }

        /// <summary>
        /// Adds the entities for the shade tilt position capability.
        /// </summary>
        private void addShadeTiltPositionEntities(SOLNOTECShadeTiltPosition shadeTiltPosition)
        {
            // Registers only the entities whose has-flags are set. The two relative range types
            // come first because position and tiltAmount name them as their range keys. Each range
            // is added when the value can be either read or set, the same condition
            // updateShadeTiltPositionEntities uses to publish it.
            onConsole?.Invoke(Name + @":Add Shade Tilt Position Entities");
            if (shadeTiltPosition.hasPosition || shadeTiltPosition.hasSetPosition)
            {
                addRelativeRangeProperty("positionRange", shadeTiltPosition.positionRange);
            }
            if (shadeTiltPosition.hasTiltAmount || shadeTiltPosition.hasSetTiltAmount)
            {
                addRelativeRangeProperty("tiltAmountRange", shadeTiltPosition.tiltAmountRange);
            }
            if (shadeTiltPosition.hasFullyOpenTiltAmount)
            {
                // Level-like doubles get a fixed 0 to 1 value range from createRange, in addition
                // to any relative range key.
                addProperty<double>("fullyOpenTiltAmount", null, null, null, null, null, createRange(0d, 1d));
            }
            if (shadeTiltPosition.hasIsFullyClosed)
            {
                addProperty<bool>("isFullyClosed", null, null, null, null, null, null);
            }
            if (shadeTiltPosition.hasIsFullyOpen)
            {
                addProperty<bool>("isFullyOpen", null, null, null, null, null, null);
            }
            if (shadeTiltPosition.hasLevelTransition)
            {
                addProperty<SOLNOTECLevelTransition>("levelTransition", null, null, null, null, null, null);
            }
            if (shadeTiltPosition.hasPosition)
            {
                // The range key positionRange must match the type key registered above, or the
                // property points to a type that was never added.
                addProperty<double>("position", null, "positionRange", null, null, null, createRange(0d, 1d));
            }
            if (shadeTiltPosition.hasSupportsTiltAtAnyPosition)
            {
                addProperty<bool>("supportsTiltAtAnyPosition", null, null, null, null, null, null);
            }
            if (shadeTiltPosition.hasTiltAmount)
            {
                addProperty<double>("tiltAmount", null, "tiltAmountRange", null, null, null, createRange(0d, 1d));
            }
            if (shadeTiltPosition.hasClose)
            {
                // Each of these actions ignores its parameters and returns null. Because
                // alwaysEnabled is false, addAction's wrapper runs it only while the owner is
                // licensed and the device is available.
                addAction("close", null, parameters => { shadeTiltPosition.close(); return null; }, false);
            }
            if (shadeTiltPosition.hasJogClosed)
            {
                addAction("jogClosed", null, parameters => { shadeTiltPosition.jogClosed(); return null; }, false);
            }
            if (shadeTiltPosition.hasJogDown)
            {
                addAction("jogDown", null, parameters => { shadeTiltPosition.jogDown(); return null; }, false);
            }
            if (shadeTiltPosition.hasJogOpen)
            {
                addAction("jogOpen", null, parameters => { shadeTiltPosition.jogOpen(); return null; }, false);
            }
            if (shadeTiltPosition.hasJogUp)
            {
                addAction("jogUp", null, parameters => { shadeTiltPosition.jogUp(); return null; }, false);
            }
            if (shadeTiltPosition.hasOpen)
            {
                addAction("open", null, parameters => { shadeTiltPosition.open(); return null; }, false);
            }
            if (shadeTiltPosition.hasSetPosition)
            {
                // The parameter is declared as position and read back under the same name. The two
                // strings must stay equal.
                addAction("setPosition", action => action.addParameter<double>("position"), parameters => { shadeTiltPosition.setPosition(getParameter<double>(parameters, "position")); return null; }, false);
            }
            if (shadeTiltPosition.hasSetTiltAmount)
            {
                // Same pairing as setPosition: the declared parameter name tiltAmount is the one
                // getParameter reads.
                addAction("setTiltAmount", action => action.addParameter<double>("tiltAmount"), parameters => { shadeTiltPosition.setTiltAmount(getParameter<double>(parameters, "tiltAmount")); return null; }, false);
            }
            if (shadeTiltPosition.hasStop)
            {
                addAction("stop", null, parameters => { shadeTiltPosition.stop(); return null; }, false);
            }
            if (shadeTiltPosition.hasTiltDown)
            {
                addAction("tiltDown", null, parameters => { shadeTiltPosition.tiltDown(); return null; }, false);
            }
            if (shadeTiltPosition.hasTiltUp)
            {
                addAction("tiltUp", null, parameters => { shadeTiltPosition.tiltUp(); return null; }, false);
            }
        }

        /// <summary>
        /// Updates the entities for the shade tilt position capability.
        /// </summary>
        private void updateShadeTiltPositionEntities(SOLNOTECShadeTiltPosition shadeTiltPosition)
        {
            // Publishes current values for the same has-flags that were checked when adding.
            // Actions have nothing to publish, so only the properties and the two relative ranges
            // appear here.
            onConsole?.Invoke(Name + @":Update Shade Tilt Position Entities");
            if (shadeTiltPosition.hasFullyOpenTiltAmount)
            {
                onPublishValue<double>("fullyOpenTiltAmount", shadeTiltPosition.fullyOpenTiltAmount);
            }
            if (shadeTiltPosition.hasIsFullyClosed)
            {
                onPublishValue<bool>("isFullyClosed", shadeTiltPosition.isFullyClosed);
            }
            if (shadeTiltPosition.hasIsFullyOpen)
            {
                onPublishValue<bool>("isFullyOpen", shadeTiltPosition.isFullyOpen);
            }
            if (shadeTiltPosition.hasLevelTransition)
            {
                onPublishValue<SOLNOTECLevelTransition>("levelTransition", shadeTiltPosition.levelTransition);
            }
            if (shadeTiltPosition.hasPosition)
            {
                onPublishValue<double>("position", shadeTiltPosition.position);
            }
            // Uses the same either-flag condition as the add step, so a range registered for a
            // position that can only be set is still refreshed.
            if (shadeTiltPosition.hasPosition || shadeTiltPosition.hasSetPosition)
            {
                onPublishRelativeRange("positionRange", shadeTiltPosition.positionRange);
            }
            if (shadeTiltPosition.hasSupportsTiltAtAnyPosition)
            {
                onPublishValue<bool>("supportsTiltAtAnyPosition", shadeTiltPosition.supportsTiltAtAnyPosition);
            }
            if (shadeTiltPosition.hasTiltAmount)
            {
                onPublishValue<double>("tiltAmount", shadeTiltPosition.tiltAmount);
            }
            if (shadeTiltPosition.hasTiltAmount || shadeTiltPosition.hasSetTiltAmount)
            {
                // Mirrors the positionRange rule: published when the tilt amount can be read or
                // set.
                onPublishRelativeRange("tiltAmountRange", shadeTiltPosition.tiltAmountRange);
            }
        }

        /// <summary>
        /// Gets the list of child objects.
        /// </summary>
        /// <returns>Copy of the list of child objects.</returns>
        private List<CPLLCSDKDeviceChild> getDeviceChildren()
        {
            // Returns a copy made under the lock. Callers then iterate without holding _childrenLock while
            // each child runs its own code.
            lock (_childrenLock)
            {
                // An empty dictionary yields an empty list, so loops over the result simply do
                // nothing.
                return _children.Values.ToList();
            }
        }

        /// <summary>
        /// Resets the state and adds the driver entities. 
        /// </summary>
        public void Link()
        {
            // Link can run again after remove. It clears dsj, which remove sets and Update checks,
            // so updates resume. Each shared collection is reset under its own lock, one lock at a
            // time.
            onConsole?.Invoke(Name + @":Capabilities Link");
            try
            {
                lock (_childrenLock)
                {
                    // Clearing this flag is what lets Update publish again after an earlier
                    // Dispose or Withdraw.
                    dsj = false;
                    dsk.Clear();
                }
                lock (dse)
                {
                    dse.Clear();
                }
                lock (dsl)
                {
                    dso = false;
                }
                // A device with no capabilities leaves nothing registered, but the resets above
                // have already taken effect.
                var capabilities = device.Capabilities;
                if (capabilities == null)
                {
                    return;
                }
                // Registration runs first. The power metering and pool handlers below run after
                // it, and pool controller and pool part each get a second handler here in addition
                // to the one called in addCapabilities.
                addCapabilities(capabilities);

                if (capabilities.powerMetering != null) { oPublishPowerMeter(capabilities.powerMetering); }
                if (capabilities.poolController != null) { AddPoolControllerDevices(capabilities.poolController); }
                if (capabilities.poolPart != null) { AddPoolPartValues(capabilities.poolPart); }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing device or owner, is reported rather than
                // thrown. Entities registered before the failure stay registered.
                onException?.Invoke(Name + @":Capabilities Link", ex);
            }
        }

        /// <summary>
        /// Marks all the children as offline.
        /// </summary>
        public void Offline()
        {
            // Works on a snapshot, so children added or removed meanwhile do not disturb the loop.
            // A child without a model is skipped.
            onConsole?.Invoke(Name + @":Capabilities Offline");
            foreach (var child in getDeviceChildren())
            {
                child.Model?.Offline();
            }
        }

        /// <summary>
        /// Updates the driver entities and the children.
        /// </summary>
        public void Update()
        {
            onConsole?.Invoke(Name + @":Capabilities Update");
            try
            {
                bool isRemoved;
                // Reads the removed flag under the children lock, the same lock remove uses to set
                // it, so once remove has run this pass publishes nothing.
                lock (_childrenLock)
                {
                    isRemoved = dsj;
                }
                if (isRemoved)
                {
                    return;
                }
                // A device whose capabilities are null skips both the entity updates and the child
                // refresh.
                var capabilities = device.Capabilities;
                if (capabilities == null)
                {
                    return;
                }
                // Entity values are published before the children are refreshed, in the same
                // capability order as addCapabilities.
                updateCapabilities(capabilities);
                if (capabilities.powerMetering != null) { oUnpublishPowerMeter(capabilities.powerMetering); }
                if (capabilities.poolController != null) { UpdatePoolControllerDevices(capabilities.poolController); }
                if (capabilities.poolPart != null) { UpdatePoolPartValues(capabilities.poolPart); }
                foreach (var child in getDeviceChildren())
                {
                    // Every pass copies the owner's testing flag to the child. The license state
                    // is pushed only when the child's value differs from the owner's, together
                    // with the device's availability as the online state.
                    child.isTesting = owner.isTesting;
                    if (child.isLicensed != owner.isLicensed)
                    {
                        child.licenseStateChanged(owner.isLicensed, device.isAvailable);
                    }
                    // Each child updates after its testing and license state are in step with the
                    // owner.
                    child.Update();
                }
            }
            catch (Exception ex)
            {
                onException?.Invoke(Name + @":Capabilities Update", ex);
            }
        }

        /// <summary>
        /// Passes a change of the license state to the children.
        /// </summary>
        public void licenseStateChanged(bool state)
        {
            // Treats the parent as online, so whether the children count as online depends only on
            // device.isAvailable.
            onConsole?.Invoke(string.Format(@"{0}:{1}:License State Changed:{2}", @"Capabilities", Name, state));
            licenseStateChanged(state, true);
        }

        /// <summary>
        /// Passes a change of the license state to the children.
        /// </summary>
        public void licenseStateChanged(bool state, bool parentOnline)
        {
            onConsole?.Invoke(string.Format(@"{0}:{1}:License State Changed:{2}:{3}", new object[] { @"Capabilities", Name, state, parentOnline }));
            try
            {
                // Example: with parentOnline true and device.isAvailable false, online is false,
                // so the children receive the new license state but are told they are offline.
                bool online = parentOnline && device.isAvailable;
                foreach (var child in getDeviceChildren())
                {
                    // Children are notified from a snapshot, without holding the children lock
                    // while their own code runs.
                    child.licenseStateChanged(state, online);
                }
            }
            catch (Exception ex)
            {
                onException?.Invoke(Name + @":Capabilities License State Changed", ex);
            }
        }

        /// <summary>
        /// Removes the children.
        /// </summary>
        public void Dispose()
        {
            // Dispose removes the children without withdrawing their entities. Withdraw is the
            // variant that also publishes their removal.
            onConsole?.Invoke(Name + @":Capabilities Dispose");
            remove(false);
        }

        /// <summary>
        /// Removes the children and withdraws their entities.
        /// </summary>
        public void Withdraw()
        {
            onConsole?.Invoke(Name + @":Capabilities Withdraw");
            remove(true);
        }

        private void remove(bool withdraw)
        {
            onConsole?.Invoke(string.Format(@"{0}:{1}:Remove:{2}", @"Capabilities", Name, withdraw));
            // disconnectForReady runs first, before any collection is cleared or any child is
            // removed.
            disconnectForReady(true);
            try
            {
                List<CPLLCSDKDeviceChild> children;
                lock (_childrenLock)
                {
                    // All under one lock: mark the instance removed so Update stops, take the
                    // children out, and clear the related collections. dsf keeps its keys, but
                    // each key gets a new empty list.
                    dsj = true;
                    children = _children.Values.ToList();
                    _children.Clear();
                    dsh.Clear();
                    dsk.Clear();
                    // Loops over a copy of the keys because the dictionary is written inside the
                    // loop.
                    foreach (var key in dsf.Keys.ToList())
                    {
                        dsf[key] = new List<string>();
                    }
                }
                lock (dse)
                {
                    dse.Clear();
                }
                // With no children, nothing is removed or published, but the cleared state above
                // still applies.
                if (children.Count == 0)
                {
                    return;
                }
                // Children are removed from the snapshot after the lock is released.
                foreach (var child in children)
                {
                    child.Remove(withdraw);
                }
                if (withdraw)
                {
                    // Publishes no additions and lists the id of every removed child as withdrawn.
                    onPublishChildren(new List<ConfigurableDriverEntity>(), children.Select(child => child.Id).ToList());
                }
            }
            catch (Exception ex)
            {
                onException?.Invoke(Name + @":Capabilities Remove", ex);
            }
        }

        private bool registerProperty(string key)
        {
            // Refuses a key the owner already holds as a property or an action, which is how
            // duplicates are dropped without error. Example: if two capabilities both add close,
            // the first addAction stores it in owner.Actions and the second returns early.
            if (owner.Properties.ContainsKey(key) || owner.Actions.ContainsKey(key))
            {
                return false;
            }
            lock (dsd)
            {
                // dsd records the keys this instance claimed, so removeProperty removes only
                // those.
                dsd.Add(key);
            }
            return true;
        }

        private bool hasProperty(string key)
        {
            lock (dsd)
            {
                return dsd.Contains(key);
            }
        }

        private void removeProperty(string key)
        {
            onConsole?.Invoke(Name + @":Remove Property " + key);
            // Any type of the same key is removed first, since a key may be registered both as a
            // type and as a property. A null or empty key stops here.
            removeType(key);
            // Keys this instance did not claim are left in the owner untouched.
            if (string.IsNullOrEmpty(key) || !hasProperty(key))
            {
                return;
            }
            ICPLLCProperty property;
            if (owner.Properties.TryGetValue(key, out property))
            {
                property.Remove();
                owner.Properties.Remove(key);
            }
            // Also removes an action under the key, because properties and actions share one key
            // space through registerProperty.
            SOLNOTECAction.Remove(owner, key);
            lock (dsd)
            {
                dsd.Remove(key);
            }
            // The property's display entry is kept under the bare key, unlike a type's, which uses
            // typeSignature.
            removeDisplay(key);
        }

        /// <summary>
        /// Ranges and value lists are types, registered apart from the properties and commands,
        /// so a property may name a type of its own key. The first capability to claim a type
        /// keeps it.
        /// </summary>
        private bool registerType(string key)
        {
            lock (types)
            {
                // The && short-circuits: a key already in owner.Types is refused before the local
                // set is touched. Add returning false covers a key this instance has already
                // claimed.
                return !owner.Types.ContainsKey(key) && types.Add(key);
            }
        }

        private bool hasType(string key)
        {
            lock (types)
            {
                return types.Contains(key);
            }
        }

        private void removeType(string key)
        {
            lock (types)
            {
                // Only keys this instance claimed are removed from the owner. The lock is released
                // before owner.Types is changed.
                if (string.IsNullOrEmpty(key) || !types.Remove(key))
                {
                    return;
                }
            }
            if (owner.Types.Remove(key, out ICPLLCProperty type))
            {
                type.Remove();
            }
            // The type's display entry sits under the type: prefix, so the entry of a property
            // with the same key survives.
            removeDisplay(typeSignature(key));
        }

        /// <summary>
        /// The key under which a type's last published signature is kept, apart from the
        /// signature of a property of the same key.
        /// </summary>
        private static string typeSignature(string key)
        {
            // Example: positionRange gives type:positionRange.
            return "type:" + key;
        }

        private void removeDisplay(string key)
        {
            lock (dse)
            {
                dse.Remove(key);
            }
        }

        private void addProperty<T>(string key, string label = null, string rangeKey = null, string description = null, string units = null, string valuesKey = null, DriverEntityValueRange range = null)
        {
            onConsole?.Invoke(Name + @":Add Property " + key);
            // A key already held is skipped silently, keeping the first registration and its
            // settings.
            if (!registerProperty(key))
            {
                return;
            }
            string typeDefinition = null;
            // A type definition is built only when SOLNOTECEntityConvert reports an enum or object
            // value type. Doubles and bools get none.
            var valueType = SOLNOTECEntityConvert.keyValueType(typeof(T));
            if (valueType != null)
            {
                if (valueType.IsEnum || SOLNOTECEntityConvert.isObject(valueType))
                {
                    typeDefinition = SOLNOTECTypeDefinition.FromType(owner, valueType, null);
                }
            }
            // Storing the property in owner.Properties is what makes registerProperty refuse this
            // key from now on.
            owner.Properties[key] = new SOLNOTECProperty<T>(owner, key, label, description, units, null, false, true, false, typeDefinition, rangeKey, valuesKey, range, null);
        }

        private void addRangeProperty(string key, SOLNOTECRange range)
        {
            onConsole?.Invoke(Name + @":Add Range Property " + key);
            // A refused key skips both creating the entity and publishing, so the range of the
            // type's first claimant stays in place.
            if (!registerType(key))
            {
                return;
            }
            owner.Types[key] = new SOLNOTECProperty<DriverEntityValueRange>(owner, key, null, null, null, null, false, true, false, null, null, null, null, null);
            // The current range is published right after the type entity is created, so the type
            // carries a value as soon as it exists.
            onPublishRange(key, range);
        }

        private void addRelativeRangeProperty(string key, SOLNOTECRange range)
        {
            onConsole?.Invoke(Name + @":Add Relative Range Property " + key);
            if (!registerType(key))
            {
                return;
            }
            // Same pattern as addRangeProperty, with a relative range value.
            // addShadeTiltPositionEntities uses it for positionRange and tiltAmountRange.
            owner.Types[key] = new SOLNOTECProperty<DriverEntityValueRelativeRange>(owner, key, null, null, null, null, false, true, false, null, null, null, null, null);
            onPublishRelativeRange(key, range);
        }

        private void addAvailableValuesProperty(string key, List<string> values)
        {
            onConsole?.Invoke(Name + @":Add Available Values Property " + key);
            if (!registerType(key))
            {
                return;
            }
            owner.Types[key] = new SOLNOTECProperty<IEnumerable<DriverEntityAvailableValue>>(owner, key, null, null, null, null, false, true, false, null, null, null, null, null);
            // The values list is published at once, as with the range types.
            onPublishValues(key, values);
        }

        private void addAction(string key, Action<SOLNOTECAction> configure = null, Func<IDictionary<string, DriverEntityValue>, object> execute = null, bool alwaysEnabled = false)
        {
            onConsole?.Invoke(Name + @":Add Action " + key);
            if (!registerProperty(key))
            {
                return;
            }
            var action = new SOLNOTECAction(owner, key, null);
            // Gets the stored delegate directly rather than through the gated onConsole getter, so
            // the action receives it whatever the owner's testing flag.
            action.onConsole = dsa;
            action.onException = onException;
            // configure runs before Create, so any parameters it declares are part of the created
            // action.
            if (configure != null)
            {
                configure.Invoke(action);
            }
            action.onExecute = (actionName, parameters) =>
            {
                // The license and availability check runs on every execution, not once at
                // registration, so an action added while unlicensed starts working once the
                // license arrives. A blocked call returns null.
                if (!alwaysEnabled && !isLicensedAndAvailable())
                {
                    return null;
                }
                return execute(parameters);
            };
            // The action is stored in owner.Actions only after it has been created, and from then
            // on registerProperty refuses its key.
            action.Create(false, false);
            owner.Actions[key] = action;
        }

        private bool isLicensedAndAvailable()
        {
            // Both conditions are needed: a licensed owner with an unavailable device is treated
            // the same as an unlicensed one.
            return owner.isLicensed && device.isAvailable;
        }

        private static T getParameter<T>(IDictionary<string, DriverEntityValue> parameters, string key)
        {
            // Parameter lookup and conversion are left entirely to SOLNOTECAction.
            return SOLNOTECAction.getParameter<T>(parameters, key);
        }

        private static DriverEntityValueRange createRange(double? minimum, double? maximum)
        {
            // Builds a range from the minimum and maximum with the third argument left null.
            // createRange(0d, 1d) is the 0 to 1 range used for level properties.
            return new DriverEntityValueRange(minimum, maximum, default(double?));
        }

        private void addCapabilities(SOLNOTECCapabilities capabilities)
        {
            onConsole?.Invoke(Name + @":Drop Driver Entities");
            // Each capability that is not null goes to its add handler in a fixed order. Because
            // keys go to whoever claims them first, reordering these lines can change which
            // capability owns a shared property, action or type key.
            if (capabilities.batteryInformation != null) { linkCapability(capabilities.batteryInformation); }
            if (capabilities.cameraBrightness != null) { AddCapabilities(capabilities.cameraBrightness); }
            if (capabilities.cameraExposure != null) { CreateEntities(capabilities.cameraExposure); }
            if (capabilities.cameraPrivacy != null) { CreateEntities(capabilities.cameraPrivacy); }
            if (capabilities.cameraTrackingFraming != null) { CreateEntities(capabilities.cameraTrackingFraming); }
            if (capabilities.controlPanel != null) { linkCapability(capabilities.controlPanel); }
            if (capabilities.customCommand != null) { linkCapability(capabilities.customCommand); }
            if (capabilities.deviceAutoPowerOff != null) { linkCapability(capabilities.deviceAutoPowerOff); }
            if (capabilities.deviceComponentLabel != null) { linkCapability(capabilities.deviceComponentLabel); }
            if (capabilities.deviceConfiguration != null) { linkCapability(capabilities.deviceConfiguration); }
            if (capabilities.deviceIdentification != null) { linkCapability(capabilities.deviceIdentification); }
            if (capabilities.deviceInformation != null) { linkCapability(capabilities.deviceInformation); }
            if (capabilities.deviceName != null) { linkCapability(capabilities.deviceName); }
            if (capabilities.devicePower != null) { linkCapability(capabilities.devicePower); }
            if (capabilities.devicePowerSaving != null) { linkCapability(capabilities.devicePowerSaving); }
            if (capabilities.errorIndicator != null) { linkCapability(capabilities.errorIndicator); }
            if (capabilities.imageConfiguration != null) { LoadEntityModelForImageCapabilities(capabilities.imageConfiguration); }
            if (capabilities.imageFocus != null) { InitCapability(capabilities.imageFocus); }
            if (capabilities.imageZoom != null) { InitCapability(capabilities.imageZoom); }
            if (capabilities.indicatorLight != null) { AddCapabilities(capabilities.indicatorLight); }
            if (capabilities.lightDimmerConfiguration != null) { SetConfiguration(capabilities.lightDimmerConfiguration); }
            if (capabilities.mediaContentContext != null) { InitCapability(capabilities.mediaContentContext); }
            if (capabilities.mediaDevice != null) { InitCapability(capabilities.mediaDevice); }
            if (capabilities.mediaSignal != null) { InitCapability(capabilities.mediaSignal); }
            if (capabilities.mediaStream != null) { InitCapability(capabilities.mediaStream); }
            if (capabilities.menuButton != null) { SetConfiguration(capabilities.menuButton); }
            if (capabilities.networkAdapterInformation != null) { SetConfiguration(capabilities.networkAdapterInformation); }
            if (capabilities.networkPort != null) { SetConfiguration(capabilities.networkPort); }
            if (capabilities.networkPortContainer != null) { SetConfiguration(capabilities.networkPortContainer); }
            if (capabilities.numericKeypad != null) { SetConfiguration(capabilities.numericKeypad); }
            if (capabilities.occupancySensorConfiguration != null) { SetConfiguration(capabilities.occupancySensorConfiguration); }
            if (capabilities.pingDeviceMonitoring != null) { SubscribeToPingDeviceMonitoring(capabilities.pingDeviceMonitoring); }
            if (capabilities.platformEthernetController != null) { SubscribeToPlatformEthernetController(capabilities.platformEthernetController); }
            if (capabilities.platformPairing != null) { SubscribeToPlatformPairing(capabilities.platformPairing); }
            if (capabilities.platformWirelessController != null) { SubscribeToPlatformWirelessController(capabilities.platformWirelessController); }
            if (capabilities.pool != null) { SubscribeToPool(capabilities.pool); }
            // Pool controller and pool part get these handlers here, and Link calls a second pair
            // of handlers after this method returns.
            if (capabilities.poolController != null) { AddPoolController(capabilities.poolController); }
            if (capabilities.poolPart != null) { AddPoolPart(capabilities.poolPart); }
            if (capabilities.powerBank != null) { SubscribeToPowerBank(capabilities.powerBank); }
            if (capabilities.powerBankContainer != null) { SubscribeToPowerBankContainer(capabilities.powerBankContainer); }
            if (capabilities.powerFaults != null) { SubscribeToPowerFaults(capabilities.powerFaults); }
            if (capabilities.powerOverEthernetPort != null) { SubscribeToPowerOverEthernetPort(capabilities.powerOverEthernetPort); }
            if (capabilities.rebootController != null) { AddCapabilities(capabilities.rebootController); }
            if (capabilities.reporting != null) { AddCapabilities(capabilities.reporting); }
            if (capabilities.sceneController != null) { AddCapabilities(capabilities.sceneController); }
            if (capabilities.schedulingService != null) { AddSchedulingService(capabilities.schedulingService); }
            if (capabilities.securitySystem != null) { AddSecuritySystem(capabilities.securitySystem); }
            if (capabilities.securitySystemArea != null) { AddSecuritySystemArea(capabilities.securitySystemArea); }
            if (capabilities.securitySystemAreaContainer != null) { buildSOLNOTECSecuritySystemArea(capabilities.securitySystemAreaContainer); }
            if (capabilities.securitySystemZone != null) { buildSOLNOTECSecuritySystemZone(capabilities.securitySystemZone); }
            if (capabilities.shadeAdvancedMotorControls != null) { buildSOLNOTECShadeAdvancedMotorControls(capabilities.shadeAdvancedMotorControls); }
            if (capabilities.shadeErrorStatus != null) { buildSOLNOTECShadeErrorStatus(capabilities.shadeErrorStatus); }
            if (capabilities.shadeLimitAutomaticAdjustment != null) { buildSOLNOTECShadeLimitAutomaticAdjustment(capabilities.shadeLimitAutomaticAdjustment); }
            if (capabilities.shadeLimitJog != null) { buildSOLNOTECShadeLimitJog(capabilities.shadeLimitJog); }
            if (capabilities.shadeLimitSettings != null) { buildSOLNOTECShadeLimitSettings(capabilities.shadeLimitSettings); }
            if (capabilities.shadeTiltLimitJog != null) { buildSOLNOTECShadeTiltLimitJog(capabilities.shadeTiltLimitJog); }
            if (capabilities.shadeTiltLimitSettings != null) { buildSOLNOTECShadeTiltLimitSettings(capabilities.shadeTiltLimitSettings); }
            // Routes to the shade tilt handler in this file, which registers only the entities the
            // capability's flags allow.
            if (capabilities.shadeTiltPosition != null) { addShadeTiltPositionEntities(capabilities.shadeTiltPosition); }
            if (capabilities.signalStrength != null) { AddCapabilities(capabilities.signalStrength); }
            if (capabilities.softwareUpdate != null) { AddCapabilities(capabilities.softwareUpdate); }
            if (capabilities.systemDiagnostics != null) { AddCapabilities(capabilities.systemDiagnostics); }
            // This is the last capability added, so it can claim only keys that no earlier
            // capability has taken.
            if (capabilities.webConfigurable != null) { AddCapabilities(capabilities.webConfigurable); }
        }

        private void updateCapabilities(SOLNOTECCapabilities capabilities)
        {
            onConsole?.Invoke(Name + @":Drop Driver Entities");
            // Mirrors addCapabilities line for line, with each capability's update handler in the
            // same order.
            if (capabilities.batteryInformation != null) { navigateCapability(capabilities.batteryInformation); }
            if (capabilities.cameraBrightness != null) { UpdateCapabilities(capabilities.cameraBrightness); }
            if (capabilities.cameraExposure != null) { UpdateEntities(capabilities.cameraExposure); }
            if (capabilities.cameraPrivacy != null) { UpdateEntities(capabilities.cameraPrivacy); }
            if (capabilities.cameraTrackingFraming != null) { UpdateEntities(capabilities.cameraTrackingFraming); }
            if (capabilities.controlPanel != null) { navigateCapability(capabilities.controlPanel); }
            if (capabilities.customCommand != null) { navigateCapability(capabilities.customCommand); }
            if (capabilities.deviceAutoPowerOff != null) { navigateCapability(capabilities.deviceAutoPowerOff); }
            if (capabilities.deviceComponentLabel != null) { navigateCapability(capabilities.deviceComponentLabel); }
            if (capabilities.deviceConfiguration != null) { navigateCapability(capabilities.deviceConfiguration); }
            if (capabilities.deviceIdentification != null) { navigateCapability(capabilities.deviceIdentification); }
            if (capabilities.deviceInformation != null) { navigateCapability(capabilities.deviceInformation); }
            if (capabilities.deviceName != null) { navigateCapability(capabilities.deviceName); }
            if (capabilities.devicePower != null) { navigateCapability(capabilities.devicePower); }
            if (capabilities.devicePowerSaving != null) { navigateCapability(capabilities.devicePowerSaving); }
            if (capabilities.errorIndicator != null) { navigateCapability(capabilities.errorIndicator); }
            if (capabilities.imageConfiguration != null) { LoadDriverEntityModelForImageCapabilities(capabilities.imageConfiguration); }
            if (capabilities.imageFocus != null) { PollCapability(capabilities.imageFocus); }
            if (capabilities.imageZoom != null) { PollCapability(capabilities.imageZoom); }
            if (capabilities.indicatorLight != null) { UpdateCapabilities(capabilities.indicatorLight); }
            if (capabilities.lightDimmerConfiguration != null) { GetConfiguration(capabilities.lightDimmerConfiguration); }
            if (capabilities.mediaContentContext != null) { PollCapability(capabilities.mediaContentContext); }
            if (capabilities.mediaDevice != null) { PollCapability(capabilities.mediaDevice); }
            if (capabilities.mediaSignal != null) { PollCapability(capabilities.mediaSignal); }
            if (capabilities.mediaStream != null) { PollCapability(capabilities.mediaStream); }
            if (capabilities.menuButton != null) { GetConfiguration(capabilities.menuButton); }
            if (capabilities.networkAdapterInformation != null) { GetConfiguration(capabilities.networkAdapterInformation); }
            if (capabilities.networkPort != null) { GetConfiguration(capabilities.networkPort); }
            if (capabilities.networkPortContainer != null) { GetConfiguration(capabilities.networkPortContainer); }
            if (capabilities.numericKeypad != null) { GetConfiguration(capabilities.numericKeypad); }
            if (capabilities.occupancySensorConfiguration != null) { GetConfiguration(capabilities.occupancySensorConfiguration); }
            if (capabilities.pingDeviceMonitoring != null) { SubscribeToPingDeviceMonitoringStates(capabilities.pingDeviceMonitoring); }
            if (capabilities.platformEthernetController != null) { SubscribeToPlatformEthernetControllerStates(capabilities.platformEthernetController); }
            if (capabilities.platformPairing != null) { SubscribeToPlatformPairingStates(capabilities.platformPairing); }
            if (capabilities.platformWirelessController != null) { SubscribeToPlatformWirelessControllerStates(capabilities.platformWirelessController); }
            if (capabilities.pool != null) { UpdatePool(capabilities.pool); }
            // Pool controller and pool part are updated here, and Update then calls their second
            // handlers after this method returns.
            if (capabilities.poolController != null) { UpdatePoolController(capabilities.poolController); }
            if (capabilities.poolPart != null) { UpdatePoolPart(capabilities.poolPart); }
            if (capabilities.powerBank != null) { SubscribeToPowerBankStates(capabilities.powerBank); }
            if (capabilities.powerBankContainer != null) { SubscribeToPowerBankContainerStates(capabilities.powerBankContainer); }
            if (capabilities.powerFaults != null) { SubscribeToPowerFaultsStates(capabilities.powerFaults); }
            if (capabilities.powerOverEthernetPort != null) { SubscribeToPowerOverEthernetPortStates(capabilities.powerOverEthernetPort); }
            if (capabilities.rebootController != null) { UpdateCapabilities(capabilities.rebootController); }
            if (capabilities.reporting != null) { UpdateCapabilities(capabilities.reporting); }
            if (capabilities.sceneController != null) { UpdateCapabilities(capabilities.sceneController); }
            if (capabilities.schedulingService != null) { UpdateSchedulingService(capabilities.schedulingService); }
            if (capabilities.securitySystem != null) { UpdateSecuritySystem(capabilities.securitySystem); }
            if (capabilities.securitySystemArea != null) { UpdateSecuritySystemArea(capabilities.securitySystemArea); }
            if (capabilities.securitySystemAreaContainer != null) { ApplySOLNOTECSecuritySystemArea(capabilities.securitySystemAreaContainer); }
            if (capabilities.securitySystemZone != null) { ApplySOLNOTECSecuritySystemZone(capabilities.securitySystemZone); }
            if (capabilities.shadeAdvancedMotorControls != null) { ApplySOLNOTECShadeAdvancedMotorControls(capabilities.shadeAdvancedMotorControls); }
            if (capabilities.shadeErrorStatus != null) { ApplySOLNOTECShadeErrorStatus(capabilities.shadeErrorStatus); }
            if (capabilities.shadeLimitAutomaticAdjustment != null) { ApplySOLNOTECShadeLimitAutomaticAdjustment(capabilities.shadeLimitAutomaticAdjustment); }
            if (capabilities.shadeLimitJog != null) { ApplySOLNOTECShadeLimitJog(capabilities.shadeLimitJog); }
            if (capabilities.shadeLimitSettings != null) { ApplySOLNOTECShadeLimitSettings(capabilities.shadeLimitSettings); }
            if (capabilities.shadeTiltLimitJog != null) { ApplySOLNOTECShadeTiltLimitJog(capabilities.shadeTiltLimitJog); }
            if (capabilities.shadeTiltLimitSettings != null) { ApplySOLNOTECShadeTiltLimitSettings(capabilities.shadeTiltLimitSettings); }
            // Publishes only the shade tilt entities whose flags were set when they were added.
            if (capabilities.shadeTiltPosition != null) { updateShadeTiltPositionEntities(capabilities.shadeTiltPosition); }
            if (capabilities.signalStrength != null) { UpdateCapabilities(capabilities.signalStrength); }
            if (capabilities.softwareUpdate != null) { UpdateCapabilities(capabilities.softwareUpdate); }
            if (capabilities.systemDiagnostics != null) { UpdateCapabilities(capabilities.systemDiagnostics); }
            if (capabilities.webConfigurable != null) { UpdateCapabilities(capabilities.webConfigurable); }
        }
    }
}

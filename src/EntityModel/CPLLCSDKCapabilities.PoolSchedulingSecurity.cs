/*
 * Turns pool, pool controller, pool part, scheduling service, security system and security area
 * capability data into entity properties, actions and device children. Each Add method declares a
 * property or action for each capability flag that is set, and the matching Update method
 * publishes the current value under the same decoded key, so the Add call for a key has to run
 * before values are published to it. Pool part values are declared at run time:
 * RegisterPoolPartValue keeps one drz entry per value name, together with a signature of its
 * shape, and rebuilds the properties and set command when that shape changes. UpdatePoolPartValues
 * publishes the values and raises the entity's definition-changed event when a registration
 * changed. Controller device lists are matched against a snapshot of _children taken under
 * _childrenLock.
 */
using SOLNOTEC.BaseClass;
using SOLNOTEC.BaseClass.EntityModel;
using static SOLNOTEC.SDK.Definitions;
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
        /// Publishes only the pool fields whose has flag is set; a field with a cleared flag keeps
        /// its last published value rather than being reset.
        /// </summary>
        private void UpdatePool(SOLNOTECPool pool)
        {
            this.onConsole?.Invoke(StringDecoder.Decode(-262385325) + this.Name + StringDecoder.Decode(-262304802));

            if (pool.hasIsEnabled)
            {
                this.onPublishValue<bool>(StringDecoder.Decode(-262304924), pool.isEnabled);
            }

            if (pool.hasParts)
            {
                this.onUpdateDeviceChildren(StringDecoder.Decode(-262305013), pool.parts);
            }

            if (pool.hasSections)
            {
                this.onPublishValue<Dictionary<string, SOLNOTECPoolSection>>(StringDecoder.Decode(-262304966), pool.sections);
            }

            if (pool.hasType)
            {
                this.onPublishValue<SOLNOTECPoolType>(StringDecoder.Decode(-262304978), pool.type);
            }
        }

        /// <summary>
        /// Root Pool Controller Object capability
        /// </summary>
        private void AddPoolController(SOLNOTECPoolController controller)
        {
            this.onConsole?.Invoke(StringDecoder.Decode(-262385325) + this.Name + StringDecoder.Decode(-262304829));

            if (controller.hasIsPoolController)
            {
                this.addProperty<bool>(StringDecoder.Decode(-262304797));
            }

            // Child parts are published here as new device children, while UpdatePoolController
            // sends later lists for the same key through onUpdateDeviceChildren.
            if (controller.hasParts)
            {
                this.onPublishDeviceChildren(StringDecoder.Decode(-262304839), controller.parts);
            }
        }

        /// <summary>
        /// Publishes the controller flag and refreshes its child parts under the same keys that
        /// AddPoolController declared.
        /// </summary>
        private void UpdatePoolController(SOLNOTECPoolController controller)
        {
            this.onConsole?.Invoke(StringDecoder.Decode(-262385325) + this.Name + StringDecoder.Decode(-262304862));

            if (controller.hasIsPoolController)
            {
                this.onPublishValue<bool>(StringDecoder.Decode(-262304797), controller.isPoolController);
            }

            if (controller.hasParts)
            {
                this.onUpdateDeviceChildren(StringDecoder.Decode(-262304839), controller.parts);
            }
        }

        /// <summary>
        /// Declares one property for each part field whose flag is set; UpdatePoolPart publishes to
        /// the same three keys, so a key added here and a key published there must stay in step.
        /// </summary>
        private void AddPoolPart(SOLNOTECPoolPart part)
        {
            this.onConsole?.Invoke(StringDecoder.Decode(-262385325) + this.Name + StringDecoder.Decode(-262305215));

            if (part.hasProperties)
            {
                this.addProperty<List<SOLNOTECPoolPartProperty>>(StringDecoder.Decode(-262305173));
            }

            if (part.hasSectionId)
            {
                this.addProperty<string>(StringDecoder.Decode(-262305259));
            }

            if (part.hasType)
            {
                this.addProperty<SOLNOTECPoolPartPartType>(StringDecoder.Decode(-262305220));
            }
        }

        private void UpdatePoolPart(SOLNOTECPoolPart part)
        {
            this.onConsole?.Invoke(StringDecoder.Decode(-262385325) + this.Name + StringDecoder.Decode(-262305248));

            if (part.hasProperties)
            {
                this.onPublishValue<List<SOLNOTECPoolPartProperty>>(StringDecoder.Decode(-262305173), part.properties);
            }

            if (part.hasSectionId)
            {
                this.onPublishValue<string>(StringDecoder.Decode(-262305259), part.sectionId);
            }

            if (part.hasType)
            {
                this.onPublishValue<SOLNOTECPoolPartPartType>(StringDecoder.Decode(-262305220), part.type);
            }
        }

        /// <summary>
        /// Logs how many pools the controller reports (0 when the list is null), declares the
        /// managed-devices dictionary property and makes sure a device-list entry exists in dsf.
        /// </summary>
        private void AddPoolControllerDevices(SOLNOTECPoolController controller)
        {
            this.onConsole?.Invoke(string.Format(StringDecoder.Decode(-262305079), StringDecoder.Decode(-262383995), this.Name, (object)(controller.pools?.Count ?? 0)));

            this.addProperty<Dictionary<string, PlatformManagedDevice>>(StringDecoder.Decode(-262305045));

            lock (this._childrenLock)
            {
                // The list is created only when the key is missing, so calling this again keeps
                // any list already stored under that key.
                if (!this.dsf.ContainsKey(StringDecoder.Decode(-262305143)))
                {
                    this.dsf[StringDecoder.Decode(-262305143)] = new List<string>();
                }
            }
        }

        private void UpdatePoolControllerDevices(SOLNOTECPoolController controller)
        {
            // Does nothing until AddPoolControllerDevices has declared the property, which makes
            // that method a precondition for this one.
            if (!this.hasProperty(StringDecoder.Decode(-262305045))) { return; }

            // A null pools list is treated as empty and null entries are dropped, so the loop
            // below never dereferences a null device.
            var pools
             = (controller.pools ?? new List<SOLNOTECBaseDevice>())
             .Where(d => d != null)
             .ToList();

            // onUpdatingDeviceChildren runs only when both calls return true; because of &&
            // short-circuiting, onPublishProperties is not called when onDeviceListCount returns
            // false.
            if (this.onDeviceListCount(StringDecoder.Decode(-262305143)) && this.onPublishProperties(StringDecoder.Decode(-262305143), (object)pools))
            {
                this.onUpdatingDeviceChildren(StringDecoder.Decode(-262305143), pools);
            }

            List<CPLLCSDKDeviceChild> children;

            // Copies the children under the lock so the matching loop can run without holding
            // _childrenLock.
            lock (this._childrenLock)
            {
                children = this._children.Values.ToList();
            }

            var devices
             = new Dictionary<string, PlatformManagedDevice>();

            foreach (var device in pools)
            {
                // A pool is linked to a child whose Id equals the pool's serial number; pools
                // without such a child are left out of the published dictionary.
                var child
                 = children.FirstOrDefault(c
                 => c.Id == device.SerialNumber);

                if (child == null)
                {
                    continue;
                }

                // A pool whose pool capability has type Spa goes to the spa tab; one with no pool
                // capability, or any other type, goes to the pool tab.
                var category
                 = (device.Capabilities?.pool != null
                 && device.Capabilities.pool.type == SOLNOTECPoolType.Spa)
                 ? DeviceUxCategory.SpaTab
                 : DeviceUxCategory.PoolTab;

                // Entries are keyed by the child's ControllerId, so if two pools map to children
                // with the same ControllerId, the later pool in the list replaces the earlier one.
                devices[child.ControllerId] = new PlatformManagedDevice(
                 category,
                 device.Name,
                 device.Manufacturer,
                 device.Model,
                 device.SerialNumber
                );
            }

            // A new dictionary is built on each call, so a pool that has left the list or lost its
            // child is missing from the next published value.
            this.onPublishValue(StringDecoder.Decode(-262305045), devices);
        }

        /// <summary>
        /// Registers each non-null value of the part; for a name seen for the first time,
        /// RegisterPoolPartValue declares its property and, if it can be set, its command straight
        /// away.
        /// </summary>
        private void AddPoolPartValues(SOLNOTECPoolPart part)
        {
            this.onConsole?.Invoke(string.Format(StringDecoder.Decode(-262305093), StringDecoder.Decode(-262383995), this.Name, (object)(part.values?.Count ?? 0)));

            foreach (var value in GetPoolPartValues(part))
            {
                this.RegisterPoolPartValue(value);
            }
        }

        /// <summary>
        /// Returns a new list without nulls; a null values list gives an empty list, so callers can
        /// iterate without checks.
        /// </summary>
        private List<SOLNOTECPoolPartValue> GetPoolPartValues(SOLNOTECPoolPart part)
        {
            var values = (part.values ?? new List<SOLNOTECPoolPartValue>()).ToList();

            var result = values
             .Where(d => d != null)
             .ToList();

            return result;
        }

        /// <summary>
        /// Returns the value's own available list when it is not null, otherwise a new empty list,
        /// so Count can always be read.
        /// </summary>
        private static List<string> GetAvailableValues(SOLNOTECPoolPartValue value)
        {
            var l = value.available;
            return l != null
             ? l
             : new List<string>();
        }

        /// <summary>
        /// Builds a string describing the shape of a value: its set command when it can be set, the
        /// units and range for numbers, and whether a text value offers choices. Current readings
        /// are not included, so two updates with different readings but the same shape give the
        /// same signature.
        /// </summary>
        private static string GetValueSignature(SOLNOTECPoolPartValue value)
        {
            var range
             = value.Kind == SOLNOTECPoolValueKind.Number
             && value.range != null
             ? string.Format(StringDecoder.Decode(-262364978), value.range.min, value.range.max)
             : string.Empty;

            // Choices count only for Text values; a value of another kind that is not OnOff or
            // Number is still declared with a list when it has choices, but this flag stays false
            // for it.
            var hasChoices
             = value.Kind == SOLNOTECPoolValueKind.Text
             && GetAvailableValues(value).Count > 0;

            return string.Format(
             StringDecoder.Decode(-262400045),
             value.canSet ? value.Property.SetCommand : string.Empty,
             value.Kind == SOLNOTECPoolValueKind.Number ? NullIfEmpty(value.units) : null,
             range,
             hasChoices
            );
        }

        /// <summary>
        /// Returns true only when properties were declared or rebuilt. A name with no drz entry is
        /// registered at once. For an existing name, a new signature must be seen on two calls in a
        /// row before anything is rebuilt: with ebl "A", a first call with "B" stores "B" in ebm
        /// and returns false, and a second call with "B" falls through and rebuilds.
        /// </summary>
        private bool RegisterPoolPartValue(SOLNOTECPoolPartValue value)
        {
            var name = value.Property.Name;
            var signature = GetValueSignature(value);
            // Stays null for a name not yet in drz, which the log and the removal step below rely
            // on.
            fu existing;

            var setCommand
             = value.canSet
             ? value.Property.SetCommand
             : string.Empty;

            lock (drz)
            {
                if (drz.TryGetValue(name, out existing))
                {
                    // When the kind differs from the registered one, the stored value is cleared
                    // and nothing is rebuilt, so the old properties and command stay as they were.
                    if (existing.ebk != value.Kind)
                    {
                        existing.ebo = null;
                        return false;
                    }

                    // The stored value is refreshed before the signature checks, so the entry
                    // holds the latest value even while a rebuild is still pending.
                    existing.ebo = value;

                    // A signature that matches the registered one again drops any pending
                    // signature, so a shape must repeat on two calls in a row to count.
                    if (existing.ebl == signature)
                    {
                        existing.ebm = null;
                        return false;
                    }

                    // The first sighting of a new signature is only remembered in ebm; a matching
                    // second sighting skips this branch and leads to the rebuild below.
                    if (existing.ebm != signature)
                    {
                        existing.ebm = signature;
                        return false;
                    }
                }
            }

            // Reached only for a first registration or a confirmed shape change; the last argument
            // is null in the first case.
            this.onConsole?.Invoke(string.Format(
                StringDecoder.Decode(-262302384),
                StringDecoder.Decode(-262383995),
                this.Name,
                name,
                value.Kind,
                signature,
                existing?.ebl
            ));

            // Before a rebuild, removes the value property, its available-values list property and
            // the set command stored for the old shape, so none of them are left behind when the
            // new ones are added.
            if (existing != null)
            {
                this.removeProperty(name);
                this.removeProperty(name + StringDecoder.Decode(-262302437));
                this.removeProperty(existing.ebn);
            }

            // Replaces the whole entry, which also clears any pending signature, and records the
            // new kind, signature, set command and value.
            lock (drz)
            {
                drz[name] = new fu
                {
                    ebk = value.Kind,
                    ebl = signature,
                    ebn = setCommand,
                    ebo = value
                };
            }

            switch (value.Kind)
            {
                case SOLNOTECPoolValueKind.OnOff:
                    this.addProperty<bool>(name);
                    break;

                case SOLNOTECPoolValueKind.Number:
                    // A number without a range gets a property with no range; otherwise min and
                    // max are passed to createRange as nullable doubles.
                    DriverEntityValueRange valueRange
                     = value.range == null
                     ? null
                     : createRange(
                      (double?)value.range.min,
                      (double?)value.range.max
                     );

                    this.addProperty<double>(
                     name,
                     null,
                     null,
                     null,
                     NullIfEmpty(value.units),
                     null,
                     valueRange
                    );
                    break;

                // Any kind other than OnOff and Number becomes a string property; its
                // available-values list is declared first, and only when there is at least one
                // choice, so listName is null otherwise.
                default:
                    var listName
                     = GetAvailableValues(value).Count > 0
                     ? name + StringDecoder.Decode(-262302437)
                     : null;

                    if (listName != null)
                    {
                        this.addAvailableValuesProperty(
                         listName,
                         GetAvailableValues(value)
                        );
                    }

                    this.addProperty<string>(
                     name,
                     null,
                     null,
                     listName
                    );
                    break;
            }

            // A set command is registered only for values that can be set; its name is the one
            // stored in ebn, which the next rebuild removes.
            if (value.canSet)
            {
                AddPoolPartValueCommand(value);
            }

            return true;
        }

        /// <summary>
        /// Returns the registered value for a name only if the entry exists, the stored value
        /// matches the requested kind and can be set; it returns null after a kind mismatch or
        /// after UpdatePoolPartValues found the name missing and cleared the value.
        /// </summary>
        private SOLNOTECPoolPartValue GetSettablePoolPartValue(string name, SOLNOTECPoolValueKind kind)
        {
            lock (drz)
            {
                fu entry;
                if (!drz.TryGetValue(name, out entry)
                 || entry.ebk != kind)
                {
                    return null;
                }

                return entry.ebo != null
                 && entry.ebo.Kind == kind
                 && entry.ebo.canSet
                 ? entry.ebo
                 : null;
            }
        }

        /// <summary>
        /// Registers the set command for one value, choosing the send handler and result reader by
        /// kind; each lambda captures this value together with the names resolved here.
        /// </summary>
        private void AddPoolPartValueCommand(SOLNOTECPoolPartValue value)
        {
            this.onConsole?.Invoke(StringDecoder.Decode(-262385325) + this.Name + StringDecoder.Decode(-262302442) + value.Property.SetCommand);

            var parameterName = StringDecoder.Decode(-262369279);
            var propertyName = value.Property.Name;

            switch (value.Kind)
            {
                case SOLNOTECPoolValueKind.OnOff:
                    this.addAction(
                     value.Property.SetCommand,
                     action => this.SendOnOffCommand(action, value, parameterName, propertyName),
                     values => this.ReadOnOffResult(values, value, parameterName, propertyName),
                     false
                    );
                    break;

                case SOLNOTECPoolValueKind.Number:
                    // The range is computed once when the command is registered and captured by
                    // the send lambda, so a later change to the range only takes effect after
                    // RegisterPoolPartValue rebuilds the command.
                    DriverEntityValueRange range
                     = value.range == null
                     ? null
                     : createRange(
                      (double?)value.range.min,
                      (double?)value.range.max
                     );

                    this.addAction(
                     value.Property.SetCommand,
                     action => this.SendNumberCommand(action, value, parameterName, propertyName, range),
                     values => this.ReadNumberResult(values, value, parameterName, propertyName),
                     false
                    );
                    break;

                default:
                    // This list name is built in the same way as in RegisterPoolPartValue, so the
                    // text command refers to the list property declared there; a value without
                    // choices passes null.
                    var listName
                     = GetAvailableValues(value).Count > 0
                     ? propertyName + StringDecoder.Decode(-262302437)
                     : null;

                    this.addAction(
                     value.Property.SetCommand,
                     action => this.SendTextCommand(action, value, parameterName, propertyName, listName),
                     values => this.ReadTextResult(values, value, parameterName, propertyName),
                     false
                    );
                    break;
            }
        }

        /// <summary>
        /// Registers or refreshes each value of the part, publishes its current reading, clears the
        /// stored value for names the part no longer reports, and raises the definition-changed
        /// event once if any registration changed.
        /// </summary>
        private void UpdatePoolPartValues(SOLNOTECPoolPart part)
        {
            this.onConsole?.Invoke(StringDecoder.Decode(-262385325) + this.Name + StringDecoder.Decode(-262302415));

            var definitionChanged = false;
            var seenNames = new HashSet<string>();
            foreach (var value in GetPoolPartValues(part))
            {
                var name = value.Property.Name;
                // Names are collected before registration, so any name reported in this update is
                // kept out of the clearing step below.
                seenNames.Add(name);

                if (RegisterPoolPartValue(value))
                {
                    definitionChanged = true;
                }

                fu entry;
                SOLNOTECPoolValueKind kind;

                lock (drz)
                {
                    if (!drz.TryGetValue(name, out entry))
                    {
                        continue;
                    }

                    kind = entry.ebk;
                }

                // A value whose kind no longer matches its registered kind is not published,
                // because its property was declared with the other type.
                if (kind != value.Kind)
                {
                    continue;
                }

                switch (value.Kind)
                {
                    case SOLNOTECPoolValueKind.OnOff:
                        this.onPublishValue(name, value.isOn);
                        break;

                    case SOLNOTECPoolValueKind.Number:
                        this.onPublishValue(name, value.number);
                        break;

                    // Text and other kinds publish an empty string for a null text, and they also
                    // refresh the choices list, which is empty when the value has no choices.
                    default:
                        this.onPublishValue(name, value.text ?? string.Empty);
                        this.onPublishValues(name + StringDecoder.Decode(-262302437), GetAvailableValues(value));
                        break;
                }
            }

            // Names missing from this update keep their entries and properties but lose their
            // stored value, so GetSettablePoolPartValue returns null for them.
            lock (drz)
            {
                var unseen
                 = drz
                 .Where(d => !seenNames.Contains(d.Key))
                 .ToList();

                foreach (var d in unseen)
                {
                    d.Value.ebo = null;
                }
            }

            // The event is raised once per update, after all values have been handled, even when
            // several values were rebuilt.
            if (definitionChanged)
            {
                this.owner.Entity.RaiseDefinitionChangedEvent();
            }
        }

        /// <summary>
        /// Turns an empty units string into null, so a number with empty units is declared and
        /// signed the same way as one with no units.
        /// </summary>
        private static string NullIfEmpty(string text)
        {
            return string.IsNullOrEmpty(text)
             ? null
             : text;
        }

        /// <summary>
        /// Declares the meetings property and one action for each meeting operation whose flag is
        /// set; each action's lambda captures the service object passed here.
        /// </summary>
        private void AddSchedulingService(SOLNOTECSchedulingService schedulingService)
        {
            this.onConsole?.Invoke(StringDecoder.Decode(-262385325) + this.Name + StringDecoder.Decode(-262302248));

            if (schedulingService.hasMeetings)
            {
                this.addProperty<List<SOLNOTECSchedulingServiceMeeting>>(StringDecoder.Decode(-262302211));
            }

            if (schedulingService.hasCheckIntoMeeting)
            {
                this.addAction(
                 StringDecoder.Decode(-262302308),
                 SOLNOTECAction.Register,
                 values => this.CheckIntoMeeting(schedulingService, values),
                 false
                );
            }

            if (schedulingService.hasEndMeeting)
            {
                this.addAction(
                 StringDecoder.Decode(-262302281),
                 SOLNOTECAction.Register,
                 values => this.EndMeeting(schedulingService, values),
                 false
                );
            }

            if (schedulingService.hasExtendMeeting)
            {
                this.addAction(
                 StringDecoder.Decode(-262302648),
                 SOLNOTECAction.Register,
                 values => this.ExtendMeeting(schedulingService, values),
                 false
                );
            }

            if (schedulingService.hasReserveNow)
            {
                this.addAction(
                 StringDecoder.Decode(-262302610),
                 SOLNOTECAction.Register,
                 values => this.ReserveNow(schedulingService, values),
                 false
                );
            }
        }

        /// <summary>
        /// Only the meeting list is published; the actions declared in AddSchedulingService carry
        /// no published state.
        /// </summary>
        private void UpdateSchedulingService(SOLNOTECSchedulingService schedulingService)
        {
            this.onConsole?.Invoke(StringDecoder.Decode(-262385325) + this.Name + StringDecoder.Decode(-262302717));

            if (schedulingService.hasMeetings)
            {
                this.onPublishValue<List<SOLNOTECSchedulingServiceMeeting>>(StringDecoder.Decode(-262302211), schedulingService.meetings);
            }
        }

        /// <summary>
        /// Declares one property or action for each security feature whose flag is set;
        /// UpdateSecuritySystem publishes under the same keys.
        /// </summary>
        private void AddSecuritySystem(SOLNOTECSecuritySystem securitySystem)
        {
            this.onConsole?.Invoke(StringDecoder.Decode(-262385325) + this.Name + StringDecoder.Decode(-262302685));

            // The custom arming operations are declared as an available-values list under the same
            // flag that also gates the custom arming action further down.
            if (securitySystem.hasSetCustomArmingMode)
            {
                this.addAvailableValuesProperty(StringDecoder.Decode(-262383675), securitySystem.customArmingOperations);
            }

            if (securitySystem.hasArmingMode)
            {
                this.addProperty<SOLNOTECSecuritySystemArmingMode>(StringDecoder.Decode(-262302525));
            }

            if (securitySystem.hasCustomArmingMode)
            {
                this.addProperty<string>(StringDecoder.Decode(-262302493));
            }

            if (securitySystem.hasEmulatedFunctionButtons)
            {
                this.addProperty<Dictionary<string, SOLNOTECSecuritySystemFunctionButton>>(StringDecoder.Decode(-262302535));
            }

            if (securitySystem.hasEmulatedIndicatorLights)
            {
                this.addProperty<Dictionary<string, SOLNOTECSecuritySystemIndicatorLight>>(StringDecoder.Decode(-262301868));
            }

            if (securitySystem.hasIsAlarmActive)
            {
                this.addProperty<bool>(StringDecoder.Decode(-262301853));
            }

            if (securitySystem.hasIsBurglarAlarmActive)
            {
                this.addProperty<bool>(StringDecoder.Decode(-262301948));
            }

            if (securitySystem.hasIsEntryDelayActive)
            {
                this.addProperty<bool>(StringDecoder.Decode(-262301730));
            }

            if (securitySystem.hasIsExitDelayActive)
            {
                this.addProperty<bool>(StringDecoder.Decode(-262301706));
            }

            if (securitySystem.hasIsFireAlarmActive)
            {
                this.addProperty<bool>(StringDecoder.Decode(-262301809));
            }

            if (securitySystem.hasIsMedicalAlarmActive)
            {
                this.addProperty<bool>(StringDecoder.Decode(-262301788));
            }

            if (securitySystem.hasIsPowerFailure)
            {
                this.addProperty<bool>(StringDecoder.Decode(-262302082));
            }

            if (securitySystem.hasIsReady)
            {
                this.addProperty<bool>(StringDecoder.Decode(-262302190));
            }

            if (securitySystem.hasIsTamperAlarmActive)
            {
                this.addProperty<bool>(StringDecoder.Decode(-262302159));
            }

            if (securitySystem.hasIsTelcoFailure)
            {
                this.addProperty<bool>(StringDecoder.Decode(-262302008));
            }

            if (securitySystem.hasSupportedArmingOperations)
            {
                this.addProperty<List<SOLNOTECSecuritySystemArmingOperation>>(StringDecoder.Decode(-262301972));
            }

            if (securitySystem.hasSetArmingMode)
            {
                this.addAction(
                 StringDecoder.Decode(-262302019),
                 SOLNOTECAction.Register,
                 values => this.SetArmingMode(securitySystem, values),
                 false
                );
            }

            if (securitySystem.hasSetCustomArmingMode)
            {
                this.addAction(
                 StringDecoder.Decode(-262303394),
                 SOLNOTECAction.Register,
                 values => this.SetCustomArmingMode(securitySystem, values),
                 false
                );
            }

            if (securitySystem.hasTriggerFunctionButton)
            {
                this.addAction(
                 StringDecoder.Decode(-262303383),
                 SOLNOTECAction.Register,
                 values => this.TriggerFunctionButton(securitySystem, values),
                 false
                );
            }
        }

        /// <summary>
        /// Publishes each flagged security field; the custom arming operations list is refreshed
        /// through onPublishValues, the same way the available-values lists of pool parts are
        /// refreshed.
        /// </summary>
        private void UpdateSecuritySystem(SOLNOTECSecuritySystem securitySystem)
        {
            this.onConsole?.Invoke(StringDecoder.Decode(-262385325) + this.Name + StringDecoder.Decode(-262303486));

            if (securitySystem.hasArmingMode)
            {
                this.onPublishValue<SOLNOTECSecuritySystemArmingMode>(StringDecoder.Decode(-262302525), securitySystem.armingMode);
            }

            if (securitySystem.hasCustomArmingMode)
            {
                this.onPublishValue<string>(StringDecoder.Decode(-262302493), securitySystem.customArmingMode);
            }

            if (securitySystem.hasSetCustomArmingMode)
            {
                this.onPublishValues(StringDecoder.Decode(-262383675), securitySystem.customArmingOperations);
            }

            if (securitySystem.hasEmulatedFunctionButtons)
            {
                this.onPublishValue<Dictionary<string, SOLNOTECSecuritySystemFunctionButton>>(StringDecoder.Decode(-262302535), securitySystem.emulatedFunctionButtons);
            }

            if (securitySystem.hasEmulatedIndicatorLights)
            {
                this.onPublishValue<Dictionary<string, SOLNOTECSecuritySystemIndicatorLight>>(StringDecoder.Decode(-262301868), securitySystem.emulatedIndicatorLights);
            }

            if (securitySystem.hasIsAlarmActive)
            {
                this.onPublishValue<bool>(StringDecoder.Decode(-262301853), securitySystem.isAlarmActive);
            }

            if (securitySystem.hasIsBurglarAlarmActive)
            {
                this.onPublishValue<bool>(StringDecoder.Decode(-262301948), securitySystem.isBurglarAlarmActive);
            }

            if (securitySystem.hasIsEntryDelayActive)
            {
                this.onPublishValue<bool>(StringDecoder.Decode(-262301730), securitySystem.isEntryDelayActive);
            }

            if (securitySystem.hasIsExitDelayActive)
            {
                this.onPublishValue<bool>(StringDecoder.Decode(-262301706), securitySystem.isExitDelayActive);
            }

            if (securitySystem.hasIsFireAlarmActive)
            {
                this.onPublishValue<bool>(StringDecoder.Decode(-262301809), securitySystem.isFireAlarmActive);
            }

            if (securitySystem.hasIsMedicalAlarmActive)
            {
                this.onPublishValue<bool>(StringDecoder.Decode(-262301788), securitySystem.isMedicalAlarmActive);
            }

            if (securitySystem.hasIsPowerFailure)
            {
                this.onPublishValue<bool>(StringDecoder.Decode(-262302082), securitySystem.isPowerFailure);
            }

            if (securitySystem.hasIsReady)
            {
                this.onPublishValue<bool>(StringDecoder.Decode(-262302190), securitySystem.isReady);
            }

            if (securitySystem.hasIsTamperAlarmActive)
            {
                this.onPublishValue<bool>(StringDecoder.Decode(-262302159), securitySystem.isTamperAlarmActive);
            }

            if (securitySystem.hasIsTelcoFailure)
            {
                this.onPublishValue<bool>(StringDecoder.Decode(-262302008), securitySystem.isTelcoFailure);
            }

            if (securitySystem.hasSupportedArmingOperations)
            {
                this.onPublishValue<List<SOLNOTECSecuritySystemArmingOperation>>(StringDecoder.Decode(-262301972), securitySystem.supportedArmingOperations);
            }
        }

        /// <summary>
        /// Publishes the area's zones as device children; UpdateSecuritySystemArea sends later zone
        /// lists under the same key.
        /// </summary>
        private void AddSecuritySystemArea(SOLNOTECSecuritySystemArea area)
        {
            this.onConsole?.Invoke(StringDecoder.Decode(-262385325) + this.Name + StringDecoder.Decode(-262303455));

            if (area.hasZones)
            {
                this.onPublishDeviceChildren(StringDecoder.Decode(-262303291), area.zones);
            }
        }

        private void UpdateSecuritySystemArea(SOLNOTECSecuritySystemArea area)
        {
            this.onConsole?.Invoke(StringDecoder.Decode(-262385325) + this.Name + StringDecoder.Decode(-262303262));

            if (area.hasZones)
            {
                this.onUpdateDeviceChildren(StringDecoder.Decode(-262303291), area.zones);
            }
        }
    }
}

/*
 * Turns a device's capability objects into driver properties and commands, with one pair of
 * overloads per capability type. Each linkCapability overload checks the capability's has-flags.
 * For each feature present, it registers either a typed property, with an optional unit, numeric
 * range or named list of allowed values, or a command whose argument lambda builds a payload of
 * the device key plus any parameters. The matching navigateCapability overload checks the same
 * flags and publishes current values under the same name strings, so the two overloads of a pair
 * must stay in step. Both log through onConsole when it is set.
 */
using System;
using System.Net.Http;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Crestron.SimplSharp;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Crestron.DeviceDrivers.EntityModel.Data;

using SOLNOTEC.BaseClass;
using SOLNOTEC.BaseClass.EntityModel;
using SOLNOTEC.Support;

namespace SOLNOTEC.SDK.EntityModel
{
    /// <summary>
    /// Exposes the capabilities of a device's entity model as driver properties and commands.
    /// </summary>
    /// <remarks>The <see cref="CPLLCSDKCapabilities"/> class registers and updates entity model
    /// information, including battery, power, power saving, auto power off, identification, naming,
    /// device information, error codes and the control panel lock.</remarks>
    public partial class CPLLCSDKCapabilities : IDisposable
    {
        /// <summary>
        /// The string-keyed collections here are built without a comparer, so the default one
        /// applies and keys match case-sensitively: "State" and "state" would be separate entries.
        /// </summary>
        private readonly Dictionary<string, CPLLCSDKCapabilities.fu> drz = new Dictionary<string, CPLLCSDKCapabilities.fu>();

        private readonly HashSet<string> dsd = new HashSet<string>();

        /// <summary>
        /// The range and value-list types this class registered on the owner.
        /// </summary>
        private readonly HashSet<string> types = new HashSet<string>();

        private readonly Dictionary<string, string> dse = new Dictionary<string, string>();

        private readonly Dictionary<string, List<string>> dsf = new Dictionary<string, List<string>>();

        private readonly Dictionary<string, CPLLCSDKDeviceChild> _children = new Dictionary<string, CPLLCSDKDeviceChild>();

        private readonly List<string> dsh = new List<string>();

        private readonly object _childrenLock = new object();

        private readonly Dictionary<string, int[]> dsk = new Dictionary<string, int[]>();

        private readonly object dsl = new object();

        private readonly List<KeyValuePair<string, Action>> dsm = new List<KeyValuePair<string, Action>>();

        private Action<string> dsa;

        /// <summary>
        /// Gets or sets exception logging delegate, used to log or process exceptions.
        /// </summary>
        /// <remarks>Set this delegate to provide custom exception logging or notification logic. The
        /// delegate receives a descriptive string and the exception instance. Setting this property allows
        /// integration with external logging frameworks or notification systems.</remarks>
        public Action<string, Exception> onException;

        private ICPLLCOwner dsb;

        private SOLNOTECBaseDevice dsc;

        private bool dso;

        private bool dsn;

        private bool dsj;

        private int dsp;

        private SOLNOTECTimer dsq;

        /// <summary>
        /// Initializes a new instance of the CPLLCSDKCapabilities class with the specified owner and device.
        /// </summary>
        /// <param name="owner">The entity that owns this SOLNOTEC SDK capabilities instance.</param>
        /// <param name="device">The SOLNOTEC device associated with these capabilities.</param>
        public CPLLCSDKCapabilities(ICPLLCOwner owner, SOLNOTECBaseDevice device)
        {
            // Stores the owner and device as given, with no null check. Apart from the field
            // initializers above, nothing else is prepared at construction.
            this.owner = owner;
            this.device = device;
        }

        /// <summary>
        /// Because this map is static, one Type-to-PropertyInfo map is shared by every instance of
        /// the class rather than built per device.
        /// </summary>
        private static readonly Dictionary<Type, System.Reflection.PropertyInfo[]> dsr = new Dictionary<Type, System.Reflection.PropertyInfo[]>();

        /// <summary>
        /// Registers one property per battery feature the capability reports. Counts and times get
        /// a lower bound of 0 and no upper bound, while health and level are percentages bounded 0
        /// to 100. batterySize and state use their own SOLNOTEC types and carry no range or unit.
        /// </summary>
        private void linkCapability(SOLNOTECBatteryInformation capability)
        {
            // onConsole is copied to a local before the null check. If another thread clears the
            // delegate between the check and the call, the local copy is still invoked and nothing
            // throws. Every overload below uses the same pattern.
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Linking " + Name + " BatteryInformation");
            }
            // Each has-flag is read into a local and tested on its own. Only features the
            // capability reports get a property, so a battery that does not track cycles has no
            // "cycles" property at all.
            bool hasBatteryCount = capability.hasBatteryCount;
            if (hasBatteryCount)
            {
                // createRange(0.0, null) sets only the lower end; health and level below pass
                // 100.0 where this passes null.
                this.addProperty<long>("batteryCount", null, null, null, null, null, createRange(0.0, null));
            }
            bool hasBatterySize = capability.hasBatterySize;
            if (hasBatterySize)
            {
                this.addProperty<SOLNOTECBatteryInformationBatterySize>("batterySize", null, null, null, null, null, null);
            }
            bool hasCustomBatterySize = capability.hasCustomBatterySize;
            if (hasCustomBatterySize)
            {
                this.addProperty<string>("customBatterySize", null, null, null, null, null, null);
            }
            bool hasCycles = capability.hasCycles;
            if (hasCycles)
            {
                this.addProperty<long>("cycles", null, null, null, null, null, createRange(0.0, null));
            }
            bool hasHealth = capability.hasHealth;
            if (hasHealth)
            {
                // health and level share one shape: a long, unit "%", range 0 to 100. A reported
                // 150 would therefore lie outside the declared range.
                this.addProperty<long>("health", null, null, null, "%", null, createRange(0.0, 100.0));
            }
            bool hasIsCharging = capability.hasIsCharging;
            if (hasIsCharging)
            {
                this.addProperty<bool>("isCharging", null, null, null, null, null, null);
            }
            bool hasIsRechargeable = capability.hasIsRechargeable;
            if (hasIsRechargeable)
            {
                this.addProperty<bool>("isRechargeable", null, null, null, null, null, null);
            }
            bool hasLevel = capability.hasLevel;
            if (hasLevel)
            {
                this.addProperty<long>("level", null, null, null, "%", null, createRange(0.0, 100.0));
            }
            bool hasRemainingTimeToEmpty = capability.hasRemainingTimeToEmpty;
            if (hasRemainingTimeToEmpty)
            {
                // remainingTimeToEmpty is declared in seconds ("s"), so a value of 5400 reads as
                // an hour and a half.
                this.addProperty<long>("remainingTimeToEmpty", null, null, null, "s", null, createRange(0.0, null));
            }
            bool hasState = capability.hasState;
            if (hasState)
            {
                this.addProperty<SOLNOTECBatteryInformationBatteryState>("state", null, null, null, null, null, null);
            }
        }

        /// <summary>
        /// Publishes each battery value under the exact name linkCapability registered for it,
        /// gated by the same has-flags. A feature the capability lacks is neither registered nor
        /// published, and the name strings in the two overloads must match.
        /// </summary>
        private void navigateCapability(SOLNOTECBatteryInformation capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Navigate " + Name + " BatteryInformation");
            }
            bool hasBatteryCount = capability.hasBatteryCount;
            if (hasBatteryCount)
            {
                // Values go out as the capability holds them; no check against the declared range
                // is made before publishing.
                this.onPublishValue("batteryCount", capability.batteryCount);
            }
            bool hasBatterySize = capability.hasBatterySize;
            if (hasBatterySize)
            {
                this.onPublishValue("batterySize", capability.batterySize);
            }
            bool hasCustomBatterySize = capability.hasCustomBatterySize;
            if (hasCustomBatterySize)
            {
                this.onPublishValue("customBatterySize", capability.customBatterySize);
            }
            bool hasCycles = capability.hasCycles;
            if (hasCycles)
            {
                this.onPublishValue("cycles", capability.cycles);
            }
            bool hasHealth = capability.hasHealth;
            if (hasHealth)
            {
                this.onPublishValue("health", capability.health);
            }
            bool hasIsCharging = capability.hasIsCharging;
            if (hasIsCharging)
            {
                this.onPublishValue("isCharging", capability.isCharging);
            }
            bool hasIsRechargeable = capability.hasIsRechargeable;
            if (hasIsRechargeable)
            {
                this.onPublishValue("isRechargeable", capability.isRechargeable);
            }
            bool hasLevel = capability.hasLevel;
            if (hasLevel)
            {
                this.onPublishValue("level", capability.level);
            }
            bool hasRemainingTimeToEmpty = capability.hasRemainingTimeToEmpty;
            if (hasRemainingTimeToEmpty)
            {
                this.onPublishValue("remainingTimeToEmpty", capability.remainingTimeToEmpty);
            }
            bool hasState = capability.hasState;
            if (hasState)
            {
                // This is the battery state. The DevicePower overloads register and publish a
                // property with the same name "state", and names in this class carry no capability
                // prefix.
                this.onPublishValue("state", capability.state);
            }
        }

        /// <summary>
        /// isPanelLocked is only a value. Locking and unlocking go through the two commands, which
        /// run the capability's callbacks.
        /// </summary>
        private void linkCapability(SOLNOTECControlPanel capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Linking " + Name + " ControlPanel");
            }
            bool hasIsPanelLocked = capability.hasIsPanelLocked;
            if (hasIsPanelLocked)
            {
                this.addProperty<bool>("isPanelLocked", null, null, null, null, null, null);
            }
            bool hasDisablePanelLock = capability.hasDisablePanelLock;
            if (hasDisablePanelLock)
            {
                // Each lock command gets its own ev instance initialized with the capability. That
                // instance's method is passed where parameterized commands pass their argument
                // lambda. Every addAction call in this class passes false as its last argument.
                this.addAction("disablePanelLock", null, new ev { dwr = capability }.dws, false);
            }
            bool hasEnablePanelLock = capability.hasEnablePanelLock;
            if (hasEnablePanelLock)
            {
                this.addAction("enablePanelLock", null, new ev { dwr = capability }.dwt, false);
            }
        }

        /// <summary>
        /// Only the lock state is published; the two lock commands registered by the link overload
        /// have no value to push.
        /// </summary>
        private void navigateCapability(SOLNOTECControlPanel capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Navigate " + Name + " ControlPanel");
            }
            bool hasIsPanelLocked = capability.hasIsPanelLocked;
            if (hasIsPanelLocked)
            {
                this.onPublishValue("isPanelLocked", capability.isPanelLocked);
            }
        }

        /// <summary>
        /// sendData is the one command here whose payload is free-form: the device key plus a
        /// "data" string taken from the invocation's values. No property is registered, so nothing
        /// can be read back for this capability.
        /// </summary>
        private void linkCapability(SOLNOTECCustomCommand capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Linking " + Name + " CustomCommand");
            }
            bool hasSendData = capability.hasSendData;
            if (hasSendData)
            {
                // Commands that take a parameter pass SOLNOTECAction.Register, while parameterless
                // ones such as disablePanelLock pass null. The argument is read from the incoming
                // values on every invocation.
                this.addAction("sendData", delegate (SOLNOTECAction action)
                {
                    SOLNOTECAction.Register(action);
                }, (IDictionary<string, DriverEntityValue> values) => new
                {
                    deviceKey = capability.device.Key,
                    data = getParameter<string>(values, "data")
                }, false);
            }
        }

        /// <summary>
        /// Logs and returns. CustomCommand registers no properties, so there is nothing to publish.
        /// </summary>
        private void navigateCapability(SOLNOTECCustomCommand capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Navigate " + Name + " CustomCommand");
            }
        }

        private void linkCapability(SOLNOTECDeviceAutoPowerOff capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Linking " + Name + " DeviceAutoPowerOff");
            }
            // supportedConfigurations is registered when either the configuration value or the
            // configure command exists. It is added before "configuration", whose fourth argument
            // names it as that property's list of allowed values.
            bool hasSupportedConfigurations = capability.hasConfiguration || capability.hasConfigure;
            if (hasSupportedConfigurations)
            {
                this.addAvailableValuesProperty("supportedConfigurations", capability.supportedConfigurations);
            }
            bool hasConfiguration = capability.hasConfiguration;
            if (hasConfiguration)
            {
                // The fourth argument names the values-list property registered just above. The
                // same pattern ties mode to supportedModes in power saving.
                this.addProperty<string>("configuration", null, null, "supportedConfigurations", null, null, null);
            }
            bool hasRemainingTime = capability.hasRemainingTime;
            if (hasRemainingTime)
            {
                // remainingTime and time are both in seconds with a lower bound of 0, so a time of
                // 900 means fifteen minutes.
                this.addProperty<long>("remainingTime", null, null, null, "s", null, createRange(0.0, null));
            }
            bool hasTime = capability.hasTime;
            if (hasTime)
            {
                this.addProperty<long>("time", null, null, null, "s", null, createRange(0.0, null));
            }
            bool hasConfigure = capability.hasConfigure;
            if (hasConfigure)
            {
                // configure and setTime each carry the device key and one parameter read by name
                // from the invocation's values: a string for configure, a long for setTime.
                this.addAction("configure", delegate (SOLNOTECAction action)
                {
                    SOLNOTECAction.Register(action);
                }, (IDictionary<string, DriverEntityValue> values) => new
                {
                    deviceKey = capability.device.Key,
                    configuration = getParameter<string>(values, "configuration")
                }, false);
            }
            bool hasSetTime = capability.hasSetTime;
            if (hasSetTime)
            {
                this.addAction("setTime", delegate (SOLNOTECAction action)
                {
                    SOLNOTECAction.Register(action);
                }, (IDictionary<string, DriverEntityValue> values) => new
                {
                    deviceKey = capability.device.Key,
                    time = getParameter<long>(values, "time")
                }, false);
            }
        }

        /// <summary>
        /// The list is published with onPublishValues rather than onPublishValue, under the same
        /// either-flag test the link used. Here it follows configuration, whereas at registration
        /// it comes first.
        /// </summary>
        private void navigateCapability(SOLNOTECDeviceAutoPowerOff capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Navigate " + Name + " DeviceAutoPowerOff");
            }
            bool hasConfiguration = capability.hasConfiguration;
            if (hasConfiguration)
            {
                this.onPublishValue("configuration", capability.configuration);
            }
            bool hasRemainingTime = capability.hasRemainingTime;
            if (hasRemainingTime)
            {
                this.onPublishValue("remainingTime", capability.remainingTime);
            }
            bool hasSupportedConfigurations = capability.hasConfiguration || capability.hasConfigure;
            if (hasSupportedConfigurations)
            {
                this.onPublishValues("supportedConfigurations", capability.supportedConfigurations);
            }
            bool hasTime = capability.hasTime;
            if (hasTime)
            {
                this.onPublishValue("time", capability.time);
            }
        }

        /// <summary>
        /// A label may have a number, a text, or both. number is a long with no range or unit,
        /// unlike the counted battery values.
        /// </summary>
        private void linkCapability(SOLNOTECDeviceComponentLabel capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Linking " + Name + " DeviceComponentLabel");
            }
            bool hasNumber = capability.hasNumber;
            if (hasNumber)
            {
                this.addProperty<long>("number", null, null, null, null, null, null);
            }
            bool hasText = capability.hasText;
            if (hasText)
            {
                this.addProperty<string>("text", null, null, null, null, null, null);
            }
        }

        /// <summary>
        /// Publishes number and text as held, with no unit or conversion applied.
        /// </summary>
        private void navigateCapability(SOLNOTECDeviceComponentLabel capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Navigate " + Name + " DeviceComponentLabel");
            }
            bool hasNumber = capability.hasNumber;
            if (hasNumber)
            {
                this.onPublishValue("number", capability.number);
            }
            bool hasText = capability.hasText;
            if (hasText)
            {
                this.onPublishValue("text", capability.text);
            }
        }

        /// <summary>
        /// factoryReset and resetToDefaults register no property and read no parameter. Their
        /// payload is only the device key, taken from the capability when the command runs.
        /// </summary>
        private void linkCapability(SOLNOTECDeviceConfiguration capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Linking " + Name + " DeviceConfiguration");
            }
            bool hasFactoryReset = capability.hasFactoryReset;
            if (hasFactoryReset)
            {
                this.addAction("factoryReset", null, (IDictionary<string, DriverEntityValue> values) => new
                {
                    deviceKey = capability.device.Key
                }, false);
            }
            bool hasResetToDefaults = capability.hasResetToDefaults;
            if (hasResetToDefaults)
            {
                this.addAction("resetToDefaults", null, (IDictionary<string, DriverEntityValue> values) => new
                {
                    deviceKey = capability.device.Key
                }, false);
            }
        }

        /// <summary>
        /// Logs only. The configuration capability exposes commands and no values, so nothing is
        /// published.
        /// </summary>
        private void navigateCapability(SOLNOTECDeviceConfiguration capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Navigate " + Name + " DeviceConfiguration");
            }
        }

        /// <summary>
        /// The two commands run the capability's callbacks, and isIdentifying reports the result.
        /// </summary>
        private void linkCapability(SOLNOTECDeviceIdentification capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Linking " + Name + " DeviceIdentification");
            }
            bool hasIsIdentifying = capability.hasIsIdentifying;
            if (hasIsIdentifying)
            {
                this.addProperty<bool>("isIdentifying", null, null, null, null, null, null);
            }
            bool hasStartIdentifying = capability.hasStartIdentifying;
            if (hasStartIdentifying)
            {
                // Start and stop each build their own fy instance, so the two commands share no
                // object beyond the capability itself.
                this.addAction("startIdentifying", null, new fy { eca = capability }.ecb, false);
            }
            bool hasStopIdentifying = capability.hasStopIdentifying;
            if (hasStopIdentifying)
            {
                this.addAction("stopIdentifying", null, new fy { eca = capability }.ecc, false);
            }
        }

        /// <summary>
        /// Publishes isIdentifying only; startIdentifying and stopIdentifying have no value of
        /// their own.
        /// </summary>
        private void navigateCapability(SOLNOTECDeviceIdentification capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Navigate " + Name + " DeviceIdentification");
            }
            bool hasIsIdentifying = capability.hasIsIdentifying;
            if (hasIsIdentifying)
            {
                this.onPublishValue("isIdentifying", capability.isIdentifying);
            }
        }

        /// <summary>
        /// Registers the descriptive device properties. Most are strings, but additionalProperties
        /// and additionalUxCategories are string lists. systemComponentVersions is a
        /// string-to-string map, so one property can carry several component versions.
        /// </summary>
        private void linkCapability(SOLNOTECDeviceInformation capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Linking " + Name + " DeviceInformation");
            }
            bool hasAdditionalProperties = capability.hasAdditionalProperties;
            if (hasAdditionalProperties)
            {
                this.addProperty<List<string>>("additionalProperties", null, null, null, null, null, null);
            }
            bool hasAdditionalUxCategories = capability.hasAdditionalUxCategories;
            if (hasAdditionalUxCategories)
            {
                this.addProperty<List<string>>("additionalUxCategories", null, null, null, null, null, null);
            }
            bool hasFirmwareVersion = capability.hasFirmwareVersion;
            if (hasFirmwareVersion)
            {
                this.addProperty<string>("firmwareVersion", null, null, null, null, null, null);
            }
            bool hasManufacturer = capability.hasManufacturer;
            if (hasManufacturer)
            {
                this.addProperty<string>("manufacturer", null, null, null, null, null, null);
            }
            bool hasModel = capability.hasModel;
            if (hasModel)
            {
                this.addProperty<string>("model", null, null, null, null, null, null);
            }
            bool hasSerialNumber = capability.hasSerialNumber;
            if (hasSerialNumber)
            {
                this.addProperty<string>("serialNumber", null, null, null, null, null, null);
            }
            bool hasSystemComponentVersions = capability.hasSystemComponentVersions;
            if (hasSystemComponentVersions)
            {
                this.addProperty<Dictionary<string, string>>("systemComponentVersions", null, null, null, null, null, null);
            }
            bool hasUxCategory = capability.hasUxCategory;
            if (hasUxCategory)
            {
                this.addProperty<string>("uxCategory", null, null, null, null, null, null);
            }
        }

        /// <summary>
        /// Every value, including the two lists and the version map, is passed to onPublishValue as
        /// the capability holds it, under the name the link overload registered.
        /// </summary>
        private void navigateCapability(SOLNOTECDeviceInformation capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Navigate " + Name + " DeviceInformation");
            }
            bool hasAdditionalProperties = capability.hasAdditionalProperties;
            if (hasAdditionalProperties)
            {
                this.onPublishValue("additionalProperties", capability.additionalProperties);
            }
            bool hasAdditionalUxCategories = capability.hasAdditionalUxCategories;
            if (hasAdditionalUxCategories)
            {
                this.onPublishValue("additionalUxCategories", capability.additionalUxCategories);
            }
            bool hasFirmwareVersion = capability.hasFirmwareVersion;
            if (hasFirmwareVersion)
            {
                this.onPublishValue("firmwareVersion", capability.firmwareVersion);
            }
            bool hasManufacturer = capability.hasManufacturer;
            if (hasManufacturer)
            {
                this.onPublishValue("manufacturer", capability.manufacturer);
            }
            bool hasModel = capability.hasModel;
            if (hasModel)
            {
                this.onPublishValue("model", capability.model);
            }
            bool hasSerialNumber = capability.hasSerialNumber;
            if (hasSerialNumber)
            {
                this.onPublishValue("serialNumber", capability.serialNumber);
            }
            bool hasSystemComponentVersions = capability.hasSystemComponentVersions;
            if (hasSystemComponentVersions)
            {
                this.onPublishValue("systemComponentVersions", capability.systemComponentVersions);
            }
            bool hasUxCategory = capability.hasUxCategory;
            if (hasUxCategory)
            {
                this.onPublishValue("uxCategory", capability.uxCategory);
            }
        }

        /// <summary>
        /// The name is both a readable property and settable through setName. setName sends the new
        /// value as a "name" string alongside the device key, so the property and the argument
        /// share that name.
        /// </summary>
        private void linkCapability(SOLNOTECDeviceName capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Linking " + Name + " DeviceName");
            }
            bool hasName = capability.hasName;
            if (hasName)
            {
                this.addProperty<string>("name", null, null, null, null, null, null);
            }
            bool hasSetName = capability.hasSetName;
            if (hasSetName)
            {
                this.addAction("setName", delegate (SOLNOTECAction action)
                {
                    SOLNOTECAction.Register(action);
                }, (IDictionary<string, DriverEntityValue> values) => new
                {
                    deviceKey = capability.device.Key,
                    name = getParameter<string>(values, "name")
                }, false);
            }
        }

        /// <summary>
        /// Publishes name only when hasName is set, even on a device where setName was registered.
        /// </summary>
        private void navigateCapability(SOLNOTECDeviceName capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Navigate " + Name + " DeviceName");
            }
            bool hasName = capability.hasName;
            if (hasName)
            {
                this.onPublishValue("name", capability.name);
            }
        }

        /// <summary>
        /// Registers four ready-time longs, all with the same units string and a lower bound of 0,
        /// plus the power state, then the commands. off, on and toggle read no parameter. The two
        /// ready-time setters each read a long named "readyTime".
        /// </summary>
        private void linkCapability(SOLNOTECDevicePower capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Linking " + Name + " DevicePower");
            }
            bool hasDefaultReadyTimeAfterPowerOff = capability.hasDefaultReadyTimeAfterPowerOff;
            if (hasDefaultReadyTimeAfterPowerOff)
            {
                // All four ready-time properties pass the same units string and range. Only the
                // name distinguishes default from current, and power-off from power-on.
                this.addProperty<long>("defaultReadyTimeAfterPowerOff", null, null, null, "modelUnits.timeUnits.timeUnits", null, createRange(0.0, null));
            }
            bool hasDefaultReadyTimeAfterPowerOn = capability.hasDefaultReadyTimeAfterPowerOn;
            if (hasDefaultReadyTimeAfterPowerOn)
            {
                this.addProperty<long>("defaultReadyTimeAfterPowerOn", null, null, null, "modelUnits.timeUnits.timeUnits", null, createRange(0.0, null));
            }
            bool hasReadyTimeAfterPowerOff = capability.hasReadyTimeAfterPowerOff;
            if (hasReadyTimeAfterPowerOff)
            {
                this.addProperty<long>("readyTimeAfterPowerOff", null, null, null, "modelUnits.timeUnits.timeUnits", null, createRange(0.0, null));
            }
            bool hasReadyTimeAfterPowerOn = capability.hasReadyTimeAfterPowerOn;
            if (hasReadyTimeAfterPowerOn)
            {
                this.addProperty<long>("readyTimeAfterPowerOn", null, null, null, "modelUnits.timeUnits.timeUnits", null, createRange(0.0, null));
            }
            bool hasState = capability.hasState;
            if (hasState)
            {
                this.addProperty<SOLNOTECDevicePowerState>("state", null, null, null, null, null, null);
            }
            bool hasOff = capability.hasOff;
            if (hasOff)
            {
                // off, on and toggle each get a new fk instance initialized with the capability
                // and this instance, and a different method of it is passed for each command.
                this.addAction("off", null, new fk { dyy = capability, dyz = this }.dza, false);
            }
            bool hasOn = capability.hasOn;
            if (hasOn)
            {
                this.addAction("on", null, new fk { dyy = capability, dyz = this }.dzb, false);
            }
            bool hasSetReadyTimeAfterPowerOff = capability.hasSetReadyTimeAfterPowerOff;
            if (hasSetReadyTimeAfterPowerOff)
            {
                // Both ready-time setters read the same readyTime argument. Only the command name
                // tells power-off from power-on, so keep each pair together.
                this.addAction("setReadyTimeAfterPowerOff", delegate (SOLNOTECAction action)
                {
                    SOLNOTECAction.Register(action);
                }, (IDictionary<string, DriverEntityValue> values) => new
                {
                    deviceKey = capability.device.Key,
                    readyTime = getParameter<long>(values, "readyTime")
                }, false);
            }
            bool hasSetReadyTimeAfterPowerOn = capability.hasSetReadyTimeAfterPowerOn;
            if (hasSetReadyTimeAfterPowerOn)
            {
                this.addAction("setReadyTimeAfterPowerOn", delegate (SOLNOTECAction action)
                {
                    SOLNOTECAction.Register(action);
                }, (IDictionary<string, DriverEntityValue> values) => new
                {
                    deviceKey = capability.device.Key,
                    readyTime = getParameter<long>(values, "readyTime")
                }, false);
            }
            bool hasToggle = capability.hasToggle;
            if (hasToggle)
            {
                // toggle uses a third method on its own fk instance, so the three power commands
                // never share an fk object.
                this.addAction("toggle", null, new fk { dyy = capability, dyz = this }.dze, false);
            }
        }

        /// <summary>
        /// Publishes the four ready times and the state. on, off and toggle have no value of their
        /// own, so state is the only power reading published here.
        /// </summary>
        private void navigateCapability(SOLNOTECDevicePower capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Navigate " + Name + " DevicePower");
            }
            bool hasDefaultReadyTimeAfterPowerOff = capability.hasDefaultReadyTimeAfterPowerOff;
            if (hasDefaultReadyTimeAfterPowerOff)
            {
                this.onPublishValue("defaultReadyTimeAfterPowerOff", capability.defaultReadyTimeAfterPowerOff);
            }
            bool hasDefaultReadyTimeAfterPowerOn = capability.hasDefaultReadyTimeAfterPowerOn;
            if (hasDefaultReadyTimeAfterPowerOn)
            {
                this.onPublishValue("defaultReadyTimeAfterPowerOn", capability.defaultReadyTimeAfterPowerOn);
            }
            bool hasReadyTimeAfterPowerOff = capability.hasReadyTimeAfterPowerOff;
            if (hasReadyTimeAfterPowerOff)
            {
                this.onPublishValue("readyTimeAfterPowerOff", capability.readyTimeAfterPowerOff);
            }
            bool hasReadyTimeAfterPowerOn = capability.hasReadyTimeAfterPowerOn;
            if (hasReadyTimeAfterPowerOn)
            {
                this.onPublishValue("readyTimeAfterPowerOn", capability.readyTimeAfterPowerOn);
            }
            bool hasState = capability.hasState;
            if (hasState)
            {
                this.onPublishValue("state", capability.state);
            }
        }

        /// <summary>
        /// Follows the auto-power-off pattern. supportedModes is registered when mode or setMode
        /// exists, mode names it as its allowed-values list, and setMode sends a "mode" string with
        /// the device key.
        /// </summary>
        private void linkCapability(SOLNOTECDevicePowerSaving capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Linking " + Name + " DevicePowerSaving");
            }
            bool hasSupportedModes = capability.hasMode || capability.hasSetMode;
            if (hasSupportedModes)
            {
                this.addAvailableValuesProperty("supportedModes", capability.supportedModes);
            }
            bool hasMode = capability.hasMode;
            if (hasMode)
            {
                this.addProperty<string>("mode", null, null, "supportedModes", null, null, null);
            }
            bool hasSetMode = capability.hasSetMode;
            if (hasSetMode)
            {
                this.addAction("setMode", delegate (SOLNOTECAction action)
                {
                    SOLNOTECAction.Register(action);
                }, (IDictionary<string, DriverEntityValue> values) => new
                {
                    deviceKey = capability.device.Key,
                    mode = getParameter<string>(values, "mode")
                }, false);
            }
            bool hasSleep = capability.hasSleep;
            if (hasSleep)
            {
                // sleep and wake each get a new fq instance initialized with the capability and
                // this instance, and a different method of it is passed for each.
                this.addAction("sleep", null, new fq { eah = capability, eai = this }.eak, false);
            }
            bool hasWake = capability.hasWake;
            if (hasWake)
            {
                this.addAction("wake", null, new fq { eah = capability, eai = this }.eal, false);
            }
        }

        /// <summary>
        /// Publishes mode, then the supportedModes list through onPublishValues. sleep and wake
        /// publish nothing.
        /// </summary>
        private void navigateCapability(SOLNOTECDevicePowerSaving capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Navigate " + Name + " DevicePowerSaving");
            }
            bool hasMode = capability.hasMode;
            if (hasMode)
            {
                this.onPublishValue("mode", capability.mode);
            }
            bool hasSupportedModes = capability.hasMode || capability.hasSetMode;
            if (hasSupportedModes)
            {
                this.onPublishValues("supportedModes", capability.supportedModes);
            }
        }

        /// <summary>
        /// Registers the error list only when hasErrorCodes is set. No command is added, so codes
        /// can be read here but not cleared.
        /// </summary>
        private void linkCapability(SOLNOTECErrorIndicator capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Linking " + Name + " ErrorIndicator");
            }
            bool hasErrorCodes = capability.hasErrorCodes;
            if (hasErrorCodes)
            {
                this.addProperty<List<SOLNOTECErrorIndicatorDeviceErrorCode>>("errorCodes", null, null, null, null, null, null);
            }
        }

        /// <summary>
        /// errorCodes holds SOLNOTECErrorIndicatorDeviceErrorCode entries and is pushed as the
        /// capability holds it.
        /// </summary>
        private void navigateCapability(SOLNOTECErrorIndicator capability)
        {
            Action<string> onConsole = this.onConsole;
            if(onConsole != null)
            {
                onConsole("Navigate " + Name + " ErrorIndicator");
            }
            bool hasErrorCodes = capability.hasErrorCodes;
            if (hasErrorCodes)
            {
                this.onPublishValue("errorCodes", capability.errorCodes);
            }
        }
    }
}

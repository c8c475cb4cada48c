/*
 * Registers, for each of several SOLNOTEC entity kinds, the properties, ranges, child lists and
 * actions that the entity reports supporting, and publishes that entity's current values. Each
 * entity kind has a pair of methods. The capabilities method checks the entity's has* flags and
 * calls addProperty, addRangeProperty or addAction under a string key. The matching States method
 * pushes current values under the same keys through onPublishValue and onPublishRange, so key
 * strings and generic types must stay identical in both methods when editing. Action execute
 * delegates call back into the entity captured by the closure, after converting the raw arguments
 * with CreateFromArgs.
 */
using System.Collections.Generic;
using Crestron.DeviceDrivers.EntityModel;
using Crestron.DeviceDrivers.EntityModel.Data;
using SOLNOTEC.BaseClass.EntityModel.Interfaces;
using Newtonsoft.Json;


namespace SOLNOTEC.SDK.EntityModel
{
    public partial class CPLLCSDKCapabilities
    {
    	/// <summary>
    	/// Registers ping-monitoring capabilities, with the entity's has* flags deciding which keys
    	/// appear. Each block is independent, so a false flag only leaves its own key out and
    	/// changes nothing else.
    	/// </summary>
    	private void SubscribeToPingDeviceMonitoring(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPingDeviceMonitoring entity)
    	{
    		// Logs the instance Name in brackets; because of the ?. operator, nothing is logged
    		// and no error is raised when onConsole has no handler.
    		onConsole?.Invoke("["+Name+"] PingDeviceMonitoring Capabilities");
    
    		// A range is registered when the value can be either read or set. For example,
    		// hasPingDelay false with hasSetPingDelay true registers "pingDelayRange" and the
    		// setPingDelay action, but no "pingDelay" property.
    		if (entity.hasPingDelay || entity.hasSetPingDelay)
    		{
    			// All five range keys are added before the value properties further down that name
    			// them as label; keep any new range above its property to preserve that order.
    			addRangeProperty("pingDelayRange", entity.pingDelayRange);
    		}
    
    		if (entity.hasPingInterval || entity.hasSetPingInterval)
    		{
    			addRangeProperty("pingIntervalRange", entity.pingIntervalRange);
    		}
    
    		if (entity.hasPingRetries || entity.hasSetPingRetries)
    		{
    			addRangeProperty("pingRetriesRange", entity.pingRetriesRange);
    		}
    
    		if (entity.hasPingTimeout || entity.hasSetPingTimeout)
    		{
    			addRangeProperty("pingTimeoutRange", entity.pingTimeoutRange);
    		}
    
    		if (entity.hasRebootAttempts || entity.hasSetRebootAttempts)
    		{
    			addRangeProperty("rebootAttemptsRange", entity.rebootAttemptsRange);
    		}
    
    		// failedPingAttempts, isEnabled and numberOfTargetsSupported get no set action in this
    		// method; for isEnabled, the registered actions are enable and disable below.
    		if (entity.hasFailedPingAttempts)
    		{
    			addProperty<long>("failedPingAttempts");
    		}
    
    		if (entity.hasIsEnabled)
    		{
    			addProperty<bool>("isEnabled");
    		}
    
    		if (entity.hasNumberOfTargetsSupported)
    		{
    			addProperty<long>("numberOfTargetsSupported");
    		}
    
    		if (entity.hasPingDelay)
    		{
    			// The label argument ties "pingDelay" to the "pingDelayRange" key registered
    			// above, so the label string must match the range key exactly.
    			addProperty<long>("pingDelay",label: "pingDelayRange");
    		}
    
    		if (entity.hasPingInterval)
    		{
    			addProperty<long>("pingInterval",label: "pingIntervalRange");
    		}
    
    		if (entity.hasPingRetries)
    		{
    			addProperty<long>("pingRetries",label: "pingRetriesRange");
    		}
    
    		if (entity.hasPingTargets)
    		{
    			// Targets are registered as a list of strings and replaced as a whole through
    			// setPingTargets, while clearPingTargets is a separate action.
    			addProperty<List<string>>("pingTargets");
    		}
    
    		if (entity.hasPingTimeout)
    		{
    			addProperty<long>("pingTimeout",label: "pingTimeoutRange");
    		}
    
    		if (entity.hasRebootAttempts)
    		{
    			addProperty<long>("rebootAttempts",label: "rebootAttemptsRange");
    		}
    
    		if (entity.hasRebootMode)
    		{
    			// This enum type must match the one used when publishing "rebootMode" in the
    			// States method.
    			addProperty<SOLNOTEC.BaseClass.EntityModel.SOLNOTECPingDeviceMonitoringPingTargetRebootMode>("rebootMode");
    		}
    
    		if (entity.hasClearPingTargets)
    		{
    			// Actions without a configure delegate, like this one, pass only the converted
    			// arguments to the entity method.
    			addAction("clearPingTargets", execute: (args) =>
    			                              {
    			                              	return entity.ClearPingTargets(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasDisable)
    		{
    			addAction("disable", execute: (args) =>
    			                              {
    			                              	return entity.Disable(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasEnable)
    		{
    			addAction("enable", execute: (args) =>
    			                              {
    			                              	return entity.Enable(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetPingDelay)
    		{
    			// The configure delegate passes the argument name "delayDuration" with the raw
    			// args to the SetPingDelay overload that takes names, while execute passes
    			// CreateFromArgs(args) to the other overload. The argument name differs from the
    			// action name, so renaming one does not rename the other.
    			addAction("setPingDelay", configure: (args) => entity.SetPingDelay(
    "delayDuration",args), execute: (args) =>
    			                              {
    			                              	return entity.SetPingDelay(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetPingInterval)
    		{
    			addAction("setPingInterval", configure: (args) => entity.SetPingInterval(
    "pingInterval",args), execute: (args) =>
    			                              {
    			                              	return entity.SetPingInterval(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetPingRetries)
    		{
    			addAction("setPingRetries", configure: (args) => entity.SetPingRetries(
    "pingRetries",args), execute: (args) =>
    			                              {
    			                              	return entity.SetPingRetries(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetPingTargets)
    		{
    			addAction("setPingTargets", configure: (args) => entity.SetPingTargets(
    "pingTargets",args), execute: (args) =>
    			                              {
    			                              	return entity.SetPingTargets(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetPingTimeout)
    		{
    			addAction("setPingTimeout", configure: (args) => entity.SetPingTimeout(
    "pingTimeout",args), execute: (args) =>
    			                              {
    			                              	return entity.SetPingTimeout(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetRebootAttempts)
    		{
    			addAction("setRebootAttempts", configure: (args) => entity.SetRebootAttempts(
    "rebootAttempts",args), execute: (args) =>
    			                              {
    			                              	return entity.SetRebootAttempts(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetRebootMode)
    		{
    			// The argument here is named "pingTargetRebootMode", not "rebootMode", so it
    			// differs from the property key.
    			addAction("setRebootMode", configure: (args) => entity.SetRebootMode(
    "pingTargetRebootMode",args), execute: (args) =>
    			                              {
    			                              	return entity.SetRebootMode(CreateFromArgs(args));
    			                              });
    		}
    
    		
    	}
    	
    	
    	/// <summary>
    	/// Publishes current ping-monitoring values under the keys registered by
    	/// SubscribeToPingDeviceMonitoring. Each value is followed by its range, and each range
    	/// uses the same either-flag condition as its registration, so a set-only value still
    	/// publishes its range.
    	/// </summary>
    	private void SubscribeToPingDeviceMonitoringStates(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPingDeviceMonitoring entity)
    	{    
    		onConsole?.Invoke("["+Name+"] PingDeviceMonitoring States");
    
    		if (entity.hasFailedPingAttempts)
    		{
    			// The key and generic type pair with addProperty<long>("failedPingAttempts");
    			// changing one without the other puts the registration and the published value out
    			// of step.
    			onPublishValue<long>("failedPingAttempts", entity.failedPingAttempts);  
    		}
    
    		if (entity.hasIsEnabled)
    		{
    			onPublishValue<bool>("isEnabled", entity.isEnabled);  
    		}
    
    		if (entity.hasNumberOfTargetsSupported)
    		{
    			onPublishValue<long>("numberOfTargetsSupported", entity.numberOfTargetsSupported);  
    		}
    
    		if (entity.hasPingDelay)
    		{
    			onPublishValue<long>("pingDelay", entity.pingDelay);  
    		}
    
    		// This uses the same condition as the matching addRangeProperty call, so the ranges
    		// published here are exactly the ones registered.
    		if (entity.hasPingDelay || entity.hasSetPingDelay)
    		{
    			onPublishRange("pingDelayRange", entity.pingDelayRange);
    		}
    
    		if (entity.hasPingInterval)
    		{
    			onPublishValue<long>("pingInterval", entity.pingInterval);  
    		}
    
    		if (entity.hasPingInterval || entity.hasSetPingInterval)
    		{
    			onPublishRange("pingIntervalRange", entity.pingIntervalRange);
    		}
    
    		if (entity.hasPingRetries)
    		{
    			onPublishValue<long>("pingRetries", entity.pingRetries);  
    		}
    
    		if (entity.hasPingRetries || entity.hasSetPingRetries)
    		{
    			onPublishRange("pingRetriesRange", entity.pingRetriesRange);
    		}
    
    		if (entity.hasPingTargets)
    		{
    			// The list is published exactly as read from entity.pingTargets, unlike
    			// powerOnSequence further down, which first goes through onPublishControllerIDs.
    			onPublishValue<List<string>>("pingTargets", entity.pingTargets);  
    		}
    
    		if (entity.hasPingTimeout)
    		{
    			onPublishValue<long>("pingTimeout", entity.pingTimeout);  
    		}
    
    		if (entity.hasPingTimeout || entity.hasSetPingTimeout)
    		{
    			onPublishRange("pingTimeoutRange", entity.pingTimeoutRange);
    		}
    
    		if (entity.hasRebootAttempts)
    		{
    			onPublishValue<long>("rebootAttempts", entity.rebootAttempts);  
    		}
    
    		if (entity.hasRebootAttempts || entity.hasSetRebootAttempts)
    		{
    			onPublishRange("rebootAttemptsRange", entity.rebootAttemptsRange);
    		}
    
    		if (entity.hasRebootMode)
    		{
    			onPublishValue<SOLNOTEC.BaseClass.EntityModel.SOLNOTECPingDeviceMonitoringPingTargetRebootMode>("rebootMode", entity.rebootMode);  
    		}
    
    	}
    
    	/// <summary>
    	/// Registers power-bank capabilities in the same order as ping monitoring: the range first,
    	/// then properties, then actions.
    	/// </summary>
    	private void SubscribeToPowerBank(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerBank entity)
    	{
    		onConsole?.Invoke("["+Name+"] PowerBank Capabilities");
    
    		if (entity.hasCyclePowerDelay || entity.hasSetCyclePowerDelay)
    		{
    			// cyclePowerDelayRange is registered when the delay can be read or set, ahead of
    			// the cyclePowerDelay property that names it as label.
    			addRangeProperty("cyclePowerDelayRange", entity.cyclePowerDelayRange);
    		}
    
    		if (entity.hasControlMode)
    		{
    			addProperty<SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerBankControlMode>("controlMode");
    		}
    
    		if (entity.hasCyclePowerDelay)
    		{
    			// Unlike the ping values, which are long, the cycle delay is a double, and the
    			// States method publishes it as double too.
    			addProperty<double>("cyclePowerDelay",label: "cyclePowerDelayRange");
    		}
    
    		if (entity.hasIsOn)
    		{
    			addProperty<bool>("isOn");
    		}
    
    		if (entity.hasNumberOfLoads)
    		{
    			addProperty<long>("numberOfLoads");
    		}
    
    		if (entity.hasCyclePower)
    		{
    			// cyclePower, off, on and toggle have no configure delegate, so only the converted
    			// arguments reach the entity.
    			addAction("cyclePower", execute: (args) =>
    			                              {
    			                              	return entity.CyclePower(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasOff)
    		{
    			addAction("off", execute: (args) =>
    			                              {
    			                              	return entity.Off(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasOn)
    		{
    			addAction("on", execute: (args) =>
    			                              {
    			                              	return entity.On(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetControlMode)
    		{
    			addAction("setControlMode", configure: (args) => entity.SetControlMode(
    "controlMode",args), execute: (args) =>
    			                              {
    			                              	return entity.SetControlMode(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetCyclePowerDelay)
    		{
    			// This uses the same argument name "delayDuration" as setPingDelay, but each
    			// configure call is bound to its own entity method, so the shared name links
    			// nothing.
    			addAction("setCyclePowerDelay", configure: (args) => entity.SetCyclePowerDelay(
    "delayDuration",args), execute: (args) =>
    			                              {
    			                              	return entity.SetCyclePowerDelay(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasToggle)
    		{
    			addAction("toggle", execute: (args) =>
    			                              {
    			                              	return entity.Toggle(CreateFromArgs(args));
    			                              });
    		}
    
    		
    	}
    	
    	
    	/// <summary>
    	/// Publishes power-bank values under the keys registered by SubscribeToPowerBank, sending
    	/// cyclePowerDelayRange right after cyclePowerDelay.
    	/// </summary>
    	private void SubscribeToPowerBankStates(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerBank entity)
    	{    
    		onConsole?.Invoke("["+Name+"] PowerBank States");
    
    		if (entity.hasControlMode)
    		{
    			onPublishValue<SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerBankControlMode>("controlMode", entity.controlMode);  
    		}
    
    		if (entity.hasCyclePowerDelay)
    		{
    			onPublishValue<double>("cyclePowerDelay", entity.cyclePowerDelay);  
    		}
    
    		if (entity.hasCyclePowerDelay || entity.hasSetCyclePowerDelay)
    		{
    			onPublishRange("cyclePowerDelayRange", entity.cyclePowerDelayRange);
    		}
    
    		if (entity.hasIsOn)
    		{
    			onPublishValue<bool>("isOn", entity.isOn);  
    		}
    
    		if (entity.hasNumberOfLoads)
    		{
    			onPublishValue<long>("numberOfLoads", entity.numberOfLoads);  
    		}
    
    	}
    
    	/// <summary>
    	/// Handles a container of banks. The banks are passed on as device children rather than
    	/// registered as a property, and the power-on sequence is a list of strings that
    	/// setPowerOnSequence replaces.
    	/// </summary>
    	private void SubscribeToPowerBankContainer(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerBankContainer entity)
    	{
    		onConsole?.Invoke("["+Name+"] PowerBankContainer Capabilities");
    
    		if (entity.hasBanks)
    		{
    			// Here the capabilities method uses onPublishDeviceChildren, while the States
    			// method uses onUpdateDeviceChildren for the same "banks" key; those two calls
    			// form the pairing for child lists.
    			onPublishDeviceChildren("banks", entity.banks);
    		}
    
    		if (entity.hasPowerOnSequence)
    		{
    			addProperty<List<string>>("powerOnSequence");
    		}
    
    		if (entity.hasSetPowerOnSequence)
    		{
    			addAction("setPowerOnSequence", configure: (args) => entity.SetPowerOnSequence(
    "powerOnSequence",args), execute: (args) =>
    			                              {
    			                              	return entity.SetPowerOnSequence(CreateFromArgs(args));
    			                              });
    		}
    
    		
    	}
    	
    	
    	/// <summary>
    	/// Refreshes the container by sending bank children through onUpdateDeviceChildren and the
    	/// power-on sequence as a list.
    	/// </summary>
    	private void SubscribeToPowerBankContainerStates(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerBankContainer entity)
    	{    
    		onConsole?.Invoke("["+Name+"] PowerBankContainer States");
    
    		if (entity.hasBanks)
    		{
    			onUpdateDeviceChildren("banks", entity.banks);
    		}
    
    		if (entity.hasPowerOnSequence)
    		{
    			// The sequence goes through onPublishControllerIDs before it is published, so the
    			// published list is that method's result and not entity.powerOnSequence as read.
    			// Keep the List<string> type in step with
    			// addProperty<List<string>>("powerOnSequence").
    			onPublishValue<List<string>>("powerOnSequence", onPublishControllerIDs(entity.powerOnSequence));  
    		}
    
    	}
    
    	/// <summary>
    	/// Registers fault flags and thresholds. The seven fault flags are booleans with no
    	/// actions, and each of the five thresholds has a matching Set action.
    	/// </summary>
    	private void SubscribeToPowerFaults(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerFaults entity)
    	{
    		onConsole?.Invoke("["+Name+"] PowerFaults Capabilities");
    
    		if (entity.hasIsDisabledByFault)
    		{
    			addProperty<bool>("isDisabledByFault");
    		}
    
    		if (entity.hasIsHighDcOffset)
    		{
    			addProperty<bool>("isHighDcOffset");
    		}
    
    		if (entity.hasIsOverCurrent)
    		{
    			addProperty<bool>("isOverCurrent");
    		}
    
    		if (entity.hasIsOverHumidity)
    		{
    			addProperty<bool>("isOverHumidity");
    		}
    
    		if (entity.hasIsOverTemperature)
    		{
    			addProperty<bool>("isOverTemperature");
    		}
    
    		if (entity.hasIsOverVoltage)
    		{
    			addProperty<bool>("isOverVoltage");
    		}
    
    		if (entity.hasIsUnderVoltage)
    		{
    			addProperty<bool>("isUnderVoltage");
    		}
    
    		// Threshold properties carry no label, and no range is registered for them, unlike the
    		// ping and cycle-delay values.
    		if (entity.hasOverCurrentThreshold)
    		{
    			addProperty<double>("overCurrentThreshold");
    		}
    
    		if (entity.hasOverHumidityThreshold)
    		{
    			addProperty<double>("overHumidityThreshold");
    		}
    
    		if (entity.hasOverTemperatureThreshold)
    		{
    			addProperty<double>("overTemperatureThreshold");
    		}
    
    		if (entity.hasOverVoltageThreshold)
    		{
    			addProperty<double>("overVoltageThreshold");
    		}
    
    		if (entity.hasUnderVoltageThreshold)
    		{
    			addProperty<double>("underVoltageThreshold");
    		}
    
    		if (entity.hasSetOverCurrentThreshold)
    		{
    			// Each threshold action passes an argument name equal to its property key; here
    			// that is "overCurrentThreshold".
    			addAction("setOverCurrentThreshold", configure: (args) => entity.SetOverCurrentThreshold(
    "overCurrentThreshold",args), execute: (args) =>
    			                              {
    			                              	return entity.SetOverCurrentThreshold(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetOverHumidityThreshold)
    		{
    			addAction("setOverHumidityThreshold", configure: (args) => entity.SetOverHumidityThreshold(
    "overHumidityThreshold",args), execute: (args) =>
    			                              {
    			                              	return entity.SetOverHumidityThreshold(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetOverTemperatureThreshold)
    		{
    			addAction("setOverTemperatureThreshold", configure: (args) => entity.SetOverTemperatureThreshold(
    "overTemperatureThreshold",args), execute: (args) =>
    			                              {
    			                              	return entity.SetOverTemperatureThreshold(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetOverVoltageThreshold)
    		{
    			addAction("setOverVoltageThreshold", configure: (args) => entity.SetOverVoltageThreshold(
    "overVoltageThreshold",args), execute: (args) =>
    			                              {
    			                              	return entity.SetOverVoltageThreshold(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetUnderVoltageThreshold)
    		{
    			addAction("setUnderVoltageThreshold", configure: (args) => entity.SetUnderVoltageThreshold(
    "underVoltageThreshold",args), execute: (args) =>
    			                              {
    			                              	return entity.SetUnderVoltageThreshold(CreateFromArgs(args));
    			                              });
    		}
    
    		
    	}
    	
    	
    	/// <summary>
    	/// Publishes every fault flag and threshold under the same key and type registered in
    	/// SubscribeToPowerFaults.
    	/// </summary>
    	private void SubscribeToPowerFaultsStates(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerFaults entity)
    	{    
    		onConsole?.Invoke("["+Name+"] PowerFaults States");
    
    		if (entity.hasIsDisabledByFault)
    		{
    			onPublishValue<bool>("isDisabledByFault", entity.isDisabledByFault);  
    		}
    
    		if (entity.hasIsHighDcOffset)
    		{
    			onPublishValue<bool>("isHighDcOffset", entity.isHighDcOffset);  
    		}
    
    		if (entity.hasIsOverCurrent)
    		{
    			onPublishValue<bool>("isOverCurrent", entity.isOverCurrent);  
    		}
    
    		if (entity.hasIsOverHumidity)
    		{
    			onPublishValue<bool>("isOverHumidity", entity.isOverHumidity);  
    		}
    
    		if (entity.hasIsOverTemperature)
    		{
    			onPublishValue<bool>("isOverTemperature", entity.isOverTemperature);  
    		}
    
    		if (entity.hasIsOverVoltage)
    		{
    			onPublishValue<bool>("isOverVoltage", entity.isOverVoltage);  
    		}
    
    		if (entity.hasIsUnderVoltage)
    		{
    			onPublishValue<bool>("isUnderVoltage", entity.isUnderVoltage);  
    		}
    
    		if (entity.hasOverCurrentThreshold)
    		{
    			onPublishValue<double>("overCurrentThreshold", entity.overCurrentThreshold);  
    		}
    
    		if (entity.hasOverHumidityThreshold)
    		{
    			onPublishValue<double>("overHumidityThreshold", entity.overHumidityThreshold);  
    		}
    
    		if (entity.hasOverTemperatureThreshold)
    		{
    			onPublishValue<double>("overTemperatureThreshold", entity.overTemperatureThreshold);  
    		}
    
    		if (entity.hasOverVoltageThreshold)
    		{
    			onPublishValue<double>("overVoltageThreshold", entity.overVoltageThreshold);  
    		}
    
    		if (entity.hasUnderVoltageThreshold)
    		{
    			onPublishValue<double>("underVoltageThreshold", entity.underVoltageThreshold);  
    		}
    
    	}
    
    	/// <summary>
    	/// Registers three port values and no actions for this entity kind.
    	/// </summary>
    	private void SubscribeToPowerOverEthernetPort(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerOverEthernetPort entity)
    	{
    		onConsole?.Invoke("["+Name+"] PowerOverEthernetPort Capabilities");
    
    		if (entity.hasDeviceAttached)
    		{
    			// The attachment status is registered with this enum type, and the States method
    			// publishes it with the same type.
    			addProperty<SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerOverEthernetPortAttachmentStatus>("deviceAttached");
    		}
    
    		if (entity.hasEffectivePowerAllocation)
    		{
    			addProperty<double>("effectivePowerAllocation");
    		}
    
    		if (entity.hasPowerClass)
    		{
    			addProperty<long>("powerClass");
    		}
    
    		
    	}
    	
    	
    	private void SubscribeToPowerOverEthernetPortStates(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerOverEthernetPort entity)
    	{    
    		onConsole?.Invoke("["+Name+"] PowerOverEthernetPort States");
    
    		if (entity.hasDeviceAttached)
    		{
    			onPublishValue<SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerOverEthernetPortAttachmentStatus>("deviceAttached", entity.deviceAttached);  
    		}
    
    		if (entity.hasEffectivePowerAllocation)
    		{
    			onPublishValue<double>("effectivePowerAllocation", entity.effectivePowerAllocation);  
    		}
    
    		if (entity.hasPowerClass)
    		{
    			onPublishValue<long>("powerClass", entity.powerClass);  
    		}
    
    	}
    
    	/// <summary>
    	/// Registers device add and remove actions for the Ethernet controller; no properties are
    	/// registered for it.
    	/// </summary>
    	private void SubscribeToPlatformEthernetController(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPlatformEthernetController entity)
    	{
    		onConsole?.Invoke("["+Name+"] PlatformEthernetController Capabilities");
    
    		if (entity.hasAddDevice)
    		{
    			// This is the only action registered with alwaysEnabled: true. Its three argument
    			// keys are given in the order "sessionId", "timeoutMs", "devicePortIndex", and
    			// this order must match the AddDevice overload that takes names.
    			addAction("addDevice", configure: (args) => entity.AddDevice(
    "sessionId","timeoutMs","devicePortIndex"
    
                ,args), alwaysEnabled: true, execute: (args) =>
    			                              {
    			                              	return entity.AddDevice(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasRemoveDevice)
    		{
    			// The "removeDevice" key and the argument name "deviceId" are also used by
    			// SubscribeToPlatformWirelessController, but each registration calls its own
    			// entity's RemoveDevice.
    			addAction("removeDevice", configure: (args) => entity.RemoveDevice(
    "deviceId",args), execute: (args) =>
    			                              {
    			                              	return entity.RemoveDevice(CreateFromArgs(args));
    			                              });
    		}
    
    		
    	}
    	
    	
    	/// <summary>
    	/// This only logs; no values are published for this entity kind.
    	/// </summary>
    	private void SubscribeToPlatformEthernetControllerStates(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPlatformEthernetController entity)
    	{    
    		onConsole?.Invoke("["+Name+"] PlatformEthernetController States");
    
    	}
    
    	/// <summary>
    	/// Registers the pairing state and two actions. isPairing has no set action here;
    	/// enablePairing and disablePairing are the registered ways to act on pairing.
    	/// </summary>
    	private void SubscribeToPlatformPairing(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPlatformPairing entity)
    	{
    		onConsole?.Invoke("["+Name+"] PlatformPairing Capabilities");
    
    		if (entity.hasIsPairing)
    		{
    			addProperty<bool>("isPairing");
    		}
    
    		if (entity.hasDisablePairing)
    		{
    			addAction("disablePairing", execute: (args) =>
    			                              {
    			                              	return entity.DisablePairing(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasEnablePairing)
    		{
    			addAction("enablePairing", execute: (args) =>
    			                              {
    			                              	return entity.EnablePairing(CreateFromArgs(args));
    			                              });
    		}
    
    		
    	}
    	
    	
    	/// <summary>
    	/// Publishes isPairing under the key and bool type registered in
    	/// SubscribeToPlatformPairing.
    	/// </summary>
    	private void SubscribeToPlatformPairingStates(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPlatformPairing entity)
    	{    
    		onConsole?.Invoke("["+Name+"] PlatformPairing States");
    
    		if (entity.hasIsPairing)
    		{
    			onPublishValue<bool>("isPairing", entity.isPairing);  
    		}
    
    	}
    
    	/// <summary>
    	/// The wireless controller registers only removeDevice, with no addDevice action, unlike
    	/// the Ethernet controller.
    	/// </summary>
    	private void SubscribeToPlatformWirelessController(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPlatformWirelessController entity)
    	{
    		onConsole?.Invoke("["+Name+"] PlatformWirelessController Capabilities");
    
    		if (entity.hasRemoveDevice)
    		{
    			addAction("removeDevice", configure: (args) => entity.RemoveDevice(
    "deviceId",args), execute: (args) =>
    			                              {
    			                              	return entity.RemoveDevice(CreateFromArgs(args));
    			                              });
    		}
    
    		
    	}
    	
    	
    	/// <summary>
    	/// This only logs, like the Ethernet controller's States method.
    	/// </summary>
    	private void SubscribeToPlatformWirelessControllerStates(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPlatformWirelessController entity)
    	{    
    		onConsole?.Invoke("["+Name+"] PlatformWirelessController States");
    
    	}
    
    	/// <summary>
    	/// Registers pool capabilities; "parts" are passed on as device children, the same way
    	/// "banks" are for the power-bank container.
    	/// </summary>
    	private void SubscribeToPool(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPool entity)
    	{
    		onConsole?.Invoke("["+Name+"] Pool Capabilities");
    
    		if (entity.hasIsEnabled)
    		{
    			// "isEnabled" is the same key used by SubscribeToPingDeviceMonitoring, and the
    			// value type is bool in both.
    			addProperty<bool>("isEnabled");
    		}
    
    		if (entity.hasParts)
    		{
    			onPublishDeviceChildren("parts", entity.parts);
    		}
    
    		if (entity.hasSections)
    		{
    			// Sections are registered as one property holding a dictionary from string to
    			// SOLNOTECPoolSection, rather than as separate keys.
    			addProperty<Dictionary<string, SOLNOTEC.BaseClass.EntityModel.SOLNOTECPoolSection>>("sections");
    		}
    
    		if (entity.hasType)
    		{
    			// The pool type is registered with the SOLNOTECPoolType enum as its value type.
    			addProperty<SOLNOTEC.BaseClass.EntityModel.SOLNOTECPoolType>("type");
    		}
    
    		
    	}
    }
}

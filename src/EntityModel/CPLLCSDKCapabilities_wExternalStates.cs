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
    	/// Registers what a ping watchdog exposes: range bounds first, then readable variables,
    	/// then actions. Each entry is added only when the device reports the matching has-flag. A
    	/// device with no flags set registers nothing beyond the console line.
    	/// </summary>
    	private void SubscribeToPingDeviceMonitoring(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPingDeviceMonitoring entity)
    	{
    		// onConsole is null-checked, so registration runs the same whether or not anyone
    		// listens to the log.
    		onConsole?.Invoke("["+Name+"] PingDeviceMonitoring Capabilities");
    
    		// The range is registered when the device either reports the value or can set it. A
    		// device that can only set the delay still publishes its bounds.
    		if (entity.hasPingDelay || entity.hasSetPingDelay)
    		{
    			// This range is registered before the pingDelay variable that names it through
    			// parentLowerLink.
    			SubscribeToVariableRange("pingDelayRange", entity.pingDelayRange);
    		}
    
    		if (entity.hasPingInterval || entity.hasSetPingInterval)
    		{
    			SubscribeToVariableRange("pingIntervalRange", entity.pingIntervalRange);
    		}
    
    		if (entity.hasPingRetries || entity.hasSetPingRetries)
    		{
    			SubscribeToVariableRange("pingRetriesRange", entity.pingRetriesRange);
    		}
    
    		if (entity.hasPingTimeout || entity.hasSetPingTimeout)
    		{
    			SubscribeToVariableRange("pingTimeoutRange", entity.pingTimeoutRange);
    		}
    
    		if (entity.hasRebootAttempts || entity.hasSetRebootAttempts)
    		{
    			SubscribeToVariableRange("rebootAttemptsRange", entity.rebootAttemptsRange);
    		}
    
    		if (entity.hasFailedPingAttempts)
    		{
    			SubscribeToVariable<long>("failedPingAttempts");
    		}
    
    		if (entity.hasIsEnabled)
    		{
    			SubscribeToVariable<bool>("isEnabled");
    		}
    
    		if (entity.hasNumberOfTargetsSupported)
    		{
    			SubscribeToVariable<long>("numberOfTargetsSupported");
    		}
    
    		// The parentLowerLink name must equal the key the range was registered under above. A
    		// mismatch leaves the variable tied to a range that was never registered.
    		if (entity.hasPingDelay)
    		{
    			SubscribeToVariable<long>("pingDelay",parentLowerLink: "pingDelayRange");
    		}
    
    		if (entity.hasPingInterval)
    		{
    			SubscribeToVariable<long>("pingInterval",parentLowerLink: "pingIntervalRange");
    		}
    
    		if (entity.hasPingRetries)
    		{
    			SubscribeToVariable<long>("pingRetries",parentLowerLink: "pingRetriesRange");
    		}
    
    		if (entity.hasPingTargets)
    		{
    			SubscribeToVariable<List<string>>("pingTargets");
    		}
    
    		if (entity.hasPingTimeout)
    		{
    			SubscribeToVariable<long>("pingTimeout",parentLowerLink: "pingTimeoutRange");
    		}
    
    		if (entity.hasRebootAttempts)
    		{
    			SubscribeToVariable<long>("rebootAttempts",parentLowerLink: "rebootAttemptsRange");
    		}
    
    		if (entity.hasRebootMode)
    		{
    			SubscribeToVariable<SOLNOTEC.BaseClass.EntityModel.SOLNOTECPingDeviceMonitoringPingTargetRebootMode>("rebootMode");
    		}
    
    		if (entity.hasClearPingTargets)
    		{
    			// Commands without arguments are registered with directCall only, since there is
    			// no named argument to map.
    			SubscribeToAction("clearPingTargets", directCall: (args) =>
    			                              {
    			                              	return entity.ClearPingTargets(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasDisable)
    		{
    			SubscribeToAction("disable", directCall: (args) =>
    			                              {
    			                              	return entity.Disable(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasEnable)
    		{
    			SubscribeToAction("enable", directCall: (args) =>
    			                              {
    			                              	return entity.Enable(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetPingDelay)
    		{
    			// The "method" form maps named arguments onto the entity call, and "directCall"
    			// hands the raw args through CreateFromArgs. The argument key is "delayDuration",
    			// not "pingDelay". Renaming it breaks callers that send the argument by name.
    			SubscribeToAction("setPingDelay", method: (args) => entity.SetPingDelay(
    "delayDuration",args), directCall: (args) =>
    			                              {
    			                              	return entity.SetPingDelay(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetPingInterval)
    		{
    			SubscribeToAction("setPingInterval", method: (args) => entity.SetPingInterval(
    "pingInterval",args), directCall: (args) =>
    			                              {
    			                              	return entity.SetPingInterval(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetPingRetries)
    		{
    			SubscribeToAction("setPingRetries", method: (args) => entity.SetPingRetries(
    "pingRetries",args), directCall: (args) =>
    			                              {
    			                              	return entity.SetPingRetries(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetPingTargets)
    		{
    			SubscribeToAction("setPingTargets", method: (args) => entity.SetPingTargets(
    "pingTargets",args), directCall: (args) =>
    			                              {
    			                              	return entity.SetPingTargets(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetPingTimeout)
    		{
    			SubscribeToAction("setPingTimeout", method: (args) => entity.SetPingTimeout(
    "pingTimeout",args), directCall: (args) =>
    			                              {
    			                              	return entity.SetPingTimeout(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetRebootAttempts)
    		{
    			SubscribeToAction("setRebootAttempts", method: (args) => entity.SetRebootAttempts(
    "rebootAttempts",args), directCall: (args) =>
    			                              {
    			                              	return entity.SetRebootAttempts(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetRebootMode)
    		{
    			// The argument key is "pingTargetRebootMode", not the action or variable name
    			// "rebootMode".
    			SubscribeToAction("setRebootMode", method: (args) => entity.SetRebootMode(
    "pingTargetRebootMode",args), directCall: (args) =>
    			                              {
    			                              	return entity.SetRebootMode(CreateFromArgs(args));
    			                              });
    		}
    
    		
    	}
    	
    	
    	/// <summary>
    	/// Pushes the current values for the keys registered in SubscribeToPingDeviceMonitoring.
    	/// Each key and each has-flag condition must match that method, or a state is sent for a
    	/// key that was never declared.
    	/// </summary>
    	private void SubscribeToPingDeviceMonitoringStates(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPingDeviceMonitoring entity)
    	{    
    		onConsole?.Invoke("["+Name+"] PingDeviceMonitoring States");
    
    		if (entity.hasFailedPingAttempts)
    		{
    			SubscribeToState<long>("failedPingAttempts", entity.failedPingAttempts);  
    		}
    
    		if (entity.hasIsEnabled)
    		{
    			SubscribeToState<bool>("isEnabled", entity.isEnabled);  
    		}
    
    		if (entity.hasNumberOfTargetsSupported)
    		{
    			SubscribeToState<long>("numberOfTargetsSupported", entity.numberOfTargetsSupported);  
    		}
    
    		if (entity.hasPingDelay)
    		{
    			SubscribeToState<long>("pingDelay", entity.pingDelay);  
    		}
    
    		// This uses the same either-flag condition as the range variable, so a set-only device
    		// still reports its bounds.
    		if (entity.hasPingDelay || entity.hasSetPingDelay)
    		{
    			SubscribeToStateRange("pingDelayRange", entity.pingDelayRange);
    		}
    
    		if (entity.hasPingInterval)
    		{
    			SubscribeToState<long>("pingInterval", entity.pingInterval);  
    		}
    
    		if (entity.hasPingInterval || entity.hasSetPingInterval)
    		{
    			SubscribeToStateRange("pingIntervalRange", entity.pingIntervalRange);
    		}
    
    		if (entity.hasPingRetries)
    		{
    			SubscribeToState<long>("pingRetries", entity.pingRetries);  
    		}
    
    		if (entity.hasPingRetries || entity.hasSetPingRetries)
    		{
    			SubscribeToStateRange("pingRetriesRange", entity.pingRetriesRange);
    		}
    
    		if (entity.hasPingTargets)
    		{
    			SubscribeToState<List<string>>("pingTargets", entity.pingTargets);  
    		}
    
    		if (entity.hasPingTimeout)
    		{
    			SubscribeToState<long>("pingTimeout", entity.pingTimeout);  
    		}
    
    		if (entity.hasPingTimeout || entity.hasSetPingTimeout)
    		{
    			SubscribeToStateRange("pingTimeoutRange", entity.pingTimeoutRange);
    		}
    
    		if (entity.hasRebootAttempts)
    		{
    			SubscribeToState<long>("rebootAttempts", entity.rebootAttempts);  
    		}
    
    		if (entity.hasRebootAttempts || entity.hasSetRebootAttempts)
    		{
    			SubscribeToStateRange("rebootAttemptsRange", entity.rebootAttemptsRange);
    		}
    
    		if (entity.hasRebootMode)
    		{
    			SubscribeToState<SOLNOTEC.BaseClass.EntityModel.SOLNOTECPingDeviceMonitoringPingTargetRebootMode>("rebootMode", entity.rebootMode);  
    		}
    
    	}
    
    	/// <summary>
    	/// Registers a switched power bank. The cycle delay is a double here, while the ping
    	/// watchdog timings are longs.
    	/// </summary>
    	private void SubscribeToPowerBank(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerBank entity)
    	{
    		onConsole?.Invoke("["+Name+"] PowerBank Capabilities");
    
    		// The range is registered before cyclePowerDelay, which links to it through
    		// parentLowerLink.
    		if (entity.hasCyclePowerDelay || entity.hasSetCyclePowerDelay)
    		{
    			SubscribeToVariableRange("cyclePowerDelayRange", entity.cyclePowerDelayRange);
    		}
    
    		if (entity.hasControlMode)
    		{
    			SubscribeToVariable<SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerBankControlMode>("controlMode");
    		}
    
    		if (entity.hasCyclePowerDelay)
    		{
    			SubscribeToVariable<double>("cyclePowerDelay",parentLowerLink: "cyclePowerDelayRange");
    		}
    
    		if (entity.hasIsOn)
    		{
    			SubscribeToVariable<bool>("isOn");
    		}
    
    		if (entity.hasNumberOfLoads)
    		{
    			SubscribeToVariable<long>("numberOfLoads");
    		}
    
    		if (entity.hasCyclePower)
    		{
    			SubscribeToAction("cyclePower", directCall: (args) =>
    			                              {
    			                              	return entity.CyclePower(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasOff)
    		{
    			SubscribeToAction("off", directCall: (args) =>
    			                              {
    			                              	return entity.Off(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasOn)
    		{
    			SubscribeToAction("on", directCall: (args) =>
    			                              {
    			                              	return entity.On(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetControlMode)
    		{
    			// The argument key matches the variable name "controlMode".
    			SubscribeToAction("setControlMode", method: (args) => entity.SetControlMode(
    "controlMode",args), directCall: (args) =>
    			                              {
    			                              	return entity.SetControlMode(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetCyclePowerDelay)
    		{
    			// The argument key "delayDuration" is the same key setPingDelay uses, but it
    			// belongs to a different entity and method.
    			SubscribeToAction("setCyclePowerDelay", method: (args) => entity.SetCyclePowerDelay(
    "delayDuration",args), directCall: (args) =>
    			                              {
    			                              	return entity.SetCyclePowerDelay(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasToggle)
    		{
    			SubscribeToAction("toggle", directCall: (args) =>
    			                              {
    			                              	return entity.Toggle(CreateFromArgs(args));
    			                              });
    		}
    
    		
    	}
    	
    	
    	/// <summary>
    	/// Each key here matches one registered in SubscribeToPowerBank. Actions carry no state.
    	/// </summary>
    	private void SubscribeToPowerBankStates(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerBank entity)
    	{    
    		onConsole?.Invoke("["+Name+"] PowerBank States");
    
    		if (entity.hasControlMode)
    		{
    			SubscribeToState<SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerBankControlMode>("controlMode", entity.controlMode);  
    		}
    
    		if (entity.hasCyclePowerDelay)
    		{
    			SubscribeToState<double>("cyclePowerDelay", entity.cyclePowerDelay);  
    		}
    
    		if (entity.hasCyclePowerDelay || entity.hasSetCyclePowerDelay)
    		{
    			SubscribeToStateRange("cyclePowerDelayRange", entity.cyclePowerDelayRange);
    		}
    
    		if (entity.hasIsOn)
    		{
    			SubscribeToState<bool>("isOn", entity.isOn);  
    		}
    
    		if (entity.hasNumberOfLoads)
    		{
    			SubscribeToState<long>("numberOfLoads", entity.numberOfLoads);  
    		}
    
    	}
    
    	/// <summary>
    	/// Registers a container of banks. Its banks are registered as a collection, not as single
    	/// variables.
    	/// </summary>
    	private void SubscribeToPowerBankContainer(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerBankContainer entity)
    	{
    		onConsole?.Invoke("["+Name+"] PowerBankContainer Capabilities");
    
    		// The collection is registered through SubscribeToCollection here, and its states are
    		// registered through SubscribeToCollectionStates in the States method. Both use the
    		// key "banks".
    		if (entity.hasBanks)
    		{
    			SubscribeToCollection("banks", entity.banks);
    		}
    
    		if (entity.hasPowerOnSequence)
    		{
    			SubscribeToVariable<List<string>>("powerOnSequence");
    		}
    
    		if (entity.hasSetPowerOnSequence)
    		{
    			SubscribeToAction("setPowerOnSequence", method: (args) => entity.SetPowerOnSequence(
    "powerOnSequence",args), directCall: (args) =>
    			                              {
    			                              	return entity.SetPowerOnSequence(CreateFromArgs(args));
    			                              });
    		}
    
    		
    	}
    	
    	
    	/// <summary>
    	/// The banks and powerOnSequence states follow the same has-flags as the capability method.
    	/// </summary>
    	private void SubscribeToPowerBankContainerStates(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerBankContainer entity)
    	{    
    		onConsole?.Invoke("["+Name+"] PowerBankContainer States");
    
    		if (entity.hasBanks)
    		{
    			SubscribeToCollectionStates("banks", entity.banks);
    		}
    
    		if (entity.hasPowerOnSequence)
    		{
    			// Unlike the other states, this value passes through
    			// GetPowerBankContainerByconsoleResponse_powerOnSequence instead of going out
    			// directly from the entity.
    			SubscribeToState<List<string>>("powerOnSequence", GetPowerBankContainerByconsoleResponse_powerOnSequence(entity.powerOnSequence));  
    		}
    
    	}
    
    	/// <summary>
    	/// Registers the fault flags and their thresholds. The thresholds have no range variables,
    	/// so no parentLowerLink is set on them.
    	/// </summary>
    	private void SubscribeToPowerFaults(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerFaults entity)
    	{
    		onConsole?.Invoke("["+Name+"] PowerFaults Capabilities");
    
    		if (entity.hasIsDisabledByFault)
    		{
    			SubscribeToVariable<bool>("isDisabledByFault");
    		}
    
    		if (entity.hasIsHighDcOffset)
    		{
    			SubscribeToVariable<bool>("isHighDcOffset");
    		}
    
    		if (entity.hasIsOverCurrent)
    		{
    			SubscribeToVariable<bool>("isOverCurrent");
    		}
    
    		if (entity.hasIsOverHumidity)
    		{
    			SubscribeToVariable<bool>("isOverHumidity");
    		}
    
    		if (entity.hasIsOverTemperature)
    		{
    			SubscribeToVariable<bool>("isOverTemperature");
    		}
    
    		if (entity.hasIsOverVoltage)
    		{
    			SubscribeToVariable<bool>("isOverVoltage");
    		}
    
    		if (entity.hasIsUnderVoltage)
    		{
    			SubscribeToVariable<bool>("isUnderVoltage");
    		}
    
    		// Each threshold variable depends only on its read flag. A device that can set a
    		// threshold but does not report it gets the action without a variable.
    		if (entity.hasOverCurrentThreshold)
    		{
    			SubscribeToVariable<double>("overCurrentThreshold");
    		}
    
    		if (entity.hasOverHumidityThreshold)
    		{
    			SubscribeToVariable<double>("overHumidityThreshold");
    		}
    
    		if (entity.hasOverTemperatureThreshold)
    		{
    			SubscribeToVariable<double>("overTemperatureThreshold");
    		}
    
    		if (entity.hasOverVoltageThreshold)
    		{
    			SubscribeToVariable<double>("overVoltageThreshold");
    		}
    
    		if (entity.hasUnderVoltageThreshold)
    		{
    			SubscribeToVariable<double>("underVoltageThreshold");
    		}
    
    		// Each setter's argument key equals the threshold variable name it changes.
    		if (entity.hasSetOverCurrentThreshold)
    		{
    			SubscribeToAction("setOverCurrentThreshold", method: (args) => entity.SetOverCurrentThreshold(
    "overCurrentThreshold",args), directCall: (args) =>
    			                              {
    			                              	return entity.SetOverCurrentThreshold(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetOverHumidityThreshold)
    		{
    			SubscribeToAction("setOverHumidityThreshold", method: (args) => entity.SetOverHumidityThreshold(
    "overHumidityThreshold",args), directCall: (args) =>
    			                              {
    			                              	return entity.SetOverHumidityThreshold(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetOverTemperatureThreshold)
    		{
    			SubscribeToAction("setOverTemperatureThreshold", method: (args) => entity.SetOverTemperatureThreshold(
    "overTemperatureThreshold",args), directCall: (args) =>
    			                              {
    			                              	return entity.SetOverTemperatureThreshold(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetOverVoltageThreshold)
    		{
    			SubscribeToAction("setOverVoltageThreshold", method: (args) => entity.SetOverVoltageThreshold(
    "overVoltageThreshold",args), directCall: (args) =>
    			                              {
    			                              	return entity.SetOverVoltageThreshold(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasSetUnderVoltageThreshold)
    		{
    			SubscribeToAction("setUnderVoltageThreshold", method: (args) => entity.SetUnderVoltageThreshold(
    "underVoltageThreshold",args), directCall: (args) =>
    			                              {
    			                              	return entity.SetUnderVoltageThreshold(CreateFromArgs(args));
    			                              });
    		}
    
    		
    	}
    	
    	
    	/// <summary>
    	/// The keys match SubscribeToPowerFaults one for one: seven booleans and five doubles.
    	/// </summary>
    	private void SubscribeToPowerFaultsStates(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerFaults entity)
    	{    
    		onConsole?.Invoke("["+Name+"] PowerFaults States");
    
    		if (entity.hasIsDisabledByFault)
    		{
    			SubscribeToState<bool>("isDisabledByFault", entity.isDisabledByFault);  
    		}
    
    		if (entity.hasIsHighDcOffset)
    		{
    			SubscribeToState<bool>("isHighDcOffset", entity.isHighDcOffset);  
    		}
    
    		if (entity.hasIsOverCurrent)
    		{
    			SubscribeToState<bool>("isOverCurrent", entity.isOverCurrent);  
    		}
    
    		if (entity.hasIsOverHumidity)
    		{
    			SubscribeToState<bool>("isOverHumidity", entity.isOverHumidity);  
    		}
    
    		if (entity.hasIsOverTemperature)
    		{
    			SubscribeToState<bool>("isOverTemperature", entity.isOverTemperature);  
    		}
    
    		if (entity.hasIsOverVoltage)
    		{
    			SubscribeToState<bool>("isOverVoltage", entity.isOverVoltage);  
    		}
    
    		if (entity.hasIsUnderVoltage)
    		{
    			SubscribeToState<bool>("isUnderVoltage", entity.isUnderVoltage);  
    		}
    
    		if (entity.hasOverCurrentThreshold)
    		{
    			SubscribeToState<double>("overCurrentThreshold", entity.overCurrentThreshold);  
    		}
    
    		if (entity.hasOverHumidityThreshold)
    		{
    			SubscribeToState<double>("overHumidityThreshold", entity.overHumidityThreshold);  
    		}
    
    		if (entity.hasOverTemperatureThreshold)
    		{
    			SubscribeToState<double>("overTemperatureThreshold", entity.overTemperatureThreshold);  
    		}
    
    		if (entity.hasOverVoltageThreshold)
    		{
    			SubscribeToState<double>("overVoltageThreshold", entity.overVoltageThreshold);  
    		}
    
    		if (entity.hasUnderVoltageThreshold)
    		{
    			SubscribeToState<double>("underVoltageThreshold", entity.underVoltageThreshold);  
    		}
    
    	}
    
    	/// <summary>
    	/// A PoE port is read-only here. It registers no actions.
    	/// </summary>
    	private void SubscribeToPowerOverEthernetPort(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerOverEthernetPort entity)
    	{
    		onConsole?.Invoke("["+Name+"] PowerOverEthernetPort Capabilities");
    
    		if (entity.hasDeviceAttached)
    		{
    			SubscribeToVariable<SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerOverEthernetPortAttachmentStatus>("deviceAttached");
    		}
    
    		if (entity.hasEffectivePowerAllocation)
    		{
    			SubscribeToVariable<double>("effectivePowerAllocation");
    		}
    
    		if (entity.hasPowerClass)
    		{
    			SubscribeToVariable<long>("powerClass");
    		}
    
    		
    	}
    	
    	
    	/// <summary>
    	/// The three states mirror the three variables registered in
    	/// SubscribeToPowerOverEthernetPort.
    	/// </summary>
    	private void SubscribeToPowerOverEthernetPortStates(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerOverEthernetPort entity)
    	{    
    		onConsole?.Invoke("["+Name+"] PowerOverEthernetPort States");
    
    		if (entity.hasDeviceAttached)
    		{
    			SubscribeToState<SOLNOTEC.BaseClass.EntityModel.SOLNOTECPowerOverEthernetPortAttachmentStatus>("deviceAttached", entity.deviceAttached);  
    		}
    
    		if (entity.hasEffectivePowerAllocation)
    		{
    			SubscribeToState<double>("effectivePowerAllocation", entity.effectivePowerAllocation);  
    		}
    
    		if (entity.hasPowerClass)
    		{
    			SubscribeToState<long>("powerClass", entity.powerClass);  
    		}
    
    	}
    
    	/// <summary>
    	/// The Ethernet controller exposes only actions. Its States method therefore only writes
    	/// the console line.
    	/// </summary>
    	private void SubscribeToPlatformEthernetController(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPlatformEthernetController entity)
    	{
    		onConsole?.Invoke("["+Name+"] PlatformEthernetController Capabilities");
    
    		if (entity.hasAddDevice)
    		{
    			// This is the only action registered with authorized: true. Its three argument
    			// keys are given in the order "sessionId", "timeoutMs", "devicePortIndex", and
    			// this order must match the AddDevice overload that takes names.
    			SubscribeToAction("addDevice", method: (args) => entity.AddDevice(
    "sessionId","timeoutMs","devicePortIndex"
    
                ,args), authorized: true, directCall: (args) =>
    			                              {
    			                              	return entity.AddDevice(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasRemoveDevice)
    		{
    			// The wireless controller registers the same "removeDevice" key with a "deviceId"
    			// argument, but on its own entity.
    			SubscribeToAction("removeDevice", method: (args) => entity.RemoveDevice(
    "deviceId",args), directCall: (args) =>
    			                              {
    			                              	return entity.RemoveDevice(CreateFromArgs(args));
    			                              });
    		}
    
    		
    	}
    	
    	
    	/// <summary>
    	/// No variables are registered for this entity, so there are no states to push.
    	/// </summary>
    	private void SubscribeToPlatformEthernetControllerStates(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPlatformEthernetController entity)
    	{    
    		onConsole?.Invoke("["+Name+"] PlatformEthernetController States");
    
    	}
    
    	/// <summary>
    	/// Pairing registers a single boolean variable and two commands that take no arguments.
    	/// </summary>
    	private void SubscribeToPlatformPairing(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPlatformPairing entity)
    	{
    		onConsole?.Invoke("["+Name+"] PlatformPairing Capabilities");
    
    		if (entity.hasIsPairing)
    		{
    			SubscribeToVariable<bool>("isPairing");
    		}
    
    		if (entity.hasDisablePairing)
    		{
    			SubscribeToAction("disablePairing", directCall: (args) =>
    			                              {
    			                              	return entity.DisablePairing(CreateFromArgs(args));
    			                              });
    		}
    
    		if (entity.hasEnablePairing)
    		{
    			SubscribeToAction("enablePairing", directCall: (args) =>
    			                              {
    			                              	return entity.EnablePairing(CreateFromArgs(args));
    			                              });
    		}
    
    		
    	}
    	
    	
    	/// <summary>
    	/// Only isPairing carries state. The enable and disable commands do not.
    	/// </summary>
    	private void SubscribeToPlatformPairingStates(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPlatformPairing entity)
    	{    
    		onConsole?.Invoke("["+Name+"] PlatformPairing States");
    
    		if (entity.hasIsPairing)
    		{
    			SubscribeToState<bool>("isPairing", entity.isPairing);  
    		}
    
    	}
    
    	/// <summary>
    	/// This entity has only one action, which takes the "deviceId" argument.
    	/// </summary>
    	private void SubscribeToPlatformWirelessController(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPlatformWirelessController entity)
    	{
    		onConsole?.Invoke("["+Name+"] PlatformWirelessController Capabilities");
    
    		if (entity.hasRemoveDevice)
    		{
    			SubscribeToAction("removeDevice", method: (args) => entity.RemoveDevice(
    "deviceId",args), directCall: (args) =>
    			                              {
    			                              	return entity.RemoveDevice(CreateFromArgs(args));
    			                              });
    		}
    
    		
    	}
    	
    	
    	/// <summary>
    	/// Like the Ethernet controller, this entity has no variables, so this method only logs.
    	/// </summary>
    	private void SubscribeToPlatformWirelessControllerStates(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPlatformWirelessController entity)
    	{    
    		onConsole?.Invoke("["+Name+"] PlatformWirelessController States");
    
    	}
    
    	/// <summary>
    	/// A pool registers variables and a collection, but no actions.
    	/// </summary>
    	private void SubscribeToPool(SOLNOTEC.BaseClass.EntityModel.SOLNOTECPool entity)
    	{
    		onConsole?.Invoke("["+Name+"] Pool Capabilities");
    
    		// The "isEnabled" key is also used by the ping watchdog. The two are registered on
    		// separate entities.
    		if (entity.hasIsEnabled)
    		{
    			SubscribeToVariable<bool>("isEnabled");
    		}
    
    		if (entity.hasParts)
    		{
    			// The parts are registered as a collection, like banks on the power bank
    			// container.
    			SubscribeToCollection("parts", entity.parts);
    		}
    
    		// The sections are registered as one dictionary-typed variable keyed by string, not as
    		// a collection.
    		if (entity.hasSections)
    		{
    			SubscribeToVariable<Dictionary<string, SOLNOTEC.BaseClass.EntityModel.SOLNOTECPoolSection>>("sections");
    		}
    
    		if (entity.hasType)
    		{
    			SubscribeToVariable<SOLNOTEC.BaseClass.EntityModel.SOLNOTECPoolType>("type");
    		}
    
    		
    	}
    }
}

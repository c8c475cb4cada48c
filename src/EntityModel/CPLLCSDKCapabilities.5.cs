namespace SOLNOTEC.SDK.EntityModel
{
	using Crestron.DeviceDrivers.EntityModel;
	using Crestron.DeviceDrivers.EntityModel.Data;
	using Crestron.DeviceDrivers.SDK;

	using Newtonsoft.Json.Linq;

	using System;
	using System.Collections.Generic;

	using SOLNOTEC.BaseClass.EntityModel;

	public partial class CPLLCSDKCapabilities : IDisposable
	{
		#region Menu Versions

		/// <summary>
		/// Declares one command per menu key the device reports. Keys whose flag is false get no
		/// command, so the entity exposes only what the device supports.
		/// </summary>
		private void SetConfiguration(SOLNOTECMenuButton b)
        {
            onConsole?.Invoke("Starting Set Configuration " + Name + "." + "MenuButton" + "\r\n");

			// Each key press forwards a fixed action value to the transport. The command argument
			// is ignored.
			if (b.hasBack)
				SetConfiguration("back", a => DriverSDKCommandTransport.ReceiveBack(SOLNOTECMenuButtonAction.back), null, false);

			if (b.hasClear)
				SetConfiguration("clear", a => DriverSDKCommandTransport.ReceiveClear(SOLNOTECMenuButtonAction.clear), null, false);

			if (b.hasDown)
				SetConfiguration("down", a => DriverSDKCommandTransport.ReceiveDown(SOLNOTECMenuButtonAction.down), null, false);

			if (b.hasExit)
				SetConfiguration("exit", a => DriverSDKCommandTransport.ReceiveExit(SOLNOTECMenuButtonAction.exit), null, false);

			if (b.hasHome)
				SetConfiguration("home", a => DriverSDKCommandTransport.ReceiveHome(SOLNOTECMenuButtonAction.home), null, false);

			if (b.hasInfo)
				SetConfiguration("info", a => DriverSDKCommandTransport.ReceiveInfo(SOLNOTECMenuButtonAction.info), null, false);

			if (b.hasLeft)
				SetConfiguration("left", a => DriverSDKCommandTransport.ReceiveLeft(SOLNOTECMenuButtonAction.left), null, false);

			if (b.hasMenu)
				SetConfiguration("menu", a => DriverSDKCommandTransport.ReceiveMenu(SOLNOTECMenuButtonAction.menu), null, false);

			if (b.hasOptions)
				SetConfiguration("options", a => DriverSDKCommandTransport.ReceiveOptions(SOLNOTECMenuButtonAction.options), null, false);

			if (b.hasPageDown)
				SetConfiguration("pageDown", a => DriverSDKCommandTransport.ReceivePageDown(SOLNOTECMenuButtonAction.pageDown), null, false);

			if (b.hasPageUp)
				SetConfiguration("pageUp", a => DriverSDKCommandTransport.ReceivePageUp(SOLNOTECMenuButtonAction.pageUp), null, false);

			if (b.hasPopupMenu)
				SetConfiguration("popupMenu", a => DriverSDKCommandTransport.ReceivePopupMenu(SOLNOTECMenuButtonAction.popupMenu), null, false);

			if (b.hasRight)
				SetConfiguration("right", a => DriverSDKCommandTransport.ReceiveRight(SOLNOTECMenuButtonAction.right), null, false);

			if (b.hasSearch)
				SetConfiguration("search", a => DriverSDKCommandTransport.ReceiveSearch(SOLNOTECMenuButtonAction.search), null, false);

			if (b.hasSelect)
				SetConfiguration("select", a => DriverSDKCommandTransport.ReceiveSelect(SOLNOTECMenuButtonAction.select), null, false);

			if (b.hasSettings)
				SetConfiguration("settings", a => DriverSDKCommandTransport.ReceiveSettings(SOLNOTECMenuButtonAction.settings), null, false);

			if (b.hasTopMenu)
				SetConfiguration("topMenu", a => DriverSDKCommandTransport.ReceiveTopMenu(SOLNOTECMenuButtonAction.topMenu), null, false);

			if (b.hasUp)
				SetConfiguration("up", a => DriverSDKCommandTransport.ReceiveUp(SOLNOTECMenuButtonAction.up), null, false);
		}

		/// <summary>
		/// Menu keys are commands only and carry no state, so there is nothing to publish beyond
		/// the log line.
		/// </summary>
		private void GetConfiguration(SOLNOTECMenuButton b)
        {
            onConsole?.Invoke("Starting Get Configuration " + Name + "." + "MenuButton" + "\r\n");

		}

		#endregion

		#region Keypad Versions

		/// <summary>
		/// Declares the keypad's enteredText property and one command per reported key.
		/// </summary>
		private void SetConfiguration(SOLNOTECNumericKeypad b)
        {
            onConsole?.Invoke("Starting Set Configuration " + Name + "." + "NumericKeypad" + "\r\n");

			// enteredText is the keypad's only value. Everything else below is a command.
			if (b.hasText)
				SetConfiguration<String>("enteredText");

			if (b.hasAsterisk)
				SetConfiguration("pressAsterisk", a => DriverSDKCommandTransport.ReceivePressAsterisk(SOLNOTECNumericKeypadAction.pressAsterisk), null, false);

			if (b.hasBackspace)
				SetConfiguration("pressBackspace", a => DriverSDKCommandTransport.ReceivePressBackspace(SOLNOTECNumericKeypadAction.pressBackspace), null, false);

			if (b.hasClear)
				SetConfiguration("pressClear", a => DriverSDKCommandTransport.ReceivePressClear(SOLNOTECNumericKeypadAction.pressClear), null, false);

			if (b.hasComma)
				SetConfiguration("pressComma", a => DriverSDKCommandTransport.ReceivePressComma(SOLNOTECNumericKeypadAction.pressComma), null, false);

			if (b.hasEnter)
				SetConfiguration("pressEnter", a => DriverSDKCommandTransport.ReceivePressEnter(SOLNOTECNumericKeypadAction.pressEnter), null, false);

			if (b.hasHyphen)
				SetConfiguration("pressHyphen", a => DriverSDKCommandTransport.ReceivePressHyphen(SOLNOTECNumericKeypadAction.pressHyphen), null, false);

			if (b.hasNumber)
				SetConfiguration("pressNumber", a => DriverSDKCommandTransport.ReceivePressNumber(SOLNOTECNumericKeypadAction.pressNumber), null, false);

			if (b.hasPeriod)
				SetConfiguration("pressPeriod", a => DriverSDKCommandTransport.ReceivePressPeriod(SOLNOTECNumericKeypadAction.pressPeriod), null, false);

			if (b.hasPound)
				SetConfiguration("pressPound", a => DriverSDKCommandTransport.ReceivePressPound(SOLNOTECNumericKeypadAction.pressPound), null, false);
		}

		/// <summary>
		/// Only enteredText is published, because the keypad's other members are commands.
		/// </summary>
		private void GetConfiguration(SOLNOTECNumericKeypad b)
        {
            onConsole?.Invoke("Starting Get Configuration " + Name + "." + "NumericKeypad" + "\r\n");

			if (b.hasText)
				UpdateValue("enteredText", b.text);
		}

		#endregion

		#region Light Dimmer Versions

		/// <summary>
		/// Declares dimmer level properties, their ranges, the raise/lower time and the setter
		/// commands. Each is gated on the device's has-flags.
		/// </summary>
		private void SetConfiguration(SOLNOTECLightDimmerConfiguration b)
        {
            onConsole?.Invoke("Starting Set Configuration " + Name + "." + "LightDimmerConfiguration" + "\r\n");

			// A range is declared when either the value or its setter is reported, so a device
			// that only offers setMaximumLevel still gets maximumLevelRange. It is declared ahead
			// of the property below that names it.
			if (b.hasMaximumLevel || b.hasSetMaximumLevel)
				SetConfiguration("maximumLevelRange", b.maximumLevelRange);

			if (b.hasMinimumLevel || b.hasSetMinimumLevel)
				SetConfiguration("minimumLevelRange", b.minimumLevelRange);

			// The second argument names the range property declared above. If that range is
			// declared but this flag is false, the range stands without a value property.
			if (b.hasMaximumLevel)
				SetConfiguration<double>("maximumLevel", "maximumLevelRange");

			if (b.hasMinimumLevel)
				SetConfiguration<double>("minimumLevel", "minimumLevelRange");

			if (b.hasRaiseLowerTime)
				SetConfiguration<long>("raiseLowerTime", null, null, null, "raiseLowerTimeRange");

			// Setter commands pass this.Discover where key-press commands pass null.
			if (b.hasSetMaximumLevel)
				SetConfiguration("setMaximumLevel", a => DriverSDKCommandTransport.ReceiveSetMaximumLevel(SOLNOTECLightDimmerConfigurationAction.setMaximumLevel), this.Discover, false);

			if (b.hasSetMinimumLevel)
				SetConfiguration("setMinimumLevel", a => DriverSDKCommandTransport.ReceiveSetMinimumLevel(SOLNOTECLightDimmerConfigurationAction.setMinimumLevel), this.Discover, false);

			if (b.hasSetRaiseLowerTime)
				SetConfiguration("setRaiseLowerTime", a => DriverSDKCommandTransport.ReceiveSetRaiseLowerTime(SOLNOTECLightDimmerConfigurationAction.setRaiseLowerTime), this.Discover, false);
		}

		/// <summary>
		/// Publishes current dimmer values using the same flags that declared them, so no value is
		/// sent for an undeclared property.
		/// </summary>
		private void GetConfiguration(SOLNOTECLightDimmerConfiguration b)
        {
            onConsole?.Invoke("Starting Get Configuration " + Name + "." + "LightDimmerConfiguration" + "\r\n");

			if (b.hasMaximumLevel)
				UpdateValue("maximumLevel", b.maximumLevel);

			// Same condition as the declaration in SetConfiguration, so a range is only updated
			// when it was declared. Keep the two conditions matched when editing either.
			if (b.hasMaximumLevel || b.hasSetMaximumLevel)
				UpdateValue("maximumLevelRange", b.maximumLevelRange);

			if (b.hasMinimumLevel)
				UpdateValue("minimumLevel", b.minimumLevel);

			if (b.hasMinimumLevel || b.hasSetMinimumLevel)
				UpdateValue("minimumLevelRange", b.minimumLevelRange);

			if (b.hasRaiseLowerTime)
				UpdateValue("raiseLowerTime", b.raiseLowerTime);
		}

		#endregion

		#region Network Adapter Information Versions

		/// <summary>
		/// The adapters property is a map from a string key to adapter details, declared as one
		/// property.
		/// </summary>
		private void SetConfiguration(SOLNOTECNetworkAdapterInformation b)
        {
            onConsole?.Invoke("Starting Set Configuration " + Name + "." + "NetworkAdapterInformation" + "\r\n");

			if (b.hasAdapters)
				SetConfiguration<Dictionary<String, SOLNOTECNetworkAdapterInformationAdapter>>("adapters");
		}

		private void GetConfiguration(SOLNOTECNetworkAdapterInformation b)
        {
            onConsole?.Invoke("Starting Get Configuration " + Name + "." + "NetworkAdapterInformation" + "\r\n");

			if (b.hasAdapters)
				UpdateValue("adapters", b.adapters);
		}

		#endregion

		#region Network Port Versions

		/// <summary>
		/// Declares status properties for a single port and its enable/disable commands.
		/// </summary>
		private void SetConfiguration(SOLNOTECNetworkPort b)
        {
            onConsole?.Invoke("Starting Set Configuration " + Name + "." + "NetworkPort" + "\r\n");

			if (b.hasIsEnabled)
				SetConfiguration<Boolean>("isEnabled");

			if (b.hasIsLinkUp)
				SetConfiguration<Boolean>("isLinkUp");

			if (b.hasNumber)
				SetConfiguration<long>("number");

			if (b.hasPhysicalStatus)
				SetConfiguration<SOLNOTECNetworkPortEthernetPhysicalProperties>("physicalStatus");

			if (b.hasDisable)
				SetConfiguration("disable", null, a => DriverSDKCommandTransport.ReceiveDisable(SOLNOTECNetworkPortAction.disable), false);

			if (b.hasEnable)
				SetConfiguration("enable", null, a => DriverSDKCommandTransport.ReceiveEnable(SOLNOTECNetworkPortAction.enable), false);
		}

		/// <summary>
		/// Publishes port status. Commands have no value, so only the four properties are updated.
		/// </summary>
		private void GetConfiguration(SOLNOTECNetworkPort b)
        {
            onConsole?.Invoke("Starting Get Configuration " + Name + "." + "NetworkPort" + "\r\n");

			if (b.hasIsEnabled)
				UpdateValue("isEnabled", b.isEnabled);

			if (b.hasIsLinkUp)
				UpdateValue("isLinkUp", b.isLinkUp);

			if (b.hasNumber)
				UpdateValue("number", b.number);

			if (b.hasPhysicalStatus)
				UpdateValue("physicalStatus", b.physicalStatus);
		}

		/// <summary>
		/// Hands the port collection to the overload that takes a name and the ports, rather than
		/// declaring a single property.
		/// </summary>
		private void SetConfiguration(SOLNOTECNetworkPortContainer b)
        {
            onConsole?.Invoke("Starting Set Configuration " + Name + "." + "NetworkPortContainer" + "\r\n");

			if (b.hasPorts)
				SetConfiguration("ports", b.ports);
		}

		/// <summary>
		/// Mirrors SetConfiguration: the ports collection is published through the named overload
		/// under "ports".
		/// </summary>
		private void GetConfiguration(SOLNOTECNetworkPortContainer b)
        {
            onConsole?.Invoke("Starting Get Configuration " + Name + "." + "NetworkPortContainer" + "\r\n");

			if (b.hasPorts)
				GetConfiguration("ports", b.ports);
		}

		#endregion

		#region Occupancy Sensor Configuration Versions

		/// <summary>
		/// Declares occupancy sensor settings and setter commands. The supported list and timeout
		/// type are declared only when the device reports them.
		/// </summary>
		private void SetConfiguration(SOLNOTECOccupancySensorConfiguration b)
        {
            onConsole?.Invoke("Starting Set Configuration " + Name + "." + "OccupancySensorConfiguration" + "\r\n");

			// As with the dimmer, the range exists when either the timeout value or its setter is
			// reported, and is declared before programmaticTimeout, which names it.
			if (b.hasProgrammaticTimeout || b.hasSetProgrammaticTimeout)
				SetConfiguration("programmaticTimeoutRange", b.programmaticTimeoutRange);

			if (b.hasIndicatorOperation)
				SetConfiguration<SOLNOTECOccupancySensorConfigurationIndicatorOperation>("indicatorOperation");

			if (b.hasLocalTimeout)
				SetConfiguration<String>("localTimeout");

			// The range name is passed in two argument positions here, whereas raiseLowerTime
			// passes it only in the last.
			if (b.hasProgrammaticTimeout)
				SetConfiguration<long>("programmaticTimeout", "programmaticTimeoutRange", null, null, "programmaticTimeoutRange");

			if (b.hasSupportedIndicatorOperations)
				SetConfiguration<List<SOLNOTECOccupancySensorConfigurationIndicatorOperation>>("supportedIndicatorOperations");

			if (b.hasTimeoutType)
				SetConfiguration<SOLNOTECOccupancySensorConfigurationTimeoutType>("timeoutType");

			if (b.hasSetIndicatorOperation)
				SetConfiguration("setIndicatorOperation", a => DriverSDKCommandTransport.ReceiveSetIndicatorOperation(SOLNOTECOccupancySensorConfigurationAction.setIndicatorOperation), this.Discover, false);

			if (b.hasSetProgrammaticTimeout)
				SetConfiguration("setProgrammaticTimeout", a => DriverSDKCommandTransport.ReceiveSetProgrammaticTimeout(SOLNOTECOccupancySensorConfigurationAction.setProgrammaticTimeout), this.Discover, false);

			if (b.hasSetTimeoutType)
				SetConfiguration("setTimeoutType", a => DriverSDKCommandTransport.ReceiveSetTimeoutType(SOLNOTECOccupancySensorConfigurationAction.setTimeoutType), this.Discover, false);
		}

		/// <summary>
		/// Publishes the occupancy settings declared in SetConfiguration, using the same flags for
		/// each.
		/// </summary>
		private void GetConfiguration(SOLNOTECOccupancySensorConfiguration b)
        {
            onConsole?.Invoke("Starting Get Configuration " + Name + "." + "OccupancySensorConfiguration" + "\r\n");

			if (b.hasIndicatorOperation)
				UpdateValue("indicatorOperation", b.indicatorOperation);

			if (b.hasLocalTimeout)
				UpdateValue("localTimeout", b.localTimeout);

			if (b.hasProgrammaticTimeout)
				UpdateValue("programmaticTimeout", b.programmaticTimeout);

			// Uses the same either-flag condition as the range declaration in SetConfiguration.
			if (b.hasProgrammaticTimeout || b.hasSetProgrammaticTimeout)
				UpdateValue("programmaticTimeoutRange", b.programmaticTimeoutRange);

			if (b.hasSupportedIndicatorOperations)
				UpdateValue("supportedIndicatorOperations", b.supportedIndicatorOperations);

			if (b.hasTimeoutType)
				UpdateValue("timeoutType", b.timeoutType);
		}

		#endregion
	}
}

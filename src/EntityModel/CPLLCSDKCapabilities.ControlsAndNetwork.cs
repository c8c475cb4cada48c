/*
 * Turns capability descriptors for menu buttons, numeric keypads, light dimmer settings, network
 * adapter information, network ports and occupancy sensor settings into entity-model declarations
 * and published values. Each capability has a pair of overloads. SetConfiguration reads the
 * descriptor's has* flags and declares the matching properties, range properties and actions.
 * GetConfiguration reads the same flags and publishes the current values under the same names.
 * Every action lambda ignores its argument and forwards a fixed action enum member to the matching
 * Receive method on DriverSDKCommandTransport. Because Get publishes under names that Set
 * declares, a flag or name changed in one overload must be changed in the other.
 */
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

		private void SetConfiguration(SOLNOTECMenuButton b)
        {
            // Logging is skipped when onConsole is null. For a Name of "Den", the message is
            // "Starting Set Configuration Den.MenuButton" followed by CRLF.
            onConsole?.Invoke("Starting Set Configuration " + Name + "." + "MenuButton" + "\r\n");

			// Each flag is tested on its own, so any mix of buttons can be declared. A descriptor
			// with every flag false declares nothing. The action name string, the Receive method
			// and the enum member must agree for each button.
			if (b.hasBack)
				addAction("back", null, a => DriverSDKCommandTransport.ReceiveBack(SOLNOTECMenuButtonAction.back), false);

			if (b.hasClear)
				addAction("clear", null, a => DriverSDKCommandTransport.ReceiveClear(SOLNOTECMenuButtonAction.clear), false);

			if (b.hasDown)
				addAction("down", null, a => DriverSDKCommandTransport.ReceiveDown(SOLNOTECMenuButtonAction.down), false);

			if (b.hasExit)
				addAction("exit", null, a => DriverSDKCommandTransport.ReceiveExit(SOLNOTECMenuButtonAction.exit), false);

			if (b.hasHome)
				addAction("home", null, a => DriverSDKCommandTransport.ReceiveHome(SOLNOTECMenuButtonAction.home), false);

			if (b.hasInfo)
				addAction("info", null, a => DriverSDKCommandTransport.ReceiveInfo(SOLNOTECMenuButtonAction.info), false);

			if (b.hasLeft)
				addAction("left", null, a => DriverSDKCommandTransport.ReceiveLeft(SOLNOTECMenuButtonAction.left), false);

			if (b.hasMenu)
				addAction("menu", null, a => DriverSDKCommandTransport.ReceiveMenu(SOLNOTECMenuButtonAction.menu), false);

			if (b.hasOptions)
				addAction("options", null, a => DriverSDKCommandTransport.ReceiveOptions(SOLNOTECMenuButtonAction.options), false);

			if (b.hasPageDown)
				addAction("pageDown", null, a => DriverSDKCommandTransport.ReceivePageDown(SOLNOTECMenuButtonAction.pageDown), false);

			if (b.hasPageUp)
				addAction("pageUp", null, a => DriverSDKCommandTransport.ReceivePageUp(SOLNOTECMenuButtonAction.pageUp), false);

			if (b.hasPopupMenu)
				addAction("popupMenu", null, a => DriverSDKCommandTransport.ReceivePopupMenu(SOLNOTECMenuButtonAction.popupMenu), false);

			if (b.hasRight)
				addAction("right", null, a => DriverSDKCommandTransport.ReceiveRight(SOLNOTECMenuButtonAction.right), false);

			if (b.hasSearch)
				addAction("search", null, a => DriverSDKCommandTransport.ReceiveSearch(SOLNOTECMenuButtonAction.search), false);

			if (b.hasSelect)
				addAction("select", null, a => DriverSDKCommandTransport.ReceiveSelect(SOLNOTECMenuButtonAction.select), false);

			if (b.hasSettings)
				addAction("settings", null, a => DriverSDKCommandTransport.ReceiveSettings(SOLNOTECMenuButtonAction.settings), false);

			if (b.hasTopMenu)
				addAction("topMenu", null, a => DriverSDKCommandTransport.ReceiveTopMenu(SOLNOTECMenuButtonAction.topMenu), false);

			if (b.hasUp)
				addAction("up", null, a => DriverSDKCommandTransport.ReceiveUp(SOLNOTECMenuButtonAction.up), false);
		}

		private void GetConfiguration(SOLNOTECMenuButton b)
        {
            // The menu Set overload declares only actions, which carry no state. That leaves this
            // overload nothing to publish beyond the log line.
            onConsole?.Invoke("Starting Get Configuration " + Name + "." + "MenuButton" + "\r\n");

		}

		#endregion

		#region Keypad Versions

		private void SetConfiguration(SOLNOTECNumericKeypad b)
        {
            onConsole?.Invoke("Starting Set Configuration " + Name + "." + "NumericKeypad" + "\r\n");

			// enteredText is the only keypad state. It is declared as a string property, and the
			// matching Get overload publishes b.text under this name.
			if (b.hasText)
				addProperty<String>("enteredText");

			if (b.hasAsterisk)
				addAction("pressAsterisk", null, a => DriverSDKCommandTransport.ReceivePressAsterisk(SOLNOTECNumericKeypadAction.pressAsterisk), false);

			if (b.hasBackspace)
				addAction("pressBackspace", null, a => DriverSDKCommandTransport.ReceivePressBackspace(SOLNOTECNumericKeypadAction.pressBackspace), false);

			if (b.hasClear)
				addAction("pressClear", null, a => DriverSDKCommandTransport.ReceivePressClear(SOLNOTECNumericKeypadAction.pressClear), false);

			if (b.hasComma)
				addAction("pressComma", null, a => DriverSDKCommandTransport.ReceivePressComma(SOLNOTECNumericKeypadAction.pressComma), false);

			if (b.hasEnter)
				addAction("pressEnter", null, a => DriverSDKCommandTransport.ReceivePressEnter(SOLNOTECNumericKeypadAction.pressEnter), false);

			if (b.hasHyphen)
				addAction("pressHyphen", null, a => DriverSDKCommandTransport.ReceivePressHyphen(SOLNOTECNumericKeypadAction.pressHyphen), false);

			// Like the other keypad actions, pressNumber forwards only the fixed enum member.
			// Nothing from the action argument, such as a digit, reaches ReceivePressNumber here.
			if (b.hasNumber)
				addAction("pressNumber", null, a => DriverSDKCommandTransport.ReceivePressNumber(SOLNOTECNumericKeypadAction.pressNumber), false);

			if (b.hasPeriod)
				addAction("pressPeriod", null, a => DriverSDKCommandTransport.ReceivePressPeriod(SOLNOTECNumericKeypadAction.pressPeriod), false);

			if (b.hasPound)
				addAction("pressPound", null, a => DriverSDKCommandTransport.ReceivePressPound(SOLNOTECNumericKeypadAction.pressPound), false);
		}

		private void GetConfiguration(SOLNOTECNumericKeypad b)
        {
            onConsole?.Invoke("Starting Get Configuration " + Name + "." + "NumericKeypad" + "\r\n");

			// The value is published only when hasText is set, which mirrors the condition under
			// which Set declared enteredText.
			if (b.hasText)
				onPublishValue("enteredText", b.text);
		}

		#endregion

		#region Light Dimmer Versions

		private void SetConfiguration(SOLNOTECLightDimmerConfiguration b)
        {
            onConsole?.Invoke("Starting Set Configuration " + Name + "." + "LightDimmerConfiguration" + "\r\n");

			// The range is declared when either the readable level or its setter is present, so a
			// setter-only descriptor still gets a range. Example: hasMaximumLevel false and
			// hasSetMaximumLevel true declare maximumLevelRange and setMaximumLevel, but not
			// maximumLevel.
			if (b.hasMaximumLevel || b.hasSetMaximumLevel)
				addRangeProperty("maximumLevelRange", b.maximumLevelRange);

			if (b.hasMinimumLevel || b.hasSetMinimumLevel)
				addRangeProperty("minimumLevelRange", b.minimumLevelRange);

			// The second argument names the range property declared above. The level is linked to
			// its range only when the readable level exists.
			if (b.hasMaximumLevel)
				addProperty<double>("maximumLevel", "maximumLevelRange");

			if (b.hasMinimumLevel)
				addProperty<double>("minimumLevel", "minimumLevelRange");

			if (b.hasRaiseLowerTime)
				addProperty<long>("raiseLowerTime", null, null, null, "raiseLowerTimeRange");

			// Setter commands pass SOLNOTECAction.Register where key-press commands pass null.
			if (b.hasSetMaximumLevel)
				addAction("setMaximumLevel", SOLNOTECAction.Register, a => DriverSDKCommandTransport.ReceiveSetMaximumLevel(SOLNOTECLightDimmerConfigurationAction.setMaximumLevel), false);

			if (b.hasSetMinimumLevel)
				addAction("setMinimumLevel", SOLNOTECAction.Register, a => DriverSDKCommandTransport.ReceiveSetMinimumLevel(SOLNOTECLightDimmerConfigurationAction.setMinimumLevel), false);

			if (b.hasSetRaiseLowerTime)
				addAction("setRaiseLowerTime", SOLNOTECAction.Register, a => DriverSDKCommandTransport.ReceiveSetRaiseLowerTime(SOLNOTECLightDimmerConfigurationAction.setRaiseLowerTime), false);
		}

		private void GetConfiguration(SOLNOTECLightDimmerConfiguration b)
        {
            onConsole?.Invoke("Starting Get Configuration " + Name + "." + "LightDimmerConfiguration" + "\r\n");

			if (b.hasMaximumLevel)
				onPublishValue("maximumLevel", b.maximumLevel);

			// The range is published under the same either-flag condition used when it was
			// declared. A setter-only descriptor therefore still publishes maximumLevelRange while
			// skipping maximumLevel.
			if (b.hasMaximumLevel || b.hasSetMaximumLevel)
				onPublishRange("maximumLevelRange", b.maximumLevelRange);

			if (b.hasMinimumLevel)
				onPublishValue("minimumLevel", b.minimumLevel);

			// The minimum level follows the same pattern as the maximum. Its value is published on
			// hasMinimumLevel, and its range on either hasMinimumLevel or hasSetMinimumLevel.
			if (b.hasMinimumLevel || b.hasSetMinimumLevel)
				onPublishRange("minimumLevelRange", b.minimumLevelRange);

			if (b.hasRaiseLowerTime)
				onPublishValue("raiseLowerTime", b.raiseLowerTime);
		}

		#endregion

		#region Network Adapter Information Versions

		private void SetConfiguration(SOLNOTECNetworkAdapterInformation b)
        {
            onConsole?.Invoke("Starting Set Configuration " + Name + "." + "NetworkAdapterInformation" + "\r\n");

			// adapters is declared as a single dictionary-valued property keyed by string. All
			// adapter entries are therefore published together as one value, not as separate
			// properties.
			if (b.hasAdapters)
				addProperty<Dictionary<String, SOLNOTECNetworkAdapterInformationAdapter>>("adapters");
		}

		private void GetConfiguration(SOLNOTECNetworkAdapterInformation b)
        {
            onConsole?.Invoke("Starting Get Configuration " + Name + "." + "NetworkAdapterInformation" + "\r\n");

			if (b.hasAdapters)
				onPublishValue("adapters", b.adapters);
		}

		#endregion

		#region Network Port Versions

		private void SetConfiguration(SOLNOTECNetworkPort b)
        {
            onConsole?.Invoke("Starting Set Configuration " + Name + "." + "NetworkPort" + "\r\n");

			// The port state properties are declared independently by flag. The enable and disable
			// actions below do not depend on isEnabled being declared.
			if (b.hasIsEnabled)
				addProperty<Boolean>("isEnabled");

			if (b.hasIsLinkUp)
				addProperty<Boolean>("isLinkUp");

			if (b.hasNumber)
				addProperty<long>("number");

			if (b.hasPhysicalStatus)
				addProperty<SOLNOTECNetworkPortEthernetPhysicalProperties>("physicalStatus");

			if (b.hasDisable)
				addAction("disable", null, a => DriverSDKCommandTransport.ReceiveDisable(SOLNOTECNetworkPortAction.disable), false);

			if (b.hasEnable)
				addAction("enable", null, a => DriverSDKCommandTransport.ReceiveEnable(SOLNOTECNetworkPortAction.enable), false);
		}

		private void GetConfiguration(SOLNOTECNetworkPort b)
        {
            onConsole?.Invoke("Starting Get Configuration " + Name + "." + "NetworkPort" + "\r\n");

			// Each published value matches one property declared in the Set overload under the
			// same flag. Publishing under a name that was not declared would not correspond to any
			// declared property.
			if (b.hasIsEnabled)
				onPublishValue("isEnabled", b.isEnabled);

			if (b.hasIsLinkUp)
				onPublishValue("isLinkUp", b.isLinkUp);

			if (b.hasNumber)
				onPublishValue("number", b.number);

			if (b.hasPhysicalStatus)
				onPublishValue("physicalStatus", b.physicalStatus);
		}

		/// <summary>
		/// The container declares no properties or actions through addProperty or addAction. Set
		/// passes the ports collection to onPublishDeviceChildren, and Get passes it to
		/// onUpdateDeviceChildren, both under the name ports.
		/// </summary>
		private void SetConfiguration(SOLNOTECNetworkPortContainer b)
        {
            onConsole?.Invoke("Starting Set Configuration " + Name + "." + "NetworkPortContainer" + "\r\n");

			if (b.hasPorts)
				onPublishDeviceChildren("ports", b.ports);
		}

		private void GetConfiguration(SOLNOTECNetworkPortContainer b)
        {
            onConsole?.Invoke("Starting Get Configuration " + Name + "." + "NetworkPortContainer" + "\r\n");

			if (b.hasPorts)
				onUpdateDeviceChildren("ports", b.ports);
		}

		#endregion

		#region Occupancy Sensor Configuration Versions

		private void SetConfiguration(SOLNOTECOccupancySensorConfiguration b)
        {
            onConsole?.Invoke("Starting Set Configuration " + Name + "." + "OccupancySensorConfiguration" + "\r\n");

			// The programmatic timeout range follows the dimmer rule. It is declared when either
			// the readable timeout or its setter flag is set.
			if (b.hasProgrammaticTimeout || b.hasSetProgrammaticTimeout)
				addRangeProperty("programmaticTimeoutRange", b.programmaticTimeoutRange);

			if (b.hasIndicatorOperation)
				addProperty<SOLNOTECOccupancySensorConfigurationIndicatorOperation>("indicatorOperation");

			if (b.hasLocalTimeout)
				addProperty<String>("localTimeout");

			// The range name is passed in both the second and fifth positions here. maximumLevel
			// passes it only second, and raiseLowerTime only fifth.
			if (b.hasProgrammaticTimeout)
				addProperty<long>("programmaticTimeout", "programmaticTimeoutRange", null, null, "programmaticTimeoutRange");

			// The supported operations are published as a list of the same enum type used by
			// indicatorOperation. This lets a client see which values setIndicatorOperation may
			// choose from.
			if (b.hasSupportedIndicatorOperations)
				addProperty<List<SOLNOTECOccupancySensorConfigurationIndicatorOperation>>("supportedIndicatorOperations");

			if (b.hasTimeoutType)
				addProperty<SOLNOTECOccupancySensorConfigurationTimeoutType>("timeoutType");

			// Like the dimmer setters, these three actions pass SOLNOTECAction.Register as the
			// second argument.
			if (b.hasSetIndicatorOperation)
				addAction("setIndicatorOperation", SOLNOTECAction.Register, a => DriverSDKCommandTransport.ReceiveSetIndicatorOperation(SOLNOTECOccupancySensorConfigurationAction.setIndicatorOperation), false);

			if (b.hasSetProgrammaticTimeout)
				addAction("setProgrammaticTimeout", SOLNOTECAction.Register, a => DriverSDKCommandTransport.ReceiveSetProgrammaticTimeout(SOLNOTECOccupancySensorConfigurationAction.setProgrammaticTimeout), false);

			if (b.hasSetTimeoutType)
				addAction("setTimeoutType", SOLNOTECAction.Register, a => DriverSDKCommandTransport.ReceiveSetTimeoutType(SOLNOTECOccupancySensorConfigurationAction.setTimeoutType), false);
		}

		private void GetConfiguration(SOLNOTECOccupancySensorConfiguration b)
        {
            onConsole?.Invoke("Starting Get Configuration " + Name + "." + "OccupancySensorConfiguration" + "\r\n");

			if (b.hasIndicatorOperation)
				onPublishValue("indicatorOperation", b.indicatorOperation);

			if (b.hasLocalTimeout)
				onPublishValue("localTimeout", b.localTimeout);

			if (b.hasProgrammaticTimeout)
				onPublishValue("programmaticTimeout", b.programmaticTimeout);

			// The range is published under the same either-flag condition used in Set. With only
			// hasSetProgrammaticTimeout true, the range is published but programmaticTimeout is
			// not.
			if (b.hasProgrammaticTimeout || b.hasSetProgrammaticTimeout)
				onPublishRange("programmaticTimeoutRange", b.programmaticTimeoutRange);

			if (b.hasSupportedIndicatorOperations)
				onPublishValue("supportedIndicatorOperations", b.supportedIndicatorOperations);

			if (b.hasTimeoutType)
				onPublishValue("timeoutType", b.timeoutType);
		}

		#endregion
	}
}

/*
 * Builds a pool-controller extension on a fresh Platform, calling it in the order a host does, and
 * checks the UI it produces. That UI is the layout XML, properties named ui plus a control id, and
 * counters for controller events. Commands go in through ExecuteCommand with one value argument.
 * Their effects are checked on the SOLNOTECPoolPartValue objects the test holds, because the pool
 * writes the changes into those same objects. Saved values are fed through GET_VALUES before
 * properties are established, which is how the saved control list and the PIN come back.
 */
using System.Collections.Generic;
using System.Linq;
using Crestron.DeviceDrivers.EntityModel.Data;
using Crestron.DeviceDrivers.SDK;
using SOLNOTEC.BaseClass;
using SOLNOTEC.BaseClass.EntityModel;
using SOLNOTEC.SDK.Device;
using SOLNOTEC.SDK.EntityModel;
using SOLNOTEC.SDK.Platform;
using SOLNOTEC.SDK.Unifi.Power.Platform;
using Xunit;
using static SOLNOTEC.BaseClass.EntityModel.SOLNOTECPoolValueKind;

public class PoolTests
{
    // A pool extension as a driver writes one, on the platform; its licence comes from the
    // platform extension's constructor. The host hands it the saved values and drives the pool.
    sealed class PoolExtension : CPLLCSDKPlatformExtension
    {
        public readonly CPLLCSDKDevicePool pool;

        public PoolExtension(SOLNOTECPoolControllerDevice device, Dictionary<string, string> saved = null)
            : base(new Platform(new DriverControllerCreationArgs(), new DriverImplementationResources()), "pool")
        {
            // The three settings are set together in one chained assignment.
            Settings.isDevice = Settings.hasEvents = Settings.hasEnableDisable = true;
            pool = new CPLLCSDKDevicePool(this, device);
            // Disposing the extension then disposes the pool as well.
            disposeWrapper = pool.Dispose;
            pool.establishAttributes(ApplyConfigurationItems);
            // Saved values arrive after the attributes are established and before the properties
            // are.
            ConfigurationController.ApplyConfigurationItems(DataDrivenConfigurationController.ApplyConfigurationAction.GET_VALUES, "",
                (saved ?? new()).ToDictionary(x => x.Key, x => new DriverEntityValue(x.Value)));
            pool.establishProperties();
            pool.establishActions();
            pool.establishEvents();
            pool.RetrieveAttributes();
            pool.Link();
        }

        public void run(string command, object value) =>
            ExecuteCommand(command, new Dictionary<string, DriverEntityValue> { ["value"] = new DriverEntityValue(value) });

        public object this[string key] => GetPropertyValue(key);
    }

    /// <summary>
    /// Each value is settable, offers eco and boost, and has a 10 to 40 range in steps of 0.5.
    /// </summary>
    static SOLNOTECPoolPartValue value(string key, SOLNOTECPoolValueKind kind) => new()
    {
        Key = key, Kind = kind, canSet = true, available = { "eco", "boost" },
        range = new SOLNOTECRange { min = 10, max = 40, step = 0.5 }
    };

    // One available part "Pool" on an available controller
    static SOLNOTECPoolControllerDevice controller(params SOLNOTECPoolPartValue[] values)
    {
        SOLNOTECBaseDevice part = new() { ID = "p1", Name = "Pool", isAvailable = true };
        part.Capabilities.poolPart = new SOLNOTECPoolPart { values = values.ToList() };
        SOLNOTECPoolControllerDevice device = new() { Name = "Controller", isAvailable = true };
        device.Capabilities.poolController = new SOLNOTECPoolController { parts = { part } };
        return device;
    }

    [Fact]
    public void EachValueKindGetsItsControlAndAPanelChangeReachesThePart()
    {
        // The ids are grouped by kind: OnOff at 200, Text at 300 and Number at 400. A second
        // Number value takes 401.
        SOLNOTECPoolPartValue pump = value("pump", OnOff), mode = value("mode", Text), level = value("level", Number), setpoint = value("setpoint", Number);
        // With units set, the Number value is shown as a thermostat rather than a slider.
        setpoint.units = "celsius";
        using PoolExtension ext = new(controller(pump, mode, level, setpoint));

        string layout = (string)ext["poolLayout"];
        Assert.Contains("<toggle id='200'", layout);
        Assert.Contains("<dropdown id='300'", layout);
        Assert.Contains("<slider id='400'", layout);
        Assert.Contains("<thermostat id='401'", layout);

        ext.run("ui200", true);
        ext.run("ui300", "boost");
        ext.run("ui400", 99.0);
        ext.run("ui401Setpoint", 28.5);
        Assert.True(pump.isOn);
        Assert.Equal("boost", mode.text);
        // 99 lies above the range's max of 40, so the part receives 40.
        Assert.Equal(40, level.number);
        Assert.Equal(28.5, setpoint.number);
    }

    [Fact]
    public void ASavedListRestoresTheSameControlsWithTheSameLabels()
    {
        string saved;
        using (PoolExtension first = new(controller(value("pump", OnOff), value("mode", Text))))
            saved = first.Definition.getSaved("timestamp", null);

        using PoolExtension second = new(controller(), new() { ["timestamp"] = saved });

        // A label is the part name plus the capitalised value key.
        Assert.Equal("Pool + Pump", second["ui200Label"]);
        Assert.Equal("Pool + Mode", second["ui300Label"]);
        // A restored control whose part is absent starts disabled.
        Assert.Equal(false, second["ui200Enabled"]);
    }

    [Fact]
    public void OnlineOfflineEnableDisableAndThePinReachTheUI()
    {
        SOLNOTECPoolControllerDevice device = controller(value("pump", OnOff));
        using PoolExtension ext = new(device, new() { ["ui20"] = "1234" });

        device.isAvailable = false;
        // Changing device.isAvailable has no effect until update is called.
        ext.pool.update();
        Assert.Equal("Offline", ext["poolStatus"]);
        Assert.Equal(false, ext["it3Available"]);
        Assert.Equal(false, ext["ui200Enabled"]);
        // Each event counter is a long that counts occurrences.
        Assert.Equal(1L, ext["ceOffline"]);
        device.isAvailable = true;
        ext.pool.update();
        Assert.Equal(1L, ext["ceOnline"]);

        Assert.Equal(true, ext["ui20Locked"]);
        ext.run("ui20", "0000");
        // A wrong PIN leaves the panel locked.
        Assert.Equal(true, ext["ui20Locked"]);
        ext.run("ui20", "1234");
        Assert.Equal(false, ext["ui20Locked"]);

        ext.run("ui0", false);
        Assert.Equal("Disabled", ext["poolMessage"]);
        Assert.Equal("Disabled", ext["poolStatus"]);
        // While disabled, the layout drops the part controls.
        Assert.DoesNotContain("<toggle", (string)ext["poolLayout"]);
        Assert.Equal(1L, ext["ceDisabled"]);
    }

    [Fact]
    public void ALinkedInterlockIsEnabledAndASelectionSetsCurrentAndSetModeReachesTheList()
    {
        using PoolExtension ext = new(controller());
        // An interlock of four buttons that sits at control id 100 and names each button Interlock
        // plus its one-based number.
        CPLLCSDKDeviceListInterlock list = new(ext, new SOLNOTECListButtonsDevice { Name = "Shades", isAvailable = true }, "Interlock", 4);
        list.Link();
        Assert.Equal(true, ext["ui100Enabled"]);

        ext.run("ui100", "Interlock3");
        Assert.Equal("Interlock3", list.Current);
        // Only the selected button is true, and each is read as ui100Interlock plus its number.
        Assert.Equal(new object[] { false, false, true, false }, Enumerable.Range(1, 4).Select(i => ext["ui100Interlock" + i]));

        list.setMode("exclusive");
        Assert.Equal("exclusive", ext["ui100Mode"]);
    }
}

// Does what a driver does with the pool and the list interlock: makes them on an extension of the
// platform, links them, changes values through their controls as the host would, and reads them back.
// Usage: Example ui
using System;
using System.Collections.Generic;
using Crestron.DeviceDrivers.EntityModel.Data;
using Crestron.DeviceDrivers.SDK;
using SOLNOTEC.BaseClass;
using SOLNOTEC.BaseClass.EntityModel;
using SOLNOTEC.SDK.Device;
using SOLNOTEC.SDK.EntityModel;
using SOLNOTEC.SDK.Platform;
using SOLNOTEC.SDK.Unifi.Power.Platform;

/// <summary>
/// Run builds its demo data in memory and drives it through a PoolExtension over a new Platform; it
/// takes no connection values.
/// </summary>
static class UiExample
{
    // An extension of the platform showing a pool controller's screen
    sealed class PoolExtension : CPLLCSDKPlatformExtension
    {
        /// <summary>
        /// Public and readonly, so Run can call update on this same pool after it sends commands
        /// through the extension.
        /// </summary>
        public readonly CPLLCSDKDevicePool pool;

        public PoolExtension(CPLLCSDKPlatform platform, SOLNOTECPoolControllerDevice device) : base(platform, "pool")
        {
            Settings.isDevice = true;
            pool = new CPLLCSDKDevicePool(this, device);
            // The pool's Dispose goes to the base's disposeWrapper, and Run disposes the extension
            // through a using declaration.
            disposeWrapper = pool.Dispose;
            // The setup runs in this order: attributes, with this extension's
            // ApplyConfigurationItems passed in, then a GET_VALUES apply, then properties, actions
            // and events, then RetrieveAttributes, and Link last.
            pool.establishAttributes(ApplyConfigurationItems);
            ConfigurationController.ApplyConfigurationItems(DataDrivenConfigurationController.ApplyConfigurationAction.GET_VALUES, "", new Dictionary<string, DriverEntityValue>());
            pool.establishProperties();
            pool.establishActions();
            pool.establishEvents();
            pool.RetrieveAttributes();
            pool.Link();
        }

        /// <summary>
        /// Wraps the value in a one-entry dictionary under the key "value" and runs the named
        /// command on this extension; run("ui400Setpoint", 30.5) sends { value: 30.5 }.
        /// </summary>
        public void run(string command, object value)
        {
            Console.WriteLine($"{command} <- {value}");
            ExecuteCommand(command, new Dictionary<string, DriverEntityValue> { ["value"] = new DriverEntityValue(value) });
        }
    }

    public static int Run()
    {
        SOLNOTECPoolPartValue heater = new() { Key = "heater", Kind = SOLNOTECPoolValueKind.Text, canSet = true, text = "off", available = { "off", "on" } };
        // The setpoint starts at 28 within 10 to 40 in steps of 0.5, and the 30.5 sent later is 41
        // steps above 10, so it lies on that grid.
        SOLNOTECPoolPartValue setpoint = new() { Key = "setpoint", Kind = SOLNOTECPoolValueKind.Number, units = "celsius", canSet = true, number = 28, range = new SOLNOTECRange { min = 10, max = 40, step = 0.5 } };
        SOLNOTECPoolPartValue temperature = new() { Key = "temperature", Kind = SOLNOTECPoolValueKind.Number, units = "celsius", number = 27.5 };
        SOLNOTECBaseDevice part = new() { ID = "pool1", Name = "Pool", isAvailable = true };
        part.Capabilities.poolPart = new SOLNOTECPoolPart { values = { heater, setpoint, temperature } };
        SOLNOTECPoolControllerDevice controller = new() { Name = "Pool controller", isAvailable = true };
        controller.Capabilities.poolController = new SOLNOTECPoolController { parts = { part } };

        using Platform platform = new(new DriverControllerCreationArgs(), new DriverImplementationResources());
        using PoolExtension extension = new(platform, controller);
        Console.WriteLine("layout: " + extension.GetPropertyValue("poolLayout"));
        Console.WriteLine("status: " + extension.GetPropertyValue("poolStatus"));

        extension.run("ui300", "on");
        extension.run("ui400Setpoint", 30.5);
        // update runs after both commands, and the next line reads straight from the heater and
        // setpoint objects built above.
        extension.pool.update();
        Console.WriteLine($"heater {heater.text}, setpoint {setpoint.number}");
        Console.WriteLine("status: " + extension.GetPropertyValue("poolStatus"));

        // The interlock is built on the same extension after the pool, and ui100 and ui100Mode are
        // used only once it is linked.
        CPLLCSDKDeviceListInterlock list = new(extension, new SOLNOTECListButtonsDevice { Name = "Shades" }, "Interlock", 3);
        list.Link();
        extension.run("ui100", "Interlock2");
        list.setMode("exclusive");
        Console.WriteLine($"interlock current {list.Current}, mode {extension.GetPropertyValue("ui100Mode")}");
        return 0;
    }
}

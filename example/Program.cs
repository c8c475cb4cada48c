// Does the host's part for the Platform: constructs it, sends it the connection values, lists the
// strips it pairs with their outlets, and runs outlet commands through the host commands.
// Usage: Example <host> <port> <username> <password> [on N | off N | toggle N | cycle N]...
//    or: Example ui   (the pool and list interlock of an extension, see UiExample.cs)
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Crestron.DeviceDrivers.EntityModel.Data;
using Crestron.DeviceDrivers.SDK;
using SOLNOTEC.SDK;
using SOLNOTEC.SDK.Unifi.Power.Platform;

if (args.Length > 0 && args[0] == "ui") return UiExample.Run();

static bool waitFor(Func<bool> done, int seconds)
{
    Stopwatch watch = Stopwatch.StartNew();
    while (!done())
    {
        if (watch.Elapsed.TotalSeconds > seconds) return false;
        Thread.Sleep(100);
    }
    return true;
}

static string state(BaseDriverEntity bank) => $"{bank.GetPropertyValue("number")}. {bank.GetPropertyValue("text")}: {((bool?)bank.GetPropertyValue("isOn") == true ? "on" : "off")}";

using Platform platform = new(new DriverControllerCreationArgs(), new DriverImplementationResources());
Dictionary<string, DriverEntityValue> values = new()
{
    [SOLNOTECLocalization.Host] = new(args[0]),
    [SOLNOTECLocalization.Port] = new(args[1]),
    [SOLNOTECLocalization.Username] = new(args[2]),
    [SOLNOTECLocalization.Password] = new(args[3]),
};
ConfigurationItemErrors errors = platform.ConfigurationController.ApplyConfigurationItems(DataDrivenConfigurationController.ApplyConfigurationAction.GET_VALUES, SOLNOTECLocalization.connectionPropertiesTitle, values);
foreach (KeyValuePair<string, string> error in errors ?? new ConfigurationItemErrors())
    Console.WriteLine($"error {error.Key}: {error.Value}");

// A strip is paired once its banks are published as its children and linked.
if (!waitFor(() => platform.ChildEntities.Count > 0 && platform.ChildEntities.All(s => s.Entity.ChildEntities.Count > 0 && s.Entity.ChildEntities.All(b => b.Entity.GetPropertyValue("isOn") != null)), 20))
{
    Console.WriteLine("no paired devices");
    return 1;
}

Dictionary<string, PlatformManagedDevice> managed = (Dictionary<string, PlatformManagedDevice>)platform.GetPropertyValue("managedDevices");
List<BaseDriverEntity> banks = new();
foreach (ConfigurableDriverEntity strip in platform.ChildEntities)
{
    Console.WriteLine($"{managed[strip.ControllerId].Name} ({managed[strip.ControllerId].Category})");
    foreach (ConfigurableDriverEntity bank in strip.Entity.ChildEntities.OrderBy(b => b.Entity.GetPropertyValue("number")))
    {
        banks.Add(bank.Entity);
        Console.WriteLine("  " + state(bank.Entity));
    }
}

for (int i = 4; i + 1 < args.Length; i += 2)
{
    string command = args[i];
    BaseDriverEntity bank = banks.First(b => Convert.ToInt64(b.GetPropertyValue("number")) == long.Parse(args[i + 1]));
    Console.WriteLine($"{command} {args[i + 1]}");
    bool was = (bool)bank.GetPropertyValue("isOn");
    bank.ExecuteCommand(command == "cycle" ? "cyclePower" : command, new Dictionary<string, DriverEntityValue>());

    // The state that comes back: off then on again for a cycle, else the switched state.
    bool[] expected = command switch { "on" => new[] { true }, "off" => new[] { false }, "toggle" => new[] { !was }, _ => new[] { false, true } };
    foreach (bool on in expected)
    {
        waitFor(() => (bool)bank.GetPropertyValue("isOn") == on, 20);
        Console.WriteLine("  " + state(bank));
    }
}

return 0;

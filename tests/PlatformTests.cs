/*
 * Drives the Platform through its configuration controller the way a host does, against a fresh
 * ControllerServer per test instance. connect applies the connection values. The tests then wait
 * for the paired strip to appear as the Platform's single child entity, inspect or command it and
 * its banks, and check the effects on the server's records. Pairing, linking and controller events
 * run on other threads, so almost every observation goes through waitFor with a time limit. Where
 * a change could be missed while the events socket opens, it is resent inside an outer wait.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Crestron.DeviceDrivers.EntityModel.Data;
using Crestron.DeviceDrivers.SDK;
using SOLNOTEC.BaseClass;
using SOLNOTEC.SDK;
using SOLNOTEC.SDK.Platform;
using SOLNOTEC.SDK.Unifi.Power.Platform;
using UnifiController;
using Xunit;
using static Crestron.DeviceDrivers.EntityModel.Data.DataDrivenConfigurationController;

namespace Tests;

// The Platform driven as the host drives it (example/), against the controller stand-in
public sealed class PlatformTests : IDisposable
{
    const string Strip = "fc:ec:da:00:00:01";
    /// <summary>
    /// Empty argument set shared by commands and apply calls that take no parameters; nothing adds
    /// to it.
    /// </summary>
    static readonly Dictionary<string, DriverEntityValue> none = new();

    /// <summary>
    /// xUnit builds a new class instance for each test, so each test gets its own server and
    /// Platform.
    /// </summary>
    readonly ControllerServer server = ControllerServer.Start(0);
    readonly Platform platform = new(new DriverControllerCreationArgs(), new DriverImplementationResources());

    /// <summary>
    /// xUnit calls this after each test. DisposeStopsTheNetworkAndTheTimers has already disposed
    /// the platform itself, so Platform.Dispose runs a second time there.
    /// </summary>
    public void Dispose()
    {
        server.Dispose();
        platform.Dispose();
    }

    /// <summary>
    /// Applies the connection values with GET_VALUES and returns the error map, which is null on
    /// success. A null password means the server's own password.
    /// </summary>
    ConfigurationItemErrors connect(string host = "127.0.0.1", string password = null, bool native = true)
    {
        return platform.ConfigurationController.ApplyConfigurationItems(ApplyConfigurationAction.GET_VALUES, SOLNOTECLocalization.connectionPropertiesTitle, new Dictionary<string, DriverEntityValue>
        {
            [SOLNOTECLocalization.Host] = new(host),
            [SOLNOTECLocalization.Port] = new(server.Port),
            [SOLNOTECLocalization.Username] = new(server.Username),
            [SOLNOTECLocalization.Password] = new(password ?? server.Password),
            [SOLNOTECLocalization.NativePower] = new(native),
        });
    }

    /// <summary>
    /// Unlike the five-second loop in the network tests, this one checks before sleeping and gives
    /// up only once more than seconds have elapsed, 20 by default.
    /// </summary>
    static bool waitFor(Func<bool> done, double seconds = 20)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done())
        {
            if (watch.Elapsed.TotalSeconds > seconds) return false;
            Thread.Sleep(50);
        }
        return true;
    }

    // The banks of the paired strip once linked, by outlet index
    List<BaseDriverEntity> banks()
    {
        // Pairing is complete once there is exactly one child and four of its children report
        // isOn. A bank without a state yet returns null and is not counted.
        Assert.True(waitFor(() => platform.ChildEntities.Count == 1 && platform.ChildEntities[0].Entity.ChildEntities.Count(c => c.Entity.GetPropertyValue("isOn") != null) == 4));
        // Sorting by number puts outlet 1 at index 0.
        return platform.ChildEntities[0].Entity.ChildEntities.Select(c => c.Entity).OrderBy(b => b.GetPropertyValue("number")).ToList();
    }

    static bool isOn(BaseDriverEntity bank) => (bool)bank.GetPropertyValue("isOn");

    /// <summary>
    /// index is the one-based outlet number; the server's outlet_table is zero-based.
    /// </summary>
    bool relay(int index) => (bool)server.Device(Strip)["outlet_table"][index - 1]["relay_state"];

    /// <summary>
    /// A null command result means success.
    /// </summary>
    static void run(BaseDriverEntity bank, string command) => Assert.Null(bank.ExecuteCommand(command, none));

    [Fact]
    public void GoodValuesPairTheStripAsAPowerControllerWithABankPerOutlet()
    {
        Assert.Null(connect());

        List<BaseDriverEntity> banks = this.banks();
        ConfigurableDriverEntity strip = platform.ChildEntities[0];
        Assert.IsType<CPLLCSDKPairedModel>(strip.Entity);
        // managedDevices is keyed by the child's ControllerId.
        PlatformManagedDevice managed = ((Dictionary<string, PlatformManagedDevice>)platform.GetPropertyValue("managedDevices"))[strip.ControllerId];
        Assert.Equal(("Rack Strip", DeviceUxCategory.PowerController), (managed.Name, managed.Category));
        // On the server the outlets are "Router", "", "Rack Strip" and "NAS". Both the empty name
        // and the name equal to the strip's own are shown as Outlet plus the one-based index,
        // giving "Outlet 2" and "Outlet 3".
        Assert.Equal(new object[] { "Router", "Outlet 2", "Outlet 3", "NAS" }, banks.Select(b => b.GetPropertyValue("text")));
        Assert.All(banks, b => Assert.True(isOn(b)));
    }

    [Fact]
    public void WithoutNativePowerTheRelayListSwitchesOutletsAndFollowsTheController()
    {
        // With native power off the strip pairs as a relay list instead of a model with banks.
        connect(native: false);

        // The states list is set only once the strip has read the outlets.
        Assert.True(waitFor(() => platform.ChildEntities.Count == 1 && platform.ChildEntities[0].Entity.GetPropertyValue("states") != null));
        BaseDriverEntity strip = platform.ChildEntities[0].Entity;
        Assert.IsType<CPLLCSDKPairedListRelays>(strip);
        Assert.Equal(new[] { "Router", "Outlet 2", "Outlet 3", "NAS" }, (List<string>)strip.GetPropertyValue("relays"));
        List<bool> states() => (List<bool>)strip.GetPropertyValue("states");
        Assert.Equal(true, strip.GetPropertyValue("Is Online"));

        // The relay argument selects an outlet by its shown name.
        Assert.Null(strip.ExecuteCommand("off", new Dictionary<string, DriverEntityValue> { ["relay"] = new("Outlet 2") }));
        Assert.False(relay(2));
        // states is in the same order as relays, so only the second entry turns false.
        Assert.True(waitFor(() => states().SequenceEqual(new[] { true, false, true, true })));
        // An unknown relay name gives a Failure result rather than null.
        Assert.Equal(DriverEntityCommandResult.Failure, strip.ExecuteCommand("on", new Dictionary<string, DriverEntityValue> { ["relay"] = new("Lamp") }));

        // Sent again until seen: the events socket may still be opening when the change is made
        Assert.True(waitFor(() =>
        {
            server.SetOutlet(Strip, 4, false);
            // Each send gets one second to show up before it is repeated, within the outer 20
            // seconds.
            return waitFor(() => !states()[3], 1);
        }));
        // The device state change on the server is expected to bring Is Online to false.
        server.SetDevice(Strip, state: 0);
        Assert.True(waitFor(() => Equals(strip.GetPropertyValue("Is Online"), false)));
    }

    [Fact]
    public void ARelinkPairsTheStripAgainAsConfigured()
    {
        connect();
        // Called only to wait until pairing is done before changing the configuration.
        banks();

        // A changed connection value links again; native power off re-pairs the strip as relays.
        platform.ConfigurationController.ApplyConfigurationItems(ApplyConfigurationAction.VALUES_CHANGED, SOLNOTECLocalization.connectionPropertiesTitle, new Dictionary<string, DriverEntityValue>
        {
            ["Switch Delimiter"] = new("-"),
            [SOLNOTECLocalization.NativePower] = new(false),
        });

        // Single also checks that the relay pairing replaced the model pairing rather than being
        // added beside it.
        Assert.True(waitFor(() => platform.ChildEntities.Single().Entity is CPLLCSDKPairedListRelays));
    }

    [Fact]
    public void ARenamedStripShowsItsNameAfterEachRepair()
    {
        connect();
        banks();
        // Kept to compare by reference: a new child entity object shows the strip was paired
        // again.
        object first = platform.ChildEntities.Single().Entity;
        relink("-");
        Assert.True(waitFor(() => platform.ChildEntities.Single().Entity != first));

        server.SetDevice(Strip, "Rack PDU");
        // A different delimiter from the last one, because only a changed value links again.
        relink("+");
        // One managed device remains after the two re-pairs, and its name is read fresh from the
        // server.
        Assert.True(waitFor(() => ((Dictionary<string, PlatformManagedDevice>)platform.GetPropertyValue("managedDevices")).Values.Single().Name == "Rack PDU"));
    }

    void relink(string delimiter) => platform.ConfigurationController.ApplyConfigurationItems(ApplyConfigurationAction.VALUES_CHANGED, SOLNOTECLocalization.connectionPropertiesTitle,
        new Dictionary<string, DriverEntityValue> { ["Switch Delimiter"] = new(delimiter) });

    [Fact]
    public void ALicenceChangeOfThePlatformReachesTheStripAndItsBanks()
    {
        connect();
        List<BaseDriverEntity> banks = this.banks();
        BaseDriverEntity strip = platform.ChildEntities[0].Entity;

        foreach (bool licensed in new[] { false, true })
        {
            // The licence change is checked at once, without waiting, on the strip and on each
            // bank.
            platform.licenseStateChanged(licensed);
            Assert.Equal(licensed, strip.GetPropertyValue("Is Online"));
            Assert.All(banks, bank => Assert.Equal(licensed, bank.GetPropertyValue("Is Online")));
        }
    }

    [Fact]
    public void DebuggingOnAndOffReachesThePairedStrip()
    {
        connect();
        banks();
        foreach (bool state in new[] { true, false })
        {
            platform.onDebuggingStateChange(state);
            Assert.All(platform.ChildEntities, child => Assert.Equal(state, ((CPLLCSDKPlatformExtension)child.Entity).isTesting));
        }
    }

    [Fact]
    public void AWrongPasswordReportsTheInvalidLogin()
    {
        // A rejected login comes back synchronously from connect, keyed by the empty string rather
        // than by a field.
        Assert.Equal(SOLNOTECLocalization.InvalidLogin, connect(password: "wrong")[string.Empty]);
    }

    [Fact]
    public void AnEmptyHostReportsTheInvalidAddress()
    {
        connect(host: string.Empty);

        // The link runs on its own thread: its error comes back with a later configuration call.
        string error = null;
        // APPLY is repeated until the address error is reported under the Host key.
        Assert.True(waitFor(() => platform.ConfigurationController.ApplyConfigurationItems(ApplyConfigurationAction.APPLY, SOLNOTECLocalization.connectionPropertiesTitle, none)?.TryGetValue(SOLNOTECLocalization.Host, out error) == true));
        Assert.Equal(SOLNOTECLocalization.InvalidAddress, error);
    }

    [Fact]
    public void OffOnAndToggleReachTheControllerAndTheBankFollows()
    {
        connect();
        BaseDriverEntity router = banks()[0];

        // toggle runs after on, so the expected state is off.
        foreach ((string command, bool state) in new[] { ("off", false), ("on", true), ("toggle", false) })
        {
            run(router, command);
            // The command is passed as the failure message, which shows which step timed out.
            Assert.True(waitFor(() => relay(1) == state && isOn(router) == state), command);
        }
    }

    [Fact]
    public void CycleSwitchesOffAtOnceAndOnAfterTheDelayUnlessSwitchedDirectly()
    {
        connect();
        List<BaseDriverEntity> banks = this.banks();
        run(banks[0], "cyclePower");
        run(banks[1], "cyclePower");
        // A cycle switches off at once, both on the server and in the bank.
        Assert.True(waitFor(() => !relay(1) && !relay(2) && !isOn(banks[0]) && !isOn(banks[1])));

        // A direct on cancels the pending cycle, so the later off stays.
        run(banks[1], "on");
        Assert.True(waitFor(() => relay(2)));
        // Bank 2's cycle was cancelled by the on, so this off should outlast the cycle delay.
        run(banks[1], "off");

        Assert.True(waitFor(() => relay(1) && isOn(banks[0])));
        // One more second after outlet 1 is back on, so a pending cycle for outlet 2, started at
        // the same time, would also have fired.
        Thread.Sleep(1000);
        Assert.False(relay(2));
        Assert.False(isOn(banks[1]));
    }

    [Fact]
    public void AChangeOnTheControllerReachesTheBank()
    {
        connect();
        BaseDriverEntity nas = banks()[3];

        // Sent again until seen: the events socket may still be opening when the change is made
        Assert.True(waitFor(() =>
        {
            // The name argument also renames the outlet, and the bank's text follows it.
            server.SetOutlet(Strip, 4, false, "Storage");
            return waitFor(() => !isOn(nas) && (string)nas.GetPropertyValue("text") == "Storage", 1);
        }));
    }

    [Fact]
    public void DisposeStopsTheNetworkAndTheTimers()
    {
        connect();
        List<BaseDriverEntity> banks = this.banks();
        run(banks[0], "cyclePower");
        Assert.True(waitFor(() => !relay(1)));

        platform.Dispose();
        // Made after dispose, so it should not reach the bank.
        server.SetOutlet(Strip, 2, false);

        Thread.Sleep(6000);
        // Six seconds later outlet 1 is still off, showing the cycle timer stopped, and bank 2
        // still shows on, showing events no longer arrive.
        Assert.False(relay(1));
        Assert.True(isOn(banks[1]));
    }

    [Fact]
    public void PlatformPairFindsAClassByName()
    {
        SOLNOTECPowerControllerDevice device = new() { ID = Strip };

        // Creates the paired class whose name matches, and returns null for a name it does not
        // know.
        Assert.IsType<CPLLCSDKPairedModel>(PlatformPair.CreatePairedObject(nameof(CPLLCSDKPairedModel), platform, device));
        Assert.Null(PlatformPair.CreatePairedObject("Unknown", platform, device));
    }
}

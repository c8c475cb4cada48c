/*
 * Exercises SOLNOTECUnifiNetwork end to end against a ControllerServer that each test starts for
 * itself. A test links with either a username and password or an API key, then checks what the
 * network reads: devices, outlets, ports and clients. It also checks what the network's commands
 * write, by reading the server's device and client records directly. Changes going the other way,
 * from the server into the network's objects, arrive asynchronously, so those checks poll with
 * waitFor. Server and network are both disposed by using declarations, so the tests share no
 * state.
 */
using System;
using System.Linq;
using System.Threading;
using SOLNOTEC.Devices;
using UnifiController;
using Xunit;

// SOLNOTECUnifiNetwork against the controller stand-in on a free loopback port
public class NetworkTests
{
    /// <summary>
    /// The two fc:ec:da MACs are exactly the devices the server lists, as the API key test asserts:
    /// a four-outlet strip and an eight-port switch. Desk is a client record on the server.
    /// </summary>
    const string Strip = "fc:ec:da:00:00:01", Switch = "fc:ec:da:00:00:02", Desk = "aa:bb:cc:00:00:01";

    /// <summary>
    /// Polls every 50 ms for at most 100 tries, about five seconds. It then evaluates the condition
    /// once more, so a condition that came true during the last sleep still passes. It returns
    /// false rather than throwing, so the caller's Assert.True reports the timeout.
    /// </summary>
    static bool waitFor(Func<bool> condition)
    {
        for (int i = 0; i < 100 && !condition(); i++)
            Thread.Sleep(50);
        return condition();
    }

    [Fact]
    public void LoginFindsTheOutletsAndSwitchesOne()
    {
        using ControllerServer server = ControllerServer.Start();
        using SOLNOTECUnifiNetwork network = new SOLNOTECUnifiNetwork();
        // Only the port is named, so the API key and site arguments keep their defaults and this
        // is a username and password login.
        Assert.True(network.Link("127.0.0.1", server.Username, server.Password, port: server.Port));
        UnifiDevice strip = network.getDevice(Strip);
        // The second outlet's name comes through as an empty string, unchanged.
        Assert.Equal(new[] { "Router", "", "Rack Strip", "NAS" }, strip.Outlets.Select(x => x.OutletName));
        Assert.Equal(8, network.getDevice(Switch).Ports.Count);
        // isOnline is not yet guaranteed to be true when Link returns, so it is polled.
        Assert.True(waitFor(() => network.isOnline));

        UnifiOutlet nas = strip.Outlets[3];
        // setOpen switches the outlet off. Once it returns true, the server's relay_state at
        // zero-based index 3 is already false, and the local isOn follows without any wait.
        Assert.True(nas.setOpen());
        Assert.False((bool)server.Device(Strip)["outlet_table"][3]["relay_state"]);
        Assert.False(nas.isOn);
        // A change made at the controller comes back over the events socket
        server.SetOutlet(Strip, 4, true);
        // SetOutlet takes a one-based outlet number, so 4 here is strip.Outlets[3].
        Assert.True(waitFor(() => nas.isOn));
    }

    [Fact]
    public void WrongPasswordFailsAndCheckLoginTellsTheCases()
    {
        using ControllerServer server = ControllerServer.Start();
        using SOLNOTECUnifiNetwork network = new SOLNOTECUnifiNetwork();
        bool invalid = false;
        // The handler is set before Link so that the rejected login below can raise it.
        network.onInvalidLogin = () => invalid = true;
        Assert.False(network.Link("127.0.0.1", server.Username, "wrong", port: server.Port));
        Assert.True(invalid);
        // checkLogin has three results: true for accepted credentials, false for rejected ones,
        // and null for an empty host. This separates a bad address from a bad password.
        Assert.True(network.checkLogin("127.0.0.1", server.Username, server.Password, port: server.Port));
        Assert.False(network.checkLogin("127.0.0.1", server.Username, "wrong", port: server.Port));
        Assert.Null(network.checkLogin("", server.Username, server.Password, port: server.Port));
    }

    [Fact]
    public void ApiKeyListsDevicesCyclesAPortAndRefusesBlock()
    {
        using ControllerServer server = ControllerServer.Start();
        using SOLNOTECUnifiNetwork network = new SOLNOTECUnifiNetwork();
        Assert.True(network.Link("127.0.0.1", string.Empty, string.Empty, server.ApiKey, "default", server.Port));
        // Sorted first, because the order of Devices is not relied on.
        Assert.Equal(new[] { Strip, Switch }, network.Devices.Select(x => x.MAC).OrderBy(x => x));

        // Ports are found by Index, not by position: Index 2 is port_table[1] on the server, so
        // port indexes are one-based.
        Assert.True(network.getDevice(Switch).Ports.Single(x => x.Index == 2).cyclePower());
        Assert.Equal(1, (int)server.Device(Switch)["port_table"][1]["power_cycles"]);
        // With this API key login, blockClient returns false and the server's client record stays
        // unblocked.
        Assert.False(network.blockClient(Desk, true));
        Assert.False((bool)server.Client(Desk)["blocked"]);
    }

    [Fact]
    public void BlockAndReconnectReachTheController()
    {
        using ControllerServer server = ControllerServer.Start();
        using SOLNOTECUnifiNetwork network = new SOLNOTECUnifiNetwork();
        Assert.True(network.Link("127.0.0.1", server.Username, server.Password, port: server.Port));
        UnifiClientAccess desk = network.addClientAccess(Desk);

        Assert.True(desk.block(true));
        // isBlocked is updated asynchronously after block returns true, so it is polled.
        Assert.True(waitFor(() => desk.isBlocked));
        Assert.True((bool)server.Client(Desk)["blocked"]);
        Assert.True(desk.reconnect());
        // A reconnect shows on the server as the client's uptime reset to 0.
        Assert.Equal(0, (int)server.Client(Desk)["uptime"]);
    }

    [Fact]
    public void AClientAddedOnlineIsAvailableAndAConnectEventCountsAsSeen()
    {
        using ControllerServer server = ControllerServer.Start();
        using SOLNOTECUnifiNetwork network = new SOLNOTECUnifiNetwork { awaySeconds = 1 };
        bool connectEvent = false;
        // The |= latches the flag once any message carries that key; later messages never clear
        // it.
        network.onMessage = (meta, item) => connectEvent |= (string)item["key"] == "EVT_LU_Connected";
        Assert.True(network.Link("127.0.0.1", server.Username, server.Password, port: server.Port));
        Assert.True(waitFor(() => network.isOnline));
        // The client is available immediately after addClient, with no wait.
        Assert.True(network.addClient("aa:bb:cc:00:00:09").isAvailable);
        UnifiClientAccess desk = network.addClientAccess(Desk);
        Assert.True(desk.isAvailable);

        // Listed longer ago than awaySeconds: the reconnect's connect event says it is here now
        Thread.Sleep(1500);
        // After sleeping past awaySeconds the client would count as away, but the reconnect's
        // connect event marks it seen again.
        Assert.True(desk.reconnect());
        Assert.True(waitFor(() => connectEvent));
        Assert.True(desk.Client.isConnected);
        Assert.False(desk.Client.isAway);
    }
}

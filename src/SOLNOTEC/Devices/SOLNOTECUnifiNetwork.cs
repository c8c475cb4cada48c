using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using SOLNOTEC.Support;
using Newtonsoft.Json.Linq;

namespace SOLNOTEC.Devices
{
    // Class for Unifi Network Controller communications
    public class SOLNOTECUnifiNetwork : SOLNOTEC.BaseClass.SOLNOTECBaseActions
    {
        #region "Private Fields"

        // Synchronizes http requests
        private readonly object httpLock = new object();

        // Synchronizes the maps
        private readonly object lockObject = new object();

        // Allows only one connect at a time
        private readonly object connectLock = new object();

        // Maps of the network's objects
        private readonly Dictionary<string, UnifiDevice> deviceList = new Dictionary<string, UnifiDevice>();
        private readonly Dictionary<string, UnifiClient> clientList = new Dictionary<string, UnifiClient>();
        private readonly Dictionary<string, UnifiClientAccess> clientAccessList = new Dictionary<string, UnifiClientAccess>();
        private readonly Dictionary<string, UnifiPort> portList = new Dictionary<string, UnifiPort>();
        private readonly Dictionary<string, UnifiOutlet> outletList = new Dictionary<string, UnifiOutlet>();

        // The switch port each client was last seen on, by the client's mac
        private readonly Dictionary<string, PortTrack> clientPortList = new Dictionary<string, PortTrack>();

        // Devices whose details were loaded, and devices with power ports which are reloaded on every poll
        private readonly HashSet<string> detailedDevices = new HashSet<string>();
        /// <summary>
        /// Devices that reported PoE ports stay here until reset and are fetched in detail on every
        /// poll.
        /// </summary>
        private readonly HashSet<string> poeDevices = new HashSet<string>();

        // Communication objects
        private SOLNOTECHttp clientHttps;
        private CPLLCWS socketWS;
        private SOLNOTECPolling pollingTimer;
        private SOLNOTECTimer reloginTimer;
        private SOLNOTECTimer heartbeatTimer;

        // Login credentials and the resolved site identifier of the API key mode
        private string authUsername = string.Empty;
        private string authPassword = string.Empty;
        private string authApiKey = string.Empty;
        private string currentSiteId = string.Empty;

        // Reconnect state
        private int reloginBackoffSeconds;
        /// <summary>
        /// Bumped by every reset. Socket, heartbeat and relogin callbacks capture the value when
        /// they are created and return when it no longer matches, so callbacks of a replaced
        /// connection have no effect.
        /// </summary>
        private int connectionGeneration;
        private int socketErrorCount;
        private readonly Stopwatch socketErrorWatch = new Stopwatch();
        /// <summary>
        /// Stopwatch ticks of the last socket message or open, exchanged atomically because the
        /// heartbeat and socket callbacks both use it.
        /// </summary>
        private long lastActivityTimestamp;
        private int rateLimitSkips;

        // Process flags
        private volatile bool isResyncQueued;
        private volatile bool isEnding;
        private volatile bool isUnauthorized;
        private volatile bool isPaused;
        private volatile bool isRateLimited;
        /// <summary>
        /// isResyncQueued reloads only the devices when the socket opens again; isResumeRefresh
        /// reloads devices and clients. Both are cleared by reset and by the open that performs the
        /// reload.
        /// </summary>
        private volatile bool isResumeRefresh;

        // Client events
        private static readonly HashSet<string> connectEvents = new HashSet<string>() { "EVT_WU_Connected", "EVT_WG_Connected", "EVT_LU_Connected", "EVT_LG_Connected", "EVT_WU_Roam", "EVT_WU_RoamRadio", "EVT_WG_Roam", "EVT_WG_RoamRadio" };
        /// <summary>
        /// Only the two wired keys in this set also clear the client's port record in processEvent.
        /// </summary>
        private static readonly HashSet<string> disconnectEvents = new HashSet<string>() { "EVT_WU_Disconnected", "EVT_LU_Disconnected", "EVT_WG_Disconnected", "EVT_LG_Disconnected" };
        private static readonly HashSet<string> blockEvents = new HashSet<string>() { "EVT_WC_Blocked", "EVT_LC_Blocked" };
        private static readonly HashSet<string> unblockEvents = new HashSet<string>() { "EVT_WC_Unblocked", "EVT_LC_Unblocked" };

        #endregion "Private Fields"

        #region "Public Properties"

        // The service's port, normally 443
        public int Port { get; private set; } = 443;
        private void setPort(int value) { Port = value; }

        // The site's identifier, normally "default"
        public string Site { get; private set; } = "default";
        private void setSite(string value) { Site = value; }

        // The current network mode, login or apiKey
        public UnifiNetworkMode Mode { get; private set; } = UnifiNetworkMode.invalid;
        private void setMode(UnifiNetworkMode value) { Mode = value; }

        // Indicates whether the service uses the UnifiOS API, true for UnifiOS svcs
        public bool isUnifiOS { get; private set; } = true;
        private void setIsUnifiOS(bool value) { isUnifiOS = value; }

        // The controller's application version
        public string ApplicationVersion { get; private set; } = string.Empty;
        private void setApplicationVersion(string value) { ApplicationVersion = value; }

        // The seconds before a Client's Last Seen time becomes 'Away'
        public int awaySeconds { get; set; } = 5 * 60;

        // The seconds between polls for devices and clients
        public override int pollingSeconds { get; set; } = 60;

        // Indicates whether to add new clients
        public bool addNewClients { get; set; } = true;

        // Monitors the connection with the Network server
        public Action<bool> onConnected;

        // A generic message to other handlers
        public Action<string, JObject> onMessage;

        // Retrieve a string representation of this instance
        public override string ToString()
        {
            return string.Format("https://{0}:{1}/{2} {3}{4} v{5} Sensor is {6}",
                Address, Port, Site, Mode, (isUnifiOS ? " UniFiOS" : string.Empty), ApplicationVersion, (isOnline ? "active" : "inactive"));
        }

        #endregion "Public Properties"

        #region "IDictionary Accessors"

        // Retrieve a copy of the list of all devices
        public List<UnifiDevice> Devices { get { lock (lockObject) return deviceList.Values.ToList(); } }

        // Retrieve a copy of the list of all clients
        public List<UnifiClient> Clients { get { lock (lockObject) return clientList.Values.ToList(); } }

        // Retrieve a copy of the list of all ports
        public List<UnifiPort> Ports { get { lock (lockObject) return portList.Values.ToList(); } }

        // Retrieve a copy of the list of all outlets
        public List<UnifiOutlet> Outlets { get { lock (lockObject) return outletList.Values.ToList(); } }

        // Retrieve a device by its mac
        public UnifiDevice getDevice(string mac) { onConsole?.Invoke("SOLNOTECUnifiNetwork.getDevice <- " + mac); lock (lockObject) { return deviceList.TryGetValue(UnifiJson.mac(mac), out UnifiDevice device) ? device : null; } }

        // Retrieve a client by its mac
        public UnifiClient getClient(string mac) { onConsole?.Invoke("SOLNOTECUnifiNetwork.getClient <- " + mac); lock (lockObject) { return clientList.TryGetValue(UnifiJson.mac(mac), out UnifiClient client) ? client : null; } }

        #endregion "IDictionary Accessors"

        #region "Login Access"

        // Connect and retrieve network data *Thread-safe
        public bool Link(string host, string username, string password, string apiKey = "", string site = "default", int port = 0)
        {
            // connectLock serializes calls; the API key is masked in the log.
            onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.Link <- host[{0}] port[{1}] username[{2}] apiKey[{3}] site[{4}]", host, port, username, maskSecret(apiKey), site));

            // Allow only one login attempt at a time
            lock (connectLock)
                return connect(host, username, password, apiKey, site, port);
        }//Link

        // Checks whether the applicable host and login credentials are valid, the cookie is discarded, and the class is reset *Thread-safe
        public bool? checkLogin(string host, string username, string password, string apiKey = "", int port = 0)
        {
            onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.checkLogin <- host[{0}] port[{1}] username[{2}] apiKey[{3}]", host, port, username, maskSecret(apiKey)));

            // Initialize the probe's client
            SOLNOTECUnifiNetwork probe = new SOLNOTECUnifiNetwork { onConsole = onConsole, onException = onException };

            try
            {
                // Normalize and set parameters
                probe.Address = (host ?? string.Empty).Trim();
                // The probe is a separate instance, so the live connection's session, maps and
                // timers are untouched. It uses a 5 second timeout and is disposed in finally.
                probe.setPort(port > 0 ? port : 443);
                probe.authUsername = username ?? string.Empty;
                probe.authPassword = password ?? string.Empty;
                probe.authApiKey = (apiKey ?? string.Empty).Trim();
                // Same mode rules as connect: a username wins over an API key.
                probe.setMode((probe.authUsername != string.Empty) ? UnifiNetworkMode.login
                    : ((probe.authApiKey != string.Empty) ? UnifiNetworkMode.apiKey : UnifiNetworkMode.invalid));

                // IP address is required
                if (probe.Address == string.Empty)
                    // Return unknown result, no host information exists (empty IP)
                    return null;

                // Mode is required
                if (probe.Mode == UnifiNetworkMode.invalid)
                    // Return false, login credentials are missing
                    return false;

                // Create a new http client
                probe.clientHttps = new SOLNOTECHttp(probe.Mode == UnifiNetworkMode.login, true)
                {
                    // Route console messages
                    onConsole = onConsole,
                    // Route exception handler
                    onException = onException
                };

                // Connect to the service
                if (!probe.clientHttps.Link(string.Format("https://{0}:{1}", probe.Address, probe.Port), 5, "application/json"))
                    // Return unknown result, no communication to the host
                    return null;

                // API Key mode requires a special header
                if (probe.Mode == UnifiNetworkMode.apiKey)
                    probe.clientHttps.AddDefaultHeader("X-API-KEY", probe.authApiKey);

                // Retrieve information from the service, depends on network mode
                if (probe.Mode == UnifiNetworkMode.login ? probe.loginPost() : probe.integrationGet("/v1/info") != null)
                    // Return true, network information is confirmed (successful communication with the host)
                    return true;

                // False only when a login or key was explicitly rejected; every other failure
                // falls through to null, an unknown result.
                if (probe.isUnauthorized)
                    // Return false, the credentials were rejected
                    return false;
            }
            catch (Exception ex) { onException?.Invoke("Exception SOLNOTECUnifiNetwork.checkLogin", ex); }
            finally { probe.Dispose(); }
            return null;
        }//checkLogin

        // Hides a secret in console messages
        private static string maskSecret(string value)
        {
            // Any non-empty secret prints as "***", so its length is not shown either.
            return string.IsNullOrEmpty(value) ? string.Empty : "***";
        }//maskSecret

        // Connect and retrieve network data *Thread-safe
        private bool connect(string host, string username, string password, string apiKey, string site, int port)
        {
            // Every call starts by resetting the previous connection, which bumps the generation
            // and stops its timers and socket. onBegin and onEnd pair up on every path.
            onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.connect <- host[{0}] port[{1}]", host, port));
            // If disposed, drop the request
            if (isEnding)
                return false;
            // Notify handlers a connect is starting
            onBegin?.Invoke();

            // Initialize variables
            bool result = false;

            // Open connection
            try
            {
                // Close current connections and ensure all handlers are reset
                reset();

                // Normalize and set parameters
                Address = (host ?? string.Empty).Trim();
                // A port of 0 or less uses 443.
                setPort(port > 0 ? port : 443);
                // A null or empty site falls back to "default"; mapSite may then replace it with
                // the site's own name.
                setSite(string.IsNullOrEmpty(site) ? "default" : site.Trim());
                authUsername = username ?? string.Empty;
                authPassword = password ?? string.Empty;
                authApiKey = (apiKey ?? string.Empty).Trim();
                // A username selects login mode even when an API key is also given; with neither,
                // the mode is invalid.
                setMode((authUsername != string.Empty) ? UnifiNetworkMode.login
                    : ((authApiKey != string.Empty) ? UnifiNetworkMode.apiKey : UnifiNetworkMode.invalid));

                // Validate address
                if (Address == string.Empty)
                {
                    onInvalidIP?.Invoke();
                    return false;
                }

                // Validate mode
                if (Mode == UnifiNetworkMode.invalid)
                {
                    onError?.Invoke("Unifi Controller network mode is invalid");
                    onInvalidLogin?.Invoke();
                    return false;
                }

                // Close any open HTTP Client, create a new one
                clientHttps?.Dispose();
                // A fresh client per connect drops the previous session's cookies and headers.
                clientHttps = new SOLNOTECHttp(Mode == UnifiNetworkMode.login, true)
                {
                    // Route console messages
                    onConsole = onConsole,
                    // Route exception handler
                    onException = onException
                };

                // Enforce a timeout of 15 seconds and connect to the service
                if (!clientHttps.Link(string.Format("https://{0}:{1}", Address, Port), 15, "application/json"))
                {
                    onInvalidIP?.Invoke();
                    return false;
                }

                // Choose connection type
                result = (Mode == UnifiNetworkMode.login) ? open() : openApiKey();

                // Mark the clients as available
                if (result)
                    foreach (UnifiClient client in Clients)
                        client.setAvailable();

                // Return results
                return result;
            }
            catch (Exception ex) { onException?.Invoke("Exception SOLNOTECUnifiNetwork.connect", ex); return false; }

            // Finished
            finally
            {
                // Notify operation complete
                onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.connect -> {0} ({1})", (result ? "success" : "failed"), this));

                // A failed attempt leaves every child unavailable; onEnd follows on every path,
                // including the early returns above.
                if (!result)
                    // Clean up handlers
                    try { setUnavailable(); }
                    catch (Exception ex) { onException?.Invoke("Exception SOLNOTECUnifiNetwork.connect", ex); }

                // Notify handlers the attempt is finished
                onEnd?.Invoke();
            }
        }//connect

        // Refreshes all data from the controller using the established network
        public void Refresh()
        {
            onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.Refresh <- mode[{0}]", Mode));

            // Branch on mode
            if (Mode == UnifiNetworkMode.login)
            {
                // Login mode reloads devices and clients directly, outside the socket; API key
                // mode asks the polling timer for an immediate poll.
                loadData();
                loadClients();
                return;
            }
            if (Mode == UnifiNetworkMode.apiKey)
                pollingTimer?.PollNow();
        }//Refresh

        // Set a function to be excuted after every console message is executed for each object and indirectly from an external event
        public void setConsole(Action<string> console)
        {
            // Store the function
            onConsole = console;

            // Forward the function to the hidden event handlers
            if (clientHttps != null)
                clientHttps.onConsole = console;
            if (socketWS != null)
                socketWS.onConsole = console;

            // Forward the function to the devices and power ports
            foreach (var device in unsafeChildren())
                device.onConsole = console;
            onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.setConsole -> {0}", this));
        }//setConsole

        // Free network connection resources
        public override void Dispose()
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.Dispose");

            // Set before reset so callbacks already running see it and return.
            isEnding = true;
            // Close current connections and ensure all handlers are reset
            reset();
            clientHttps?.Dispose();
            clientHttps = null;
        }//Dispose

        // Close the connection and sets the class to its initial state
        private void reset()
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.reset");

            // Discard callbacks of the previous connection
            Interlocked.Increment(ref connectionGeneration);
            // Stop the WebSocket
            CPLLCWS socket = socketWS;
            // The socket's handlers are removed before disposing so its close does not schedule a
            // reconnect for the connection being reset.
            if (socket != null)
            {
                socket.onOpened = null;
                socket.onClosed = null;
                socket.onError = null;
                socket.Dispose();
            }
            // Stop the Polling Timer
            pollingTimer?.Dispose();
            // Stop the Relogin Timer
            reloginTimer?.Dispose();
            // Stop the Heartbeat Timer
            heartbeatTimer?.Dispose();
            pollingTimer = null;
            reloginTimer = null;
            heartbeatTimer = null;

            // Clear all process flags
            isUnauthorized = false;
            // Cleared so a new Link can log in again even after rejected credentials.
            isPaused = false;
            isResumeRefresh = false;
            socketWS = null;
            // The integration site id is resolved again by the next openApiKey.
            currentSiteId = string.Empty;
            reloginBackoffSeconds = 0;
            resetSocketErrors();
            isResyncQueued = false;
            isOnline = false;

            // Mark all clients as unavailable
            lock (lockObject)
            {
                // Clients are marked unavailable here without notifying handlers.
                foreach (UnifiClient client in clientList.Values)
                    client.setUnavailable();
                // Reset the device detail lists
                detailedDevices.Clear();
                // Clearing these makes the next API key connection fetch every device's details
                // again.
                poeDevices.Clear();
            }
        }//reset

        // Retrieves the device, client, port, and outlet dictionaries as a consolidated list
        private List<SOLNOTEC.BaseClass.SOLNOTECBaseDevice> unsafeChildren()
        {
            // A snapshot taken under the lock, so callers can notify handlers outside it.
            lock (lockObject)
            {
                List<SOLNOTEC.BaseClass.SOLNOTECBaseDevice> children = new List<SOLNOTEC.BaseClass.SOLNOTECBaseDevice>();
                children.AddRange(deviceList.Values);
                children.AddRange(portList.Values);
                children.AddRange(outletList.Values);
                children.AddRange(clientList.Values);
                children.AddRange(clientAccessList.Values);
                return children;
            }
        }//unsafeChildren

        // Notifies all handlers that this object has changed
        internal void cascade(SOLNOTEC.BaseClass.SOLNOTECBaseDevice value)
        {
            onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.cascade <- obj<{0}>", value));
            onUpdate?.Invoke(value);
        }//cascade

        // Notifies the online status of the network for all registered devices
        private void setOnline(bool value)
        {
            // A repeated value sends nothing, so onConnected fires only on a change.
            onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.setOnline <- isOnline[{0}]", value));

            // Avoid redundant notifications
            if (isOnline == value)
                return;

            // Change the value
            isOnline = value;
            // Update the networks
            if (value)
                setAvailable();
            else
                setUnavailable();

            // Notify network status change
            onConnected?.Invoke(value);
        }//setOnline

        // Notifies all devices that the entire network is not available, does not update network's isOnline status
        private void setUnavailable()
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.setUnavailable");

            // Notify devices' changes
            foreach (SOLNOTEC.BaseClass.SOLNOTECBaseDevice child in unsafeChildren()
                .Where(x => x.isAvailable))
            {
                // Indicate the device is unavailable
                child.isAvailable = false;
                // Notify the device cascade
                cascade(child);
            }
        }//setUnavailable

        // Notifies ports and outlets that the network is available, following their device's status
        private void setAvailable()
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.setAvailable");

            // Apply the change to the children
            foreach (SOLNOTEC.BaseClass.SOLNOTECBaseDevice child in unsafeChildren())
            {
                // Assign unifi port and unifi outlet isAvailable to its UnifiDevice isAvailable status
                bool available;
                // Devices keep their own state. Ports and outlets follow their device, and every
                // other child, clients and access entries, becomes available.
                if (!(child is UnifiDevice))
                {
                    UnifiPort port = child as UnifiPort;
                    UnifiOutlet outlet = child as UnifiOutlet;
                    available = port != null ? port.Device.isAvailable
                        : (outlet != null ? outlet.Device.isAvailable : true);
                    // Only children whose state changed are notified.
                    if (available != child.isAvailable)
                    {
                        child.isAvailable = available;
                        cascade(child);
                    }
                }
            }
        }//setAvailable
        #endregion "Login Access"

        #region "Client Access"

        // Adds a client with no property overrides
        public UnifiClient addClient(string mac, string name = "")
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.addClient MAC " + mac + " name " + name);

            // Add the client
            UnifiClient result = addClient(mac, name, true, out bool added);

            // Notify handlers the ui should be refreshed for the item
            if (added && result != null)
                onAdd?.Invoke(result);

            // Return the new client
            return result;
        }//addClient

        // Adds an access client instance with no property overrides
        public UnifiClientAccess addClientAccess(string mac, string name = "")
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.addClientAccess MAC " + mac);

            // Ensure client exists
            UnifiClient client = addClient(mac, name);
            // A mac that normalizes to empty gives no client and no access entry.
            if (client == null)
            {
                return null;
            }

            // Add client access
            UnifiClientAccess clientAccess;
            // The check is repeated under the lock; an entry found here is returned without
            // another onAdd.
            lock (lockObject)
            {
                // Race Results: Don't create entry, exit immediately
                if (clientAccessList.TryGetValue(client.MAC, out clientAccess))
                    return clientAccess;

                // Race Results: Proceed with device creation
                clientAccess = new UnifiClientAccess(client);
                // Pass the console handler
                clientAccess.onConsole = onConsole;
                // Pass the exception handler
                clientAccess.onException = onException;

                // Append the map
                clientAccessList[client.MAC] = clientAccess;
            }

            // Notify handlers the ui should be refreshed for the item
            onAdd?.Invoke(clientAccess);

            // Return the device
            return clientAccess;
        }//addClientAccess

        // Gets the client and optionally adds it based on mac address, returns value is not thread-safe concerning other objects' updates
        private UnifiClient addClient(string mac, string name, bool createIfNeeded, out bool added)
        {
            // Initial value
            added = false;
            // Normalize value
            string sMac = UnifiJson.mac(mac);
            // A mac that normalizes to empty is rejected, so no client is keyed by an empty
            // string.
            if (sMac == string.Empty)
                return null;

            // Synchronize access
            lock (lockObject)
            {
                // Verify mac exists
                if (clientList.TryGetValue(sMac, out UnifiClient client))
                    return client;
                // An existing client is returned even when creation is off.
                if (!createIfNeeded)
                    return null;

                // Create a new item
                onConsole?.Invoke("SOLNOTECUnifiNetwork.addClient new client " + sMac + " name " + name + " ...");
                // Both the map key and the client's mac are the normalized value.
                client = new UnifiClient(this, sMac, name);
                // Pass the console handler
                client.onConsole = onConsole;
                // Pass the exception handler
                client.onException = onException;

                // Append the map
                clientList[sMac] = client;
                // Update the response
                added = true;

                // Return new object
                return client;
            }
        }//addClient

        // Updates the client access and notifys cascade
        private void updateClientAccess(JObject item, bool isNew)
        {
            // Track the switch port of wired clients
            if (isNew
                && UnifiJson.getBool(item, "is_wired", false)
                && UnifiJson.has(item, "sw_mac"))
            {
                // For wired clients of a full listing the port is recorded before the client
                // lookup, so it is tracked even when the client itself is not added.
                string name = UnifiJson.getString(item, "name", string.Empty);
                string altName = UnifiJson.getString(item, "hostname", string.Empty);
                string clientMac = UnifiJson.getString(item, "mac", string.Empty);
                // Priority decides which name a port shows: 2 for a client with a name, 1 for a
                // hostname only, 0 when only the normalized mac is known. Device uplinks use 3 and
                // outrank every client.
                updatePortTracker(clientMac, UnifiJson.getString(item, "sw_mac", string.Empty), UnifiJson.getInt(item, "sw_port", 0), name != string.Empty ? name : altName != string.Empty
                    ? altName : UnifiJson.mac(clientMac), name != string.Empty ? 2 : (altName != string.Empty ? 1 : 0));
            }

            // Update client
            UnifiClient client = addClient(UnifiJson.getString(item, "mac", string.Empty), UnifiJson.getString(item, "name",
                UnifiJson.getString(item, "hostname", string.Empty)), isNew && addNewClients, out bool added);
            // Unknown clients of user:sync, or all unknown clients while addNewClients is off, are
            // ignored. An empty mac also gives null.
            if (client == null)
                return;

            // Update client access
            bool isUpdated = client.updateRaw(item);
            // Only full listings (sta:sync and loadClients) recompute the client's values;
            // user:sync only stores the raw data.
            if (isNew)
            {
                // Update client values
                isUpdated |= client.updateValues();
            }

            // Notify handlers the ui should be refreshed for the item
            cascadeClientAccess(client, added, isUpdated);
        }//updateClientAccess

        // Notify handlers of a new client or changed client and cascade to clientAccess is exists
        private void cascadeClientAccess(UnifiClient client, bool newClient, bool updClient)
        {
            if (newClient || updClient)
                onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.cascadeClientAccess <- client[{0}] new[{1}] updated[{2}]", client, newClient, updClient));

            // Notify add or update
            if (newClient)
                onAdd?.Invoke(client);
            else if (updClient)
                onUpdate?.Invoke(client);

            // Check for client access dependent object
            UnifiClientAccess clientAccess;
            lock (lockObject)
            {
                // Only clients with an access entry go further, and its handlers are told only
                // when its display values changed.
                if (!clientAccessList.TryGetValue(client.MAC, out clientAccess))
                    return;
            }

            // Update display values
            if (clientAccess.updateValues())
                onUpdate?.Invoke(clientAccess);
        }//cascadeClientAccess

        // Blocks or unblocks the client at the controller
        public bool blockClient(string mac, bool block)
        {
            onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.blockClient <- mac[{0}] block[{1}]", mac, block));

            // Blocking, reconnecting, locating, PoE and outlet switching all need login mode.
            if (!requestNetworksApiCapability("block"))
                return false;

            // Initialize the body
            string path = "/cmd/stamgr";
            JObject body = new JObject();
            body.Add("cmd", block ? "block-sta" : "unblock-sta");
            body.Add("mac", UnifiJson.mac(mac));
            // Send the request
            bool isChanged = postCommand(path, body);

            // Update display values if the map
            UnifiClient client = getClient(mac);
            // The local block state changes only when the command succeeded, and handlers are told
            // only when the flag actually changed.
            if (isChanged && client != null && client.setDataBlocked(block))
                cascadeClientAccess(client, false, true);
            return isChanged;
        }//blockClient

        // Forces the client to reconnect at the controller
        public bool reconnectClient(string mac)
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.reconnectClient <- mac" + mac);

            if (!requestNetworksApiCapability("reconnect"))
                return false;

            // Initialize the body
            string path = "/cmd/stamgr";
            JObject body = new JObject();
            body.Add("cmd", "kick-sta");
            body.Add("mac", UnifiJson.mac(mac));

            // Send the request
            return postCommand(path, body);
        }//reconnectClient
        #endregion "Client Access"

        #region "Device Access"

        // Updates the device access and notifys cascade
        private void updateDeviceAccess(JObject item)
        {
            // Get or create device
            UnifiDevice device = addDeviceAccess(UnifiJson.getString(item, "mac", string.Empty), out bool added);
            if (device == null)
                return;

            // Update device access
            bool isUpdated = device.updateRaw(item);

            // Update display values if the map
            if (added)
                onAdd?.Invoke(device);
            else if (isUpdated)
                onUpdate?.Invoke(device);

            // Track the upstream port of a wired uplink
            JObject controller = device.getRaw("last_uplink") as JObject;
            // A wired uplink records this device on its upstream switch port with priority 3, so
            // the device's name outranks any client name there.
            if (UnifiJson.getString(controller, "uplink_type", string.Empty) == "wire")
                updatePortTracker(device.MAC, UnifiJson.getString(controller, "uplink_mac", string.Empty), UnifiJson.getInt(controller, "uplink_remote_port", 0),
                    device.Name, 3);

            // Update port access
            List<JObject> ports = (device.getRaw("port_table") as JArray ?? new JArray()).OfType<JObject>().ToList();
            // Only entries carrying port_idx become ports; an index of 0 or less is skipped below.
            List<JObject> activePorts = ports.Where(x => UnifiJson.isOptInt(x, "port_idx")).ToList();
            // The statistic gets the largest num_port and the largest active port_idx, 0 when the
            // table is missing or empty.
            device.setPortStatistic(ports.Select(x => UnifiJson.getInt(x, "num_port", 0)).DefaultIfEmpty(0).Max(), activePorts.Select(x => UnifiJson.getInt(x, "port_idx", 0)).DefaultIfEmpty(0).Max());
            foreach (JObject port in activePorts)
            {
                int index = UnifiJson.getInt(port, "port_idx", 0);
                if (index > 0)
                    updatePortAccess(device, index, port, false);
            }

            // Update outlet access
            List<JObject> outlets = (device.getRaw("outlet_table") as JArray ?? new JArray()).OfType<JObject>().Where(x => UnifiJson.isOptInt(x, "index")).ToList();
            List<KeyValuePair<UnifiOutlet, bool>> updatedOutlets = new List<KeyValuePair<UnifiOutlet, bool>>();
            device.setOutletStatistic(outlets.Select(x => UnifiJson.getInt(x, "index", 0)).DefaultIfEmpty(0).Max());
            foreach (JObject outlet in outlets)
            {
                updateOutletAccess(device, UnifiJson.getInt(outlet, "index", 0), outlet, updatedOutlets);
            }
            // Outlet notifications are sent after all outlets were updated, each in its own try
            // block so one failing handler does not stop the rest.
            foreach (KeyValuePair<UnifiOutlet, bool> child in updatedOutlets)
            {
                try
                {
                    if (child.Value)
                        onAdd?.Invoke(child.Key);
                    else
                        onUpdate?.Invoke(child.Key);
                }
                catch (Exception ex) { onException?.Invoke("Exception SOLNOTECUnifiNetwork.updateDeviceAccess " + child.Key.ID, ex); }
            }
        }//updateDeviceAccess

        // Verify a device exists, creating it when missing, returning null for an invalid mac
        private UnifiDevice addDeviceAccess(string mac, out bool added)
        {
            // Initial value
            added = false;

            // Normalize value
            string sMac = UnifiJson.mac(mac);
            if (sMac == string.Empty)
                return null;

            // Synchronize access
            lock (lockObject)
            {
                // Verify mac exists
                if (deviceList.TryGetValue(sMac, out UnifiDevice item))
                    return item;

                // Create a new item
                onConsole?.Invoke("SOLNOTECUnifiNetwork.addDeviceAccess new device " + sMac + " ...");
                item = new UnifiDevice(this, sMac);
                // Pass the console handler
                item.onConsole = onConsole;
                // Pass the exception handler
                item.onException = onException;

                // Append the map
                deviceList[sMac] = item;

                // Update the response
                added = true;

                // Return new object
                return item;
            }
        }//addDeviceAccess

        // Verify a port exists, creating it when missing and updating its values from the controller or the integration API
        private void updatePortAccess(UnifiDevice device, int index, JObject port, bool isIntegration)
        {
            // Initial value
            UnifiPort item;
            bool isCreated = false;
            // Synchronize access
            string sPortKey = string.Format("{0} {1}", device.MAC, index);
            lock (lockObject)
            {
                // Verify mac exists
                if (!portList.TryGetValue(sPortKey, out item))
                {
                    // Create a new item
                    onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.updatePortAccess new port {0} {1} integration[{2}] ...", device.MAC, index, isIntegration));
                    // Creation happens under the lock; the device statistic, the client name and
                    // the notifications run after it is released.
                    item = new UnifiPort(device, index);
                    // Pass the console handler
                    item.onConsole = onConsole;
                    // Pass the exception handler
                    item.onException = onException;

                    // Append the map
                    portList[sPortKey] = item;

                    // Update the response
                    isCreated = true;
                }
            }

            // Add to device's port list
            if (isCreated)
                device.setPortStatistic(item);

            // Initialize the name of the client on the port
            if (isCreated)
                item.setClientName(getPortClientName(sPortKey));

            // Update port values
            bool isChanged = isIntegration ? item.updateIntegration(port) : item.updateAsPort(port);

            // A new port sends only onAdd, already carrying the client name taken from the port
            // records.
            if (isCreated)
            {
                onAdd?.Invoke(item);
                return;
            }
            if (isChanged)
                onUpdate?.Invoke(item);
        }//updatePortAccess

        // Verify an outlet exists, creating it when missing and updating its values
        private void updateOutletAccess(UnifiDevice device, int index, JObject port, List<KeyValuePair<UnifiOutlet, bool>> updatedOutlets)
        {
            onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.updateOutletAccess UniFi Device outlet process[{0}.{1}]...", device.MAC, index));

            // Initial value
            UnifiOutlet item;
            bool isCreated = false;
            // Synchronize access
            string sMacRIndex = string.Format("{0} {1}", device.MAC, index);
            lock (lockObject)
            {
                // Verify mac exists
                if (!outletList.TryGetValue(sMacRIndex, out item))
                {
                    // Create a new item
                    item = new UnifiOutlet(device, index);
                    // Pass the console handler
                    item.onConsole = onConsole;
                    // Pass the exception handler
                    item.onException = onException;

                    // Append the map
                    outletList[sMacRIndex] = item;

                    // Update the response
                    isCreated = true;
                }
            }

            // Add to device's outlet list
            if (isCreated)
                device.setOutletStatistic(item);

            // Update outlet values
            bool isChanged = item.updateValues(port);

            // The flag tells the caller whether to send onAdd or onUpdate.
            if (isCreated || isChanged)
                updatedOutlets.Add(new KeyValuePair<UnifiOutlet, bool>(item, isCreated));
        }//updateOutletAccess

        // Sends a restart command for the device to the API, returns success or failure
        internal bool sendPowerCycle(UnifiDevice target, bool confirmSuccess)
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.sendPowerCycle <- mac[" + target.MAC + "] hard[" + confirmSuccess.ToString() + "]");
            // API key mode has its own restart action with no hard or soft choice; login mode maps
            // confirmSuccess to a hard or soft reboot.
            if (Mode == UnifiNetworkMode.apiKey)
            {
                // Integration paths use the resolved site id and the device's DeviceId, not its
                // mac.
                string path = "/v1/sites/" + currentSiteId + "/devices/" + target.DeviceId + "/actions";
                JObject body = new JObject {
                    { "action", "RESTART" } };
                return integrationPost(path, body);
            }
            else
            {
                // Initialize the body
                string path = "/cmd/devmgr";
                JObject body = new JObject();
                body.Add("cmd", "restart");
                body.Add("mac", target.MAC);
                body.Add("reboot_type", confirmSuccess ? "hard" : "soft");
                return postCommand(path, body);
            }
        }//sendPowerCycle

        // Sends a Locator command to the API, returns success or failure
        internal bool sendLocator(UnifiDevice target, bool confirmSuccess)
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.sendLocator <- mac[" + target.MAC + "] result[" + confirmSuccess.ToString() + "]");

            if (!requestNetworksApiCapability("locator"))
                return false;

            // Initialize the body
            string path = "/cmd/devmgr";
            JObject body = new JObject();
            // True starts locating, false stops it.
            body.Add("cmd", confirmSuccess ? "set-locate" : "unset-locate");
            body.Add("mac", target.MAC);

            return postCommand(path, body);
        }//sendLocator

        // Sends a port power cycle command to the API, returns success or failure
        internal bool sendPortUp(UnifiPort target)
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.sendPortUp <- mac[" + target.Device.MAC + "] index[" + target.Index + "]");

            // Both modes support a port power cycle, so no capability check is made here.
            if (Mode == UnifiNetworkMode.apiKey)
            {
                string path = string.Format("/v1/sites/{0}/devices/{1}/interfaces/ports/{2}/actions", currentSiteId, target.Device.DeviceId, target.Index);
                JObject body = new JObject {
                    { "action", "POWER_CYCLE" } };
                return integrationPost(path, body);
            }
            else
            {
                // Initialize the body
                string path = "/cmd/devmgr";
                JObject body = new JObject();
                body.Add("cmd", "power-cycle");
                body.Add("mac", target.Device.MAC);
                body.Add("port_idx", target.Index);

                return postCommand(path, body);
            }
        }//sendPortUp

        // Switches the PoE power of the port through the device's port overrides, returns success or failure
        internal bool sendPortProfile(UnifiPort target, bool confirmSuccess)
        {
            onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.sendPortProfile <- mac[{0}] index[{1}] result[{2}]",
                target.Device.MAC, target.Index, confirmSuccess));

            if (!requestNetworksApiCapability("poe"))
                return false;

            UnifiDevice device = target.Device;
            // Enabling uses the port's own PoE mode; disabling always sends "off".
            string mode = confirmSuccess ? target.getPoeMode() : "off";
            // Locking the device serializes the read-modify-write of its override list between
            // concurrent commands on the same device.
            lock (device)
            {
                // Get the set and modify it
                JArray portOverrides = ((device.getRaw("port_overrides") as JArray) ?? new JArray()).DeepClone() as JArray;
                // The list is a deep copy, so the stored raw data changes only after the PUT
                // succeeds.
                JObject currentOverride = portOverrides.OfType<JObject>().FirstOrDefault(x => UnifiJson.getInt(x, "port_idx", 0) == target.Index);
                if (currentOverride == null)
                {
                    // Create a new override
                    currentOverride = new JObject {
                        { "port_idx", target.Index }
                    };
                    // A new override carries the port's current profile id so the PUT keeps the
                    // port's profile.
                    string profile = UnifiJson.getString(target.Raw, "portconf_id", string.Empty);
                    if (profile != string.Empty)
                        currentOverride["portconf_id"] = profile;
                    portOverrides.Add(currentOverride);
                }
                currentOverride["poe_mode"] = mode;

                // Send the property
                string path = "/rest/device/" + device.DeviceId;
                JObject body = new JObject {
                    { "port_overrides", portOverrides } };
                // The whole list is sent, so the overrides of the device's other ports go along
                // unchanged.
                if (request("PUT", path, body) == null)
                    return false;

                // Set local change
                device.updateRaw("port_overrides", portOverrides);
            }

            // Set local change
            target.setPoeEnabled(confirmSuccess);

            // Notify field change
            onUpdate?.Invoke(target);
            return true;
        }//sendPortProfile

        // Switches the relay of the outlet through the device's outlet overrides, returns success or failure
        internal bool sendOutletRelay(UnifiOutlet target, bool relayState)
        {
            onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.sendOutletRelay <- mac[{0}] index[{1}] result[{2}]",
                target.Device.MAC, target.Index, relayState));

            if (!requestNetworksApiCapability("outlet"))
                return false;

            UnifiDevice device = target.Device;
            lock (device)
            {
                // Get the set and modify it
                JArray outletOverrides = ((device.getRaw("outlet_overrides") as JArray) ?? new JArray()).DeepClone() as JArray;
                // The same read-modify-write as sendPortProfile under the device lock, keyed by
                // "index" instead of "port_idx".
                JObject currentOverride = outletOverrides.OfType<JObject>().FirstOrDefault(x => UnifiJson.getInt(x, "index", 0) == target.Index);
                if (currentOverride == null)
                {
                    // Create a new override
                    currentOverride = new JObject {
                        { "index", target.Index },
                        { "name", UnifiJson.getString(target.Raw, "name", string.Empty) }
                    };
                    outletOverrides.Add(currentOverride);
                }
                // Stored as a JSON boolean taken directly from relayState.
                currentOverride["relay_state"] = relayState;

                // Send the property
                string path = "/rest/device/" + device.DeviceId;
                JObject body = new JObject {
                    { "outlet_overrides", outletOverrides } };
                if (request("PUT", path, body) == null)
                    return false;

                // Set local change
                device.updateRaw("outlet_overrides", outletOverrides);
            }

            // Set local change
            target.setRelayState(relayState);

            // Notify field change
            onUpdate?.Invoke(target);
            return true;
        }//sendOutletRelay
        #endregion "Device Access"

        #region "Local"

        // Verifies the controller supports the request by the service type
        private bool requestNetworksApiCapability(string actionVerb)
        {
            onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.requestNetworksApiCapability <- actionVerb[{0}] mode[{1}]", actionVerb, Mode));

            // Only login mode passes; API key mode reports the verb and cancels.
            if (Mode == UnifiNetworkMode.login)
                return true;

            onError?.Invoke("Unifi Controller " + actionVerb + " requires login credentials, operation canceled");
            return false;
        }//requestNetworksApiCapability

        // Opens a connection using a username and password
        private bool open()
        {
            // The steps must run in this order: login supplies the cookie, mapSite resolves Site
            // before any site path is built, and the socket uses the session and Site of the steps
            // before it. A failed login, site match or device load fails the connect; a failed
            // client load does not.
            onConsole?.Invoke("SOLNOTECUnifiNetwork.open");

            // Check login
            if (!loginPost())
                return false;

            // Select site
            if (!mapSite())
                return false;

            // Call get methods
            if (!loadData())
                return false;

            // Load the clients
            loadClients();

            // Initialize web socket
            configWebSocket();

            // Return success
            return true;
        }//open

        // Validates a login and retrieves the login token, returns success or failure
        private bool loginPost()
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.loginPost <- " + authUsername);

            // Initialize data
            int code;

            // Prevent threading interuptions
            lock (httpLock)
            {
                // Reset the http client cookies
                clientHttps.ClearCookies();
                // The previous session's cookies and token are cleared first so the login request
                // carries no stale session.
                clientHttps.AddDefaultHeader("X-CSRF-Token", string.Empty);

                // Build a request
                string data = new JObject()
                {
                    { "username", authUsername },
                    { "password", authPassword },
                    { "remember", true }
                }.ToString(Newtonsoft.Json.Formatting.None);

                // Make a request, check if its UnifiOS
                string response = clientHttps.postString("/api/auth/login", data, null, "application/json");
                code = httpStatusCode();
                // UnifiOS is assumed first. This flag decides whether every later path carries the
                // "/proxy/network" prefix.
                setIsUnifiOS(true);

                // If file not found, check for not UnifiOS
                if (code == 404 || (code == 200 && castLoginDataResponse(response) == null))
                {
                    // A 404, or a 200 whose body is not a JSON object, is taken as a controller
                    // without UnifiOS, which logs in at "/api/login".
                    setIsUnifiOS(false);
                    response = clientHttps.postString("/api/login", data, null, "application/json");
                    code = httpStatusCode();
                }

                // Check for expected failure specifics
                SOLNOTEC.Support.HttpOutcome outcome = clientHttps.Outcome;
                // Connection refused
                if (outcome == SOLNOTEC.Support.HttpOutcome.NoAnswer)
                {
                    onError?.Invoke(string.Format("Unifi Controller connection to {0}:{1} refused", Address, Port));
                    onInvalidIP?.Invoke();
                    return false;
                }
                // Driver error found, 499
                string error = UnifiJson.getString(UnifiJson.getObject(castLoginDataResponse(response), "meta"), "msg", string.Empty);
                // A 499 or a meta.msg of "error" counts as a driver failure. Like a refused login,
                // it sets isUnauthorized, so request() stops logging in again and socket
                // reconnects wait 600 seconds.
                if (code == 499 || error == "error")
                {
                    onError?.Invoke("Unifi Controller login driver error, ensure network supports this operation and this is not a simulator");
                    // Auth is broken; stop auto-login
                    isUnauthorized = true;
                    onInvalidLogin?.Invoke();
                    return false;
                }
                // Login refused or a second factor is required
                if (outcome == SOLNOTEC.Support.HttpOutcome.Refused || error == "ubic_2fa_token_required")
                {
                    onError?.Invoke("Unifi Controller login canceled at controller");
                    // Auth is broken; stop auto-login
                    isUnauthorized = true;
                    onInvalidLogin?.Invoke();
                    return false;
                }
                // Page not available, 3XX-5XX
                if (outcome == SOLNOTEC.Support.HttpOutcome.Later)
                {
                    // A 3XX-5XX answer, including 429, leaves isUnauthorized unset, so the regular
                    // backoff retries.
                    onError?.Invoke(code == 429 ? "Unifi Controller login rate-limited (HTTP 429) - pausing, will retry with backoff" : string.Format("Unifi Controller unavailable while login in progress {0}", code));
                    return false;
                }
                // Other failures
                if (outcome != SOLNOTEC.Support.HttpOutcome.Success || error.StartsWith("api.err."))
                {
                    // An "api.err." message fails the login even when the HTTP outcome is a
                    // success.
                    onError?.Invoke(string.Format("Unifi Controller login failed {0} with error {1}", code, error));
                    return false;
                }

                // Retrieve the token
                string token = findHttpHeader("X-CSRF-Token");

                // Register the token
                clientHttps.AddDefaultHeader("X-CSRF-Token", token);
                // The token was read from this response's headers; its Set-Cookie headers are
                // copied into the client as well.
                retrieveLoginCookies();
                // A successful login lets request() and reconnects log in again after a refused one.
                isUnauthorized = false;
                onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.loginPost -> {0} successful", isUnifiOS));
            }

            // Forward the session to the web socket
            applySocketHeaders();

            // Return success
            return true;
        }//loginPost

        // Registers the cookies of the login response
        private void retrieveLoginCookies()
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.retrieveLoginCookies");

            // Read the controller's response cookies
            System.Collections.Generic.IEnumerable<string> enumerable;
            System.Net.Http.HttpResponseMessage message = clientHttps?.Response;
            if (message == null || !message.Headers.TryGetValues("Set-Cookie", out enumerable))
                return;

            foreach (string setCookie in enumerable)
            {
                System.Collections.Generic.KeyValuePair<string, string> pair = SOLNOTECHttp.SplitCookie(setCookie);
                // Cookies without a name or a value are skipped.
                if (!string.IsNullOrEmpty(pair.Key) && !string.IsNullOrEmpty(pair.Value))
                    // Register the cookie
                    clientHttps.AddCookie(pair.Key, pair.Value);
            }
        }//retrieveLoginCookies

        // Maps the aliased site value to the site's identifier, returns success or failure
        private bool mapSite()
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.mapSite <- site \"" + Site + "\"");

            // Submit request
            JObject response = request("GET", (isUnifiOS ? "/proxy/network" : string.Empty) + "/api/self/sites", null, true);
            // Uses the private request with a full path because Site still holds the alias until
            // the match below.
            if (response == null)
                return false;

            // Collect all site payloads
            List<JObject> devices = UnifiJson.getArray(response, "data").OfType<JObject>().ToList();

            // Match one instance of a property
            JObject target = devices.FirstOrDefault(new Func<JObject, bool>(compareNameProperty))
                ?? devices.FirstOrDefault(new Func<JObject, bool>(compareDescriptionProperty));

            // A single site is unambiguous: bind to it instead of failing on a friendly-name mismatch
            if (target == null && devices.Count == 1)
            {
                // With exactly one site, it is used even when neither its name nor its description
                // matches Site.
                target = devices[0];
                onConsole?.Invoke("SOLNOTECUnifiNetwork.mapSite <- site \"" + Site + "\" not found, binding to the only site returned");
            }

            // With several sites and no match the connect fails, and the known names are listed
            // separated by semicolons.
            if (target == null)
            {
                string names = string.Join(";", devices.Select(x => UnifiJson.getString(x, "name", string.Empty)));
                onError?.Invoke("Unifi Controller site not found \"" + Site + "\", known sites " + names);
                return false;
            }

            // Use the site's identifier
            setSite(UnifiJson.getString(target, "name", string.Empty));
            // From here Site holds the matched site's name, which later request paths and the
            // websocket URL use.
            onConsole?.Invoke("SOLNOTECUnifiNetwork.mapSite -> site \"" + Site + "\" (" + UnifiJson.getString(target, "desc", string.Empty) + ")");
            return true;
        }//mapSite

        // Updates the devices from the controller, returns success or failure
        private bool loadData()
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.loadData");

            // Update the network information
            JObject response = request("GET", "/stat/device", null);
            if (response == null)
                return false;
            // Entries of "data" that are not objects are skipped.
            foreach (JObject device in UnifiJson.getArray(response, "data").OfType<JObject>())
                updateDeviceAccess(device);
            return true;
        }//loadData

        // Updates the clients from the controller, returns success or failure
        private bool loadClients()
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.loadClients");

            // Update the client information
            JObject response = request("GET", "/stat/sta", null);
            if (response == null)
                return false;
            foreach (JObject client in UnifiJson.getArray(response, "data").OfType<JObject>())
                updateClientAccess(client, true);

            // Drop clients that were not seen on their ports
            sweepPortTrackers();
            return true;
        }//loadClients

        // Sends a command to the endpoint as a JSON body
        private bool postCommand(string path, JObject body)
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.postCommand <- path[" + path + "]");
            // Any non-null response counts as success; the response body is not inspected further.
            return request("POST", path, body) != null;
        }//postCommand

        // Sends a request to the site's endpoint and returns the response, requires login credentials
        public JObject request(string method, string path, JObject body = null)
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.request <- method[" + method + "] path[" + path + "]");
            // Only login mode has these endpoints; in API key mode this reports an error and
            // returns null.
            if (!requestNetworksApiCapability("request"))
                return null;
            // The public path is relative to the site. For example, "/stat/device" with Site
            // "default" becomes "/proxy/network/api/s/default/stat/device" on UnifiOS and
            // "/api/s/default/stat/device" otherwise.
            return request(method.ToUpperInvariant(), (isUnifiOS ? "/proxy/network" : string.Empty) + "/api/s/" + Site + path, body, true);
        }//request

        // Sends a request to the endpoint and returns the response, logs in again once if unauthorized
        private JObject request(string method, string path, JObject body, bool allowLogin)
        {
            onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.request <- method[{0}] path[{1}] allowLogin[{2}]", method, path, allowLogin));
            // Initialize variables
            JObject result;
            int code;
            SOLNOTEC.Support.HttpOutcome outcome;
            string response;
            string errorMessage;

            // Prevent threading exceptions
            lock (httpLock)
            {
                // Send the request
                response = sendRequest(method, path, body);

                // Retrive response, retain error properties
                code = httpStatusCode();
                // Read under the lock because the next request on the shared client replaces the
                // status and outcome.
                outcome = clientHttps.Outcome;
            }
            result = castLoginDataResponse(response);
            errorMessage = UnifiJson.getString(UnifiJson.getObject(result, "meta"), "msg", string.Empty);

            // Detect possible unauthorized error based upon response, recursive call if login allowed
            if ((code == 401 || errorMessage == "api.err.LoginRequired") && allowLogin && !isUnauthorized)
            {
                // A 401 or LoginRequired triggers one login and one retry. The retry passes
                // allowLogin false so it cannot loop, and after rejected credentials no login is
                // tried at all.
                onConsole?.Invoke("SOLNOTECUnifiNetwork.request <- resend triggered by unauthorized response");
                // The lock above is already released here; loginPost takes it again for its own
                // requests.
                if (!loginPost())
                    return null;

                // Call self after login, do not allow login again if unauthorized
                return request(method, path, body, false);
            }

            // Check for expected errors
            if (outcome == SOLNOTEC.Support.HttpOutcome.NoAnswer)
            {
                onError?.Invoke("Unifi Controller connection refused for " + method + " " + path);
                return null;
            }
            // Driver error found
            if (outcome != SOLNOTEC.Support.HttpOutcome.Success || UnifiJson.getString(UnifiJson.getObject(result, "meta"), "rc", string.Empty) == "error" || result == null)
            {
                // A meta.rc of "error" fails the request even with a success status, as does a
                // body that is not a JSON object.
                onError?.Invoke(string.Format("Unifi Controller {0} to {1} failed {2} with error {3}", method, path, code, errorMessage));
                return null;
            }

            // Resultant value
            return result;
        }//request

        // Sends a request to the endpoint using the HTTP client, returns the response as a string
        private string sendRequest(string method, string path, JObject body)
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.sendRequest <- method[" + method + "] path[" + path + "]");

            // Ensure body is not null
            string data = (body ?? new JObject()).ToString(Newtonsoft.Json.Formatting.None);

            // Determine verb
            // Return raw data as a string
            switch (method)
            {
                case "GET":
                    return clientHttps.getString(path, 1);
                case "PUT":
                    // The PUT is sent first and its content string is read afterwards; request()
                    // needs a JSON object back to count it as a success.
                    clientHttps.putNoResponseContent(path, data, 1);
                    return clientHttps.getContentString();
                // Any method other than GET and PUT is sent as POST.
                default:    // POST
                    return clientHttps.postString(path, data, null, "application/json");
            }
        }//sendRequest

        // Retrieves the HTTP status code of the current HTTP client
        private int httpStatusCode()
        {
            if (clientHttps != null)
                return clientHttps.Status;
            return 0;
        }//httpStatusCode

        // Retrieves the a header's value from the HTTP client
        private string findHttpHeader(string name)
        {
            System.Collections.Generic.IEnumerable<string> enumerable;
            System.Net.Http.HttpResponseMessage message = clientHttps?.Response;
            if (message == null || !message.Headers.TryGetValues(name, out enumerable))
                return string.Empty;

            return enumerable.FirstOrDefault() ?? string.Empty;
        }//findHttpHeader

        // Attempt JSON decode, else return null
        private JObject castLoginDataResponse(string rawData)
        {
            // Prevent empty data from assertion
            if (string.IsNullOrEmpty(rawData) || !rawData.TrimStart().StartsWith("{"))
                return null;

            // Try to convert the string to JSON data, catch any exceptions
            try
            {
                // Only text starting with "{" reaches the parser, so HTML pages and JSON arrays
                // return null without an exception.
                return JObject.Parse(rawData);
            }
            catch (Exception ex)
            {
                // Log the body length plus a leading sample
                onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.castLoginDataResponse parse failed: {0}; body len={1}; sample={2}", ex.Message, rawData.Length, (rawData.Length > 200 ? rawData.Substring(0, 200) : rawData)));
                // The log shows at most the first 200 characters of the body.
                return null;
            }
        }//castLoginDataResponse
        #endregion "Local"

        #region "Websocket"

        // Initialize and start the websocket update process
        private void configWebSocket()
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.configWebSocket");

            if (isEnding)
                return;

            // Reset the error counter
            resetSocketErrors();

            // Open new WebSocket
            if (socketWS == null)
            {
                // The generation this socket belongs to; onSocketOpened drops the open of a socket
                // created before a later reset.
                int generation = Volatile.Read(ref connectionGeneration);
                socketWS = new CPLLCWS();

                // Pass the console handler
                socketWS.onConsole = onConsole;
                // Pass the exception handler
                socketWS.onException = onException;

                // Pass the custom callbacks
                socketWS.onOpened = () => onSocketOpened(generation);
                // Only the open handler checks the generation; reset detaches the close and error
                // handlers before disposing, so an old socket cannot reach them.
                socketWS.onClosed = onSocketClosed;
                socketWS.onError = onSocketError;
                socketWS.onMessageReceived = processWebsocket;

                // Use a dedicated client for the socket
                socketWS.UseOwnClient = true;

                // Prepare the socket to listen for changes
                socketWS.Link(string.Format("wss://{0}:{1}{2}/wss/s/{3}/events", Address, Port, (isUnifiOS ? "/proxy/network" : string.Empty), Site));
            }

            // Forward the session and mark the activity
            applySocketHeaders();
            // Headers are applied on every call, not only at creation, so a reopened socket
            // carries the cookie and token of the latest login. The activity mark keeps the
            // heartbeat from treating the new socket as silent straight away.
            markActivity();

            // Start heartbeat timer
            if (heartbeatTimer == null)
            {
                int heartbeatGeneration = Volatile.Read(ref connectionGeneration);
                // Created once per connection with its own captured generation. reset disposes it
                // and clears the field, so the next connection makes a new one.
                heartbeatTimer = new SOLNOTECTimer((_sender) => checkSocketActivity(heartbeatGeneration), 60d, true, false);
            }

            // Open the socket
            socketWS.Open();
        }//configWebSocket

        // Forwards the login cookies and token to the web socket
        private void applySocketHeaders()
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.applySocketHeaders");
            if (socketWS == null || clientHttps == null)
                return;

            // All of the client's cookies are joined into one header, e.g. "a=1; b=2".
            string cookies = string.Join("; ", clientHttps.GetCookies().Cast<Cookie>().Select(x => x.Name + "=" + x.Value));
            socketWS.SetRequestHeader("Cookie", cookies);
            // The token is read from the headers of the client's most recent response.
            socketWS.SetRequestHeader("X-CSRF-Token", findHttpHeader("X-CSRF-Token"));
        }//applySocketHeaders

        // Resets the socket error counter
        private void resetSocketErrors()
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.resetSocketErrors");
            socketErrorCount = 0;
            socketErrorWatch.Reset();
        }//resetSocketErrors

        // Handles an opened socket, reloading the data when a resync was queued
        private void onSocketOpened(int generation)
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.onSocketOpened");
            // Ignore callbacks from a connection that has since been replaced
            if (isEnding || generation != Volatile.Read(ref connectionGeneration))
                return;

            // A successful open ends the backoff run, so the next close starts again at 5 seconds.
            reloginBackoffSeconds = 0;
            resetSocketErrors();
            markActivity();

            // Reload the data missed while the socket was down
            if (isResyncQueued || isResumeRefresh)
            {
                // The flag is read before both are cleared so a pending client reload is not lost.
                bool reloadClients = isResumeRefresh;
                isResyncQueued = false;
                isResumeRefresh = false;
                try
                {
                    // A failed reload is reported but the network still goes online below.
                    loadData();
                    if (reloadClients)
                        loadClients();
                }
                catch (Exception ex) { onException?.Invoke("SOLNOTECUnifiNetwork.onSocketOpened", ex); }
                // Loading can take long enough for a reset to replace the connection; a stale open
                // must then not mark the network online.
                if (isEnding || generation != Volatile.Read(ref connectionGeneration))
                    return;
            }

            // Online is set only after the reload so handlers see the refreshed data first.
            setOnline(true);
        }//onSocketOpened

        // Handles a closed socket, scheduling a reconnect with backoff
        private void onSocketClosed()
        {
            onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.onSocketClosed <- isEnding[{0}]", isEnding));
            // Every close takes the network offline, including closes during Dispose. A reconnect
            // is scheduled only in login mode, since the API key mode polls instead.
            setOnline(false);
            resetSocketErrors();
            if (isEnding || Mode != UnifiNetworkMode.login)
                return;

            // Captured before the timer is created, so a reset or Link in the meantime makes the
            // pending reconnect return without acting.
            int generation = Volatile.Read(ref connectionGeneration);
            reloginTimer?.Dispose();

            // Retry slowly after rejected credentials
            if (isUnauthorized)
            {
                // After rejected credentials the retry waits a fixed 600 seconds instead of the
                // backoff. isUnauthorized also keeps request() from logging in again on its own.
                reloginTimer = new SOLNOTECTimer((_sender) => reconnect(generation), 600d, false, false);
                return;
            }

            // Double the wait between 5 and 60 seconds
            reloginBackoffSeconds = Math.Min(Math.Max(reloginBackoffSeconds * 2, 5), 60);
            // The wait doubles on each consecutive close and stays between 5 and 60 seconds: 0
            // becomes 5, then 10, 20, 40, 60, 60. onSocketOpened sets it back to 0.
            reloginTimer = new SOLNOTECTimer((_sender) => reconnect(generation), (double)reloginBackoffSeconds, false, false);
        }//onSocketClosed

        // Logs in again, reloads the data and reopens the socket
        private void reconnect(int generation)
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.reconnect");
            if (isEnding || generation != Volatile.Read(ref connectionGeneration))
                return;

            try
            {
                // loadData runs only when loginPost succeeds. A failure or an exception goes back
                // through onSocketClosed and waits for the next backoff step.
                bool valid = loginPost() && loadData();
                // Each long step is followed by a generation check so a reset during the login or
                // load stops this reconnect from opening a socket for the replaced connection.
                if (isEnding || generation != Volatile.Read(ref connectionGeneration))
                    return;
                if (valid)
                {
                    loadClients();
                    if (isEnding || generation != Volatile.Read(ref connectionGeneration))
                        return;
                    // socketWS is still set after a close, so the same socket object gets the new
                    // session headers and is opened again.
                    configWebSocket();
                }
                else
                    onSocketClosed();
            }
            catch (Exception ex)
            {
                onException?.Invoke("SOLNOTECUnifiNetwork.reconnect", ex);
                if (!isEnding && generation == Volatile.Read(ref connectionGeneration))
                    onSocketClosed();
            }
        }//reconnect

        // Handles a socket error, marking the network unavailable after repeated failures
        private void onSocketError(string message)
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.onSocketError <- " + message);
            CPLLCWS socket = socketWS;
            // Errors of a socket that is still connected, or that arrive after the socket field
            // was cleared, are ignored.
            if (socket == null || socket.Connected)
                return;

            // A rejected handshake closes the socket so the closed handler logs in again
            if (message != null)
            {
                // A handshake rejected with 401 or 403 is closed instead of counted, so
                // onSocketClosed runs and logs in again for a fresh cookie and token.
                if (message.Contains("401") || message.Contains("403"))
                {
                    socket.Close(false);
                    return;
                }
            }

            // Count the failures
            if (socketErrorCount++ == 0)
                socketErrorWatch.Restart();
            // The first error of a run starts the watch. Nothing more happens until there have
            // been at least three errors spread over at least 60 seconds, with no resync already
            // queued, and only while offline or while a silent socket is being replaced. For
            // example, three errors within 20 seconds are ignored.
            if ((isOnline && !isResumeRefresh) || (isResyncQueued || socketErrorCount < 3 || socketErrorWatch.Elapsed.TotalSeconds < 60d))
                return;

            // Reload the data once the socket opens again
            isResyncQueued = true;
            // The resync is queued before going offline so the next open reloads the devices.
            // While still online this point is reached only during a socket replacement, so the
            // network drops offline here.
            if (isOnline)
            {
                setOnline(false);
                return;
            }
            // Already offline: the children are marked unavailable while isOnline stays false,
            // because setOnline(false) would send nothing.
            setUnavailable();
        }//onSocketError

        // Marks the time of the last socket activity
        private void markActivity()
        {
            Interlocked.Exchange(ref lastActivityTimestamp, Stopwatch.GetTimestamp());
        }//markActivity

        // Replaces a socket that has been silent for three minutes
        private void checkSocketActivity(int generation)
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.checkSocketActivity");
            if (isEnding || generation != Volatile.Read(ref connectionGeneration) || Mode != UnifiNetworkMode.login)
                return;

            CPLLCWS socket = socketWS;
            if (socket == null || !socket.Connected)
                return;

            // Stopwatch ticks converted to seconds, e.g. 3 × Frequency ticks since the last mark
            // gives 3.0. Every received message and every open restarts the count.
            double idleSeconds = (double)(Stopwatch.GetTimestamp() - Interlocked.Read(ref lastActivityTimestamp)) / (double)Stopwatch.Frequency;
            // Under 180 seconds of silence the socket is kept. The check runs only when the
            // heartbeat timer fires, so a silent socket is replaced some time after that mark.
            if (idleSeconds < 180d)
                return;

            onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.checkSocketActivity <- idle {0} seconds, replacing the socket", idleSeconds));
            try
            {
                // Detach the silent socket
                socket.onOpened = null;
                socket.onClosed = null;
                socket.onError = null;
                socket.onMessageReceived = null;
                // The handlers were detached first so disposing the silent socket cannot trigger
                // onSocketClosed and a relogin. The exchange clears the field only if it still
                // holds this socket; a socket that another thread already put there is left alone.
                if (Interlocked.CompareExchange(ref socketWS, null, socket) != socket)
                    return;
                socket.Dispose();
                if (isEnding || generation != Volatile.Read(ref connectionGeneration))
                    return;

                // Reload the data once the new socket opens
                isResumeRefresh = true;
                // socketWS is null now, so configWebSocket creates a new socket. isResumeRefresh
                // makes its open reload both devices and clients.
                configWebSocket();
            }
            catch (Exception ex) { onException?.Invoke("SOLNOTECUnifiNetwork.checkSocketActivity", ex); }
        }//checkSocketActivity

        // Processes a websocket message
        private void processWebsocket(string raw)
        {
            onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.processWebsocket <- raw<{0}>", raw?.Length ?? 0));
            // Any message, even one that fails to parse, counts as activity for the heartbeat.
            markActivity();

            // Convert the raw data to a token, validate the response
            JObject response = castLoginDataResponse(raw);
            if (response == null)
                return;

            // Assert string
            string meta = UnifiJson.getString(UnifiJson.getObject(response, "meta"), "message", string.Empty);
            onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.processWebsocket <- meta<{0}> count[{1}]", meta, UnifiJson.getArray(response, "data").Count));
            foreach (JObject obj in UnifiJson.getArray(response, "data").OfType<JObject>())
            {
                // An exception in one item skips only that item, including its onMessage call; the
                // rest of the message is still handled.
                try
                {
                    // Handle expected event
                    if (meta == "sta:sync")
                        // Client listing, adds new clients
                        updateClientAccess(obj, true);
                    else if (meta == "user:sync")
                        // Client listing, known clients only
                        updateClientAccess(obj, false);
                    else if (meta == "device:sync")
                        // Device listing
                        updateDeviceAccess(obj);
                    else if (meta == "events")
                        // Client events
                        processEvent(obj);

                    // Notify external handler
                    onMessage?.Invoke(meta, obj);
                }
                catch (Exception ex) { onException?.Invoke("Exception SOLNOTECUnifiNetwork.processWebsocket " + meta, ex); }
            }
            // The sweep runs once per sta:sync message, after all of its clients were recorded.
            if (meta == "sta:sync")
                // Drop clients that were not seen on their ports
                sweepPortTrackers();
        }//processWebsocket

        // Updates the clients from a controller event
        private void processEvent(JObject item)
        {
            string key = UnifiJson.getString(item, "key", string.Empty);
            onConsole?.Invoke("SOLNOTECUnifiNetwork.processEvent <- " + key);

            // Find the client's mac
            string mac = UnifiJson.getString(item, "user", string.Empty);
            // The client's mac is taken from "user", then "guest", then "client"; events without
            // any of them are ignored.
            if (mac == string.Empty)
                mac = UnifiJson.getString(item, "guest", string.Empty);
            if (mac == string.Empty)
                mac = UnifiJson.getString(item, "client", string.Empty);
            if (mac == string.Empty)
                return;

            if (connectEvents.Contains(key))
            {
                UnifiClient client = addClient(mac, UnifiJson.getString(item, "hostname", string.Empty), addNewClients, out bool added);
                if (client != null)
                {
                    // Roam events count as connects, so a roam also refreshes the client's values.
                    cascadeClientAccess(client, added, client.updateValues());
                    return;
                }
            }
            else if (disconnectEvents.Contains(key))
            {
                getClient(mac)?.setDisconnected();
                // A wired client leaves its port
                if (key == "EVT_LU_Disconnected" || key == "EVT_LG_Disconnected")
                {
                    // Only wired disconnects clear the port record; an empty switch mac and port 0
                    // remove it and rename the port.
                    updatePortTracker(mac, string.Empty, 0, string.Empty, 0);
                    return;
                }
            }
            else if (blockEvents.Contains(key) || unblockEvents.Contains(key))
            {
                UnifiClient blocked = getClient(mac);
                // The block flag comes from the event; handlers are told only when it changed.
                if (blocked != null && blocked.setDataBlocked(blockEvents.Contains(key)))
                    cascadeClientAccess(blocked, false, true);
            }
        }//processEvent
        #endregion "Websocket"

        #region "Client Status"

        // Records the switch port a client or device is seen on, and refreshes the names of the affected ports
        private void updatePortTracker(string mac, string switchMac, int port, string name, int priority)
        {
            string sMac = UnifiJson.mac(mac);
            string sSwitch = UnifiJson.mac(switchMac);
            if (sMac == string.Empty)
                return;

            // Same form as the portList key built in updatePortAccess, the switch mac, a space and
            // the port number, so refreshPortName finds the port. A missing switch or a port of 0
            // gives an empty key, which removes the record.
            string portKey = sSwitch != string.Empty && port > 0 ? string.Format("{0} {1}", sSwitch, port) : string.Empty;
            string previousKey = null;
            lock (lockObject)
            {
                // A mac with no record and no port has nothing to remove, so it returns without
                // renaming anything.
                if (clientPortList.TryGetValue(sMac, out PortTrack track))
                {
                    // Unchanged, only refresh the seen time
                    if (track.PortKey == portKey && track.Name == name && track.Priority == priority)
                    {
                        // Only Seen changes here, which keeps the record from expiring in
                        // sweepPortTrackers without renaming any port.
                        track.Seen = DateTime.UtcNow;
                        return;
                    }
                    previousKey = track.PortKey;
                }
                else if (portKey == string.Empty)
                    return;

                if (portKey == string.Empty)
                    clientPortList.Remove(sMac);
                else
                    clientPortList[sMac] = new PortTrack { PortKey = portKey, Name = name, Priority = priority, Seen = DateTime.UtcNow };
            }

            onConsole?.Invoke("SOLNOTECUnifiNetwork.updatePortTracker <- " + sMac + " " + name + " " + (portKey == string.Empty ? "removed" : portKey));
            // Both the port left and the port joined are renamed; the second call is skipped when
            // they are the same key.
            refreshPortName(previousKey);
            if (portKey != previousKey)
                refreshPortName(portKey);
        }//updatePortTracker

        // Drops the port records not seen within the away time
        private void sweepPortTrackers()
        {
            List<string> expired = new List<string>();
            // The away time is never less than 60 seconds: awaySeconds of 300 drops records unseen
            // for 5 minutes, while awaySeconds of 10 still waits 60.
            DateTime cutoff = DateTime.UtcNow.AddSeconds(-Math.Max(60, awaySeconds));
            lock (lockObject)
            {
                // Seen is refreshed only by wired clients of full listings, by wired device
                // uplinks and by wired disconnects. A record whose owner stopped appearing there
                // expires here.
                foreach (KeyValuePair<string, PortTrack> entry in clientPortList.Where(x => x.Value.Seen < cutoff).ToList())
                {
                    expired.Add(entry.Value.PortKey);
                    clientPortList.Remove(entry.Key);
                }
            }

            if (expired.Count > 0)
                onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.sweepPortTrackers -> {0} expired", expired.Count));

            // Several expired clients may share a port, so each port is renamed once.
            foreach (string portKey in expired.Distinct())
                refreshPortName(portKey);
        }//sweepPortTrackers

        // Retrieves the name of the highest priority client on the port
        private string getPortClientName(string portKey)
        {
            lock (lockObject)
            {
                // Highest priority first, then the lowest mac in ordinal order, so equal
                // priorities always pick the same name. Returns an empty string when no record
                // points at the port.
                return clientPortList.Where(x => x.Value.PortKey == portKey)
                    .OrderByDescending(x => x.Value.Priority)
                    .ThenBy(x => x.Key, StringComparer.Ordinal)
                    .Select(x => x.Value.Name)
                    .FirstOrDefault() ?? string.Empty;
            }
        }//getPortClientName

        // Updates the client name shown on the port
        private void refreshPortName(string portKey)
        {
            if (string.IsNullOrEmpty(portKey))
                return;

            UnifiPort port;
            lock (lockObject)
            {
                if (!portList.TryGetValue(portKey, out port))
                    return;
            }

            if (port.setClientName(getPortClientName(portKey)))
                cascade(port);
        }//refreshPortName
        #endregion "Client Status"

        #region "API Key Access"

        // Opens a connection using an API key and starts polling
        private bool openApiKey()
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.openApiKey");

            // The integration API is served by UnifiOS
            setIsUnifiOS(true);
            // Set once on the client, so the key goes with every integration request.
            clientHttps.AddDefaultHeader("X-API-KEY", authApiKey);

            // Retrieve the application version
            JObject info = integrationGet("/v1/info");
            if (info == null)
                return false;
            setApplicationVersion(UnifiJson.getString(info, "applicationVersion", string.Empty));

            // Select site
            List<JObject> sites = integrationList("/v1/sites");
            if (sites == null)
                return false;
            // An exact id or internalReference match wins over a name match. These comparisons are
            // case sensitive, unlike mapSite.
            JObject target = sites.FirstOrDefault(new Func<JObject, bool>(compareSiteIdProperty))
                ?? sites.FirstOrDefault(new Func<JObject, bool>(compareSiteNameProperty));
            if (target == null)
            {
                onError?.Invoke("Unifi Controller site not found \"" + Site + "\"");
                return false;
            }
            // All later integration paths use this id in place of Site.
            currentSiteId = UnifiJson.getString(target, "id", string.Empty);

            // Load the data
            if (!pollApiKey())
                return false;

            // Start polling
            pollingTimer = new SOLNOTECPolling();
            pollingTimer.onTimedout = onPollTimeout;
            pollingTimer.backoffMaximum = 60;
            // The interval is never under 30 seconds, e.g. pollingSeconds of 10 polls every 30.
            pollingTimer.Start(Math.Max(30, pollingSeconds));
            return true;
        }//openApiKey

        // Polls the controller, pausing after a rejected key
        private void onPollTimeout()
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.onPollTimeout");
            if (pollApiKey())
            {
                // Resume the normal interval after a pause
                if (isPaused)
                {
                    isPaused = false;
                    pollingTimer?.Start(Math.Max(30, pollingSeconds));
                }
                pollingTimer?.Succeeded();
                return;
            }

            // Poll every ten minutes after a rejected key
            if (isUnauthorized)
            {
                // The rejected-key flag is consumed here and the timer switches to 600 seconds.
                // The first successful poll afterwards restores the normal interval.
                isUnauthorized = false;
                isPaused = true;
                pollingTimer?.Start(600);
                return;
            }
            pollingTimer?.Failed();
        }//onPollTimeout

        // Updates the devices and clients from the integration API, returns success or failure
        private bool pollApiKey()
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.pollApiKey");

            // currentSiteId is the integration site id set by openApiKey, not the Site alias.
            List<JObject> devices = integrationList("/v1/sites/" + currentSiteId + "/devices");
            // Clients are requested only when the devices were read, so one null check covers both
            // lists.
            List<JObject> clients = devices == null ? null : integrationList("/v1/sites/" + currentSiteId + "/clients");
            if (clients == null)
            {
                // Tolerate one rate-limited poll before going offline
                if (isRateLimited)
                {
                    // The first rate-limited failure of a run returns without going offline; a
                    // second consecutive one takes the network offline. rateLimitSkips is cleared
                    // by the next full success.
                    if (rateLimitSkips++ == 0)
                        return false;
                }
                setOnline(false);
                return false;
            }
            rateLimitSkips = 0;

            foreach (JObject device in devices)
                updateIntegrationDevice(device);

            foreach (JObject item in clients)
            {
                UnifiClient client = addClient(UnifiJson.getString(item, "macAddress", string.Empty), UnifiJson.getString(item, "name", string.Empty), addNewClients, out bool added);
                if (client != null)
                {
                    bool isUpdated = client.updateIntegration(item);
                    isUpdated |= client.updateValues();
                    cascadeClientAccess(client, added, isUpdated);
                }
            }

            setOnline(true);
            return true;
        }//pollApiKey

        // Updates a device from the integration API, loading its ports once, or on every poll for devices with power ports
        private void updateIntegrationDevice(JObject item)
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.updateIntegrationDevice");

            // Get or create device
            UnifiDevice device = addDeviceAccess(UnifiJson.getString(item, "macAddress", string.Empty), out bool added);
            if (device == null)
                return;

            bool isUpdated = device.updateIntegration(item);
            if (added)
                onAdd?.Invoke(device);
            else if (isUpdated)
                onUpdate?.Invoke(device);

            // Decide whether the details are needed
            bool needsDetails;
            lock (lockObject)
                needsDetails = !detailedDevices.Contains(device.MAC) || poeDevices.Contains(device.MAC);
            // A device's details are fetched once per connection, except for devices with PoE
            // ports, which are fetched on every poll. reset clears both sets.
            if (!needsDetails)
                return;

            // Retrieve the device's details
            JObject details = integrationGet("/v1/sites/" + currentSiteId + "/devices/" + device.DeviceId);
            // A failed fetch leaves the device unmarked, so the next poll retries it.
            if (details == null)
                return;
            lock (lockObject)
                detailedDevices.Add(device.MAC);

            // Update the ports with power
            List<JObject> ports = UnifiJson.getArray(UnifiJson.getObject(details, "interfaces"), "ports").OfType<JObject>().ToList();
            // In this mode only ports reporting "poe" become UnifiPort entries.
            List<JObject> poePorts = ports.Where(x => UnifiJson.has(x, "poe")).ToList();
            // The statistic gets the highest port index and the highest PoE port index, 0 when
            // none. For example, ports 1 to 8 with PoE on 1 to 4 gives 8 and 4.
            device.setPortStatistic(ports.Select(x => UnifiJson.getInt(x, "idx", 0)).DefaultIfEmpty(0).Max(), poePorts.Select(x => UnifiJson.getInt(x, "idx", 0)).DefaultIfEmpty(0).Max());
            if (poePorts.Count > 0)
                lock (lockObject)
                    poeDevices.Add(device.MAC);
            foreach (JObject port in poePorts)
                updatePortAccess(device, UnifiJson.getInt(port, "idx", 0), port, true);
        }//updateIntegrationDevice

        // Sends a GET request to the integration API
        private JObject integrationGet(string path)
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.integrationGet <- " + path);
            string response;
            int code;
            SOLNOTEC.Support.HttpOutcome outcome;
            lock (httpLock)
            {
                // Every integration path sits under this prefix, e.g. "/v1/info" is requested as
                // "/proxy/network/integration/v1/info".
                response = clientHttps.getString("/proxy/network/integration" + path, 1);
                code = httpStatusCode();
                // Status and outcome live on the shared http client, so they are read inside the
                // same lock as the send, before another request replaces them.
                outcome = clientHttps.Outcome;
            }
            return checkIntegration(path, code, outcome, response);
        }//integrationGet

        // Retrieves all pages of a list from the integration API
        private List<JObject> integrationList(string path)
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.integrationList <- " + path);
            List<JObject> result = new List<JObject>();
            int offset = 0;
            JObject response;
            List<JObject> page;
            do
            {
                response = integrationGet(string.Format("{0}?offset={1}", path, offset));
                if (response == null)
                    return null;
                page = UnifiJson.getArray(response, "data").OfType<JObject>().ToList();
                result.AddRange(page);
                // The offset advances by the rows actually received. For example, totalCount 250
                // with pages of 100, 100 and 50 takes three requests. An empty page, or a missing
                // totalCount read as 0, stops after the current page.
                offset += page.Count;
            } while (page.Count != 0 && offset < UnifiJson.getLong(response, "totalCount", 0L));
            // A failed page discards everything read so far, so callers get either the full list
            // or null.
            return result;
        }//integrationList

        // Sends a POST request to the integration API, returns success or failure
        private bool integrationPost(string path, JObject body)
        {
            onConsole?.Invoke("SOLNOTECUnifiNetwork.integrationPost <- " + path);
            string response;
            int code;
            SOLNOTEC.Support.HttpOutcome outcome;
            lock (httpLock)
            {
                response = clientHttps.postString("/proxy/network/integration" + path, body.ToString(Newtonsoft.Json.Formatting.None), null, "application/json");
                code = httpStatusCode();
                outcome = clientHttps.Outcome;
            }
            // A successful POST counts even when its body is empty or not JSON. Any other outcome
            // goes through checkIntegration so the error is reported and the flags are set.
            return outcome == SOLNOTEC.Support.HttpOutcome.Success || checkIntegration(path, code, outcome, response) != null;
        }//integrationPost

        // Validates an integration API response, returns the JSON data or null
        private JObject checkIntegration(string path, int code, SOLNOTEC.Support.HttpOutcome outcome, string raw)
        {
            onConsole?.Invoke(string.Format("SOLNOTECUnifiNetwork.checkIntegration <- path[{0}] code[{1}] outcome[{2}]", path, code, outcome));
            // Reflects only the outcome of the most recent integration request; pollApiKey reads
            // it right after a failure.
            isRateLimited = outcome == SOLNOTEC.Support.HttpOutcome.Later;

            // Connection refused
            if (outcome == SOLNOTEC.Support.HttpOutcome.NoAnswer)
            {
                onError?.Invoke(string.Format("Unifi Controller connection to {0}:{1} refused", Address, Port));
                onInvalidIP?.Invoke();
                return null;
            }

            JObject result = castLoginDataResponse(raw);

            // Key rejected
            if (outcome == SOLNOTEC.Support.HttpOutcome.Refused)
            {
                onError?.Invoke(string.Format("Unifi Controller API key rejected {0}", code));
                // Consumed by onPollTimeout to switch to the slow retry interval, and read by
                // checkLogin as a rejected key.
                isUnauthorized = true;
                onInvalidLogin?.Invoke();
                return null;
            }

            // Other failures
            if (outcome != SOLNOTEC.Support.HttpOutcome.Success || result == null)
            {
                onError?.Invoke(string.Format("Unifi Controller request {0} failed {1} with error {2}", path, code, UnifiJson.getString(result, "message", string.Empty)));
                return null;
            }
            return result;
        }//checkIntegration
        #endregion "API Key Access"

        #region "Validation"

        // Validates the site description from the API
        private bool compareDescriptionProperty(JObject regEntry)
        {
            // Name and description matches ignore case.
            return string.Equals(UnifiJson.getString(regEntry, "desc", string.Empty), Site, StringComparison.OrdinalIgnoreCase);
        }//compareDescriptionProperty

        // Validates the site aliased site name from the API
        private bool compareNameProperty(JObject regEntry)
        {
            return string.Equals(UnifiJson.getString(regEntry, "name", string.Empty), Site, StringComparison.OrdinalIgnoreCase);
        }//compareNameProperty

        // Validates the site identifier or reference from the integration API
        private bool compareSiteIdProperty(JObject regEntry)
        {
            return UnifiJson.getString(regEntry, "id", string.Empty) == Site || UnifiJson.getString(regEntry, "internalReference", string.Empty) == Site;
        }//compareSiteIdProperty

        // Validates the site name from the integration API
        private bool compareSiteNameProperty(JObject regEntry)
        {
            return UnifiJson.getString(regEntry, "name", string.Empty) == Site;
        }//compareSiteNameProperty
        #endregion "Validation"

        // The port a client was last seen on
        private sealed class PortTrack
        {
            /// <summary>
            /// PortKey has the same form as the portList key, Priority runs from 0 to 3 with the
            /// highest shown on the port, and Seen is UTC.
            /// </summary>
            public string PortKey;
            public string Name;
            public int Priority;
            public DateTime Seen;
        }
    }
}

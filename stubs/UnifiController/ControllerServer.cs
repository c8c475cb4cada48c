// Stand-in for the UniFi Network controller (a server, not rebuilt): written from the driver's calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace UnifiController
{
    // A UniFi Network controller on 127.0.0.1: HTTPS and WSS with a certificate made at start, its state loaded from a data file
    public sealed class ControllerServer : IDisposable
    {
        private readonly object gate = new object();
        private readonly JsonObject state;
        // Session cookie value -> its X-CSRF-Token
        private readonly Dictionary<string, string> sessions = new Dictionary<string, string>();
        private readonly List<WebSocket> sockets = new List<WebSocket>();
        private int accepting;
        private WebApplication app;

        private ControllerServer(JsonObject state) { this.state = state; }

        public int Port { get; private set; }
        public string Username => str(state["login"]?["username"]);
        public string Password => str(state["login"]?["password"]);
        public string ApiKey => str(state["api_key"]);

        private bool unifiOs => state["unifi_os"]?.GetValue<bool>() ?? true;
        private JsonObject site => state["site"].AsObject();
        private JsonArray devices => state["devices"].AsArray();
        private JsonArray clients => state["clients"].AsArray();

        // Starts the controller on the port (0 picks a free one) with the data file (default: site.json beside the assembly)
        public static ControllerServer Start(int port = 0, string dataFile = null)
        {
            dataFile ??= Path.Combine(Path.GetDirectoryName(typeof(ControllerServer).Assembly.Location), "site.json");
            JsonObject data = JsonNode.Parse(File.ReadAllText(dataFile), null, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).AsObject();
            ControllerServer server = new ControllerServer(data);
            X509Certificate2 certificate = makeCertificate();

            WebApplicationBuilder builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.ClearProviders();
            builder.WebHost.ConfigureKestrel(options => options.Listen(IPAddress.Loopback, port, listen => listen.UseHttps(certificate)));
            server.app = builder.Build();
            server.app.UseWebSockets();
            server.app.Run(server.handle);
            server.app.StartAsync().GetAwaiter().GetResult();
            string address = server.app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            server.Port = new Uri(address).Port;
            return server;
        }

        // A snapshot copy of the device with this mac, or null
        public JsonObject Device(string mac) { lock (gate) return find(devices, "mac", mac)?.DeepClone().AsObject(); }

        // A snapshot copy of the client with this mac, or null
        public JsonObject Client(string mac) { lock (gate) return find(clients, "mac", mac)?.DeepClone().AsObject(); }

        // A change made at the controller itself: switches an outlet (and renames it) and sends device:sync
        public void SetOutlet(string mac, int index, bool relayState, string name = null)
        {
            changeDevice(mac, device =>
            {
                JsonObject outlet = find(device["outlet_table"] as JsonArray, "index", index) ?? throw new ArgumentException("no outlet " + index);
                outlet["relay_state"] = relayState;
                if (name != null)
                    outlet["name"] = name;
            });
        }

        // A change made at the controller itself: renames a device or sets its state (1 connected, 0 not) and sends device:sync
        public void SetDevice(string mac, string name = null, int? state = null)
        {
            changeDevice(mac, device =>
            {
                if (name != null)
                    device["name"] = name;
                if (state != null)
                    device["state"] = state.Value;
            });
        }

        // Applies a change to the device with this mac under the lock, then sends the device as device:sync
        private void changeDevice(string mac, Action<JsonObject> change)
        {
            JsonObject device;
            lock (gate)
            {
                device = find(devices, "mac", mac) ?? throw new ArgumentException("no device " + mac);
                change(device);
                device = device.DeepClone().AsObject();
            }
            broadcast("device:sync", new JsonArray(device));
        }

        // Blocks until the host is told to stop (Ctrl+C or SIGTERM)
        internal void waitForStop()
        {
            app.Services.GetRequiredService<IHostApplicationLifetime>().ApplicationStopping.WaitHandle.WaitOne();
        }

        public void Dispose()
        {
            WebSocket[] open;
            lock (gate)
                open = sockets.ToArray();
            // A socket whose request already ended may throw on abort; it is closed either way
            foreach (WebSocket socket in open)
                try { socket.Abort(); } catch (Exception) { }
            using (CancellationTokenSource timeout = new CancellationTokenSource(TimeSpan.FromSeconds(5)))
                app.StopAsync(timeout.Token).GetAwaiter().GetResult();
            app.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }

        // A self-signed certificate for 127.0.0.1 and localhost
        private static X509Certificate2 makeCertificate()
        {
            using (RSA key = RSA.Create(2048))
            {
                CertificateRequest request = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                SubjectAlternativeNameBuilder names = new SubjectAlternativeNameBuilder();
                names.AddIpAddress(IPAddress.Loopback);
                names.AddDnsName("localhost");
                request.CertificateExtensions.Add(names.Build());
                using (X509Certificate2 made = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(30)))
                    return X509CertificateLoader.LoadPkcs12(made.Export(X509ContentType.Pfx), null);
            }
        }

        // Routes every request: login, the network application under its prefix, the integration API and the events socket
        private async Task handle(HttpContext context)
        {
            string path = context.Request.Path.Value ?? "/";
            string method = context.Request.Method;
            if (method == "POST" && (path == "/api/login" || (unifiOs && path == "/api/auth/login")))
            {
                await login(context);
                return;
            }
            // UniFi OS serves the network application under /proxy/network, a plain controller at the root
            string prefix = unifiOs ? "/proxy/network" : string.Empty;
            if (!path.StartsWith(prefix + "/"))
            {
                await reply(context, 404, error("api.err.NotFound"));
                return;
            }
            path = path.Substring(prefix.Length);
            if (unifiOs && path.StartsWith("/integration/"))
            {
                await integration(context, path.Substring("/integration".Length).Split('/', StringSplitOptions.RemoveEmptyEntries));
                return;
            }

            // Known paths: /api/self/sites, /api/s/{site}/... and /wss/s/{site}/events
            string[] parts = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (path != "/api/self/sites" && (parts.Length < 4 || parts[1] != "s" || (parts[0] != "api" && parts[0] != "wss")))
            {
                await reply(context, 404, error("api.err.NotFound"));
                return;
            }

            // They need the session cookie; the session's token is echoed on every answer
            string token;
            lock (gate)
                sessions.TryGetValue(context.Request.Cookies["session"] ?? string.Empty, out token);
            if (token == null)
            {
                await reply(context, 401, error("api.err.LoginRequired"));
                return;
            }
            context.Response.Headers["X-CSRF-Token"] = token;
            if (method != "GET" && context.Request.Headers["X-CSRF-Token"] != token)
            {
                await reply(context, 403, error("api.err.InvalidCsrfToken"));
                return;
            }

            if (path == "/api/self/sites")
            {
                JsonArray rows;
                lock (gate)
                    rows = new JsonArray(site.DeepClone());
                await reply(context, method == "GET" ? 200 : 404, method == "GET" ? ok(rows) : error("api.err.NotFound"));
                return;
            }
            if (parts[2] != str(site["name"]))
            {
                await reply(context, 400, error("api.err.NoSiteContext"));
                return;
            }
            string route = method + " " + parts[0] + " " + string.Join("/", parts.Skip(3));
            if (route == "GET wss events")
                await events(context);
            else if (route == "GET api stat/device")
                await reply(context, 200, ok(copyAll(devices, null)));
            else if (route == "GET api stat/sta")
                await reply(context, 200, ok(copyAll(clients, client => { if (client["blocked"]?.GetValue<bool>() != true) client["last_seen"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds(); })));
            else if (method == "PUT" && parts.Length == 6 && parts[0] == "api" && parts[3] == "rest" && parts[4] == "device")
                await putDevice(context, parts[5]);
            else if (route == "POST api cmd/devmgr")
                await deviceCommand(context);
            else if (route == "POST api cmd/stamgr")
                await clientCommand(context);
            else
                await reply(context, 404, error("api.err.NotFound"));
        }

        // POST /api/auth/login or /api/login: checks the credentials and opens a session
        private async Task login(HttpContext context)
        {
            JsonObject body = await readObject(context);
            string username = str(body?["username"]);
            if (username == null || username != Username || str(body["password"]) != Password)
            {
                await reply(context, 401, error("api.err.Invalid"));
                return;
            }
            string session = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
            string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
            lock (gate)
                sessions[session] = token;
            // In this stub the login sets a cookie named session holding 32 random hex characters
            // and returns the CSRF token only in the X-CSRF-Token header. A real UniFi OS console
            // names its cookie TOKEN and fills it with a JWT. A classic UniFi controller names its
            // cookie unifises and also sets a csrf_token cookie.
            context.Response.Cookies.Append("session", session, new CookieOptions { Path = "/", Secure = true, HttpOnly = true });
            context.Response.Headers["X-CSRF-Token"] = token;
            await reply(context, 200, ok(new JsonArray(new JsonObject { ["username"] = username })));
        }

        // PUT rest/device/{_id}: outlet_overrides switch and name the outlets, port_overrides set the PoE mode
        private async Task putDevice(HttpContext context, string id)
        {
            JsonObject body = await readObject(context);
            JsonObject device;
            string failure;
            lock (gate)
            {
                // Applied to a copy, which replaces the device only when every override is valid
                JsonObject stored = find(devices, "_id", id);
                device = stored?.DeepClone().AsObject();
                failure = device == null ? "api.err.IdInvalid" : body == null ? "api.err.InvalidPayload"
                    : applyOverrides(device, body["outlet_overrides"] as JsonArray, "outlet_table", "index", "outlet_overrides")
                        ?? applyOverrides(device, body["port_overrides"] as JsonArray, "port_table", "port_idx", "port_overrides");
                if (failure == null)
                    devices[devices.IndexOf(stored)] = device.DeepClone();
            }
            await commandDone(context, failure, device, "device:sync", device);
        }

        // Applies an override list to the table rows of the same index and stores it; returns an error or null
        private static string applyOverrides(JsonObject device, JsonArray overrides, string table, string key, string list)
        {
            if (overrides == null)
                return null;
            foreach (JsonObject entry in overrides.Select(x => x as JsonObject))
            {
                JsonObject row = find(device[table] as JsonArray, key, num(entry?[key]) ?? 0);
                // PoE modes only on PoE ports
                if (row == null || (entry["poe_mode"] != null && row["port_poe"]?.GetValue<bool>() != true))
                    return "api.err.InvalidPayload";
                foreach (string field in new[] { "relay_state", "name", "poe_mode", "portconf_id" })
                    if (entry[field] != null)
                        row[field] = entry[field].DeepClone();
                if (entry["poe_mode"] != null)
                    row["poe_enable"] = str(entry["poe_mode"]) != "off";
            }
            device[list] = overrides.DeepClone();
            return null;
        }

        // POST cmd/devmgr: restart, power-cycle (a PoE port), set-locate and unset-locate
        private async Task deviceCommand(HttpContext context)
        {
            JsonObject body = await readObject(context);
            JsonObject device;
            string failure;
            lock (gate)
            {
                device = find(devices, "mac", str(body?["mac"]));
                failure = device == null ? "api.err.UnknownDevice" : str(body["cmd"]) switch
                {
                    "restart" => restart(device, str(body["reboot_type"]) ?? "soft"),
                    "power-cycle" => powerCycle(device, num(body["port_idx"]) ?? 0),
                    "set-locate" => locate(device, true),
                    "unset-locate" => locate(device, false),
                    _ => "api.err.UnknownCommand"
                };
                device = device?.DeepClone().AsObject();
            }
            await commandDone(context, failure, device, "device:sync", device);
        }

        // POST cmd/stamgr: block-sta, unblock-sta and kick-sta, each followed by client events
        private async Task clientCommand(HttpContext context)
        {
            JsonObject body = await readObject(context);
            JsonObject client;
            JsonArray events = new JsonArray();
            string failure = null;
            lock (gate)
            {
                client = find(clients, "mac", str(body?["mac"]));
                string command = str(body?["cmd"]);
                if (client == null)
                    failure = "api.err.UnknownStation";
                else if (command == "block-sta" || command == "unblock-sta")
                {
                    bool block = command == "block-sta";
                    client["blocked"] = block;
                    events.Add(clientEvent(client, block ? "C_Blocked" : "C_Unblocked"));
                }
                else if (command == "kick-sta")
                {
                    // The client drops off and connects again
                    client["uptime"] = 0;
                    client["last_seen"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                    events.Add(clientEvent(client, "U_Disconnected"));
                    events.Add(clientEvent(client, "U_Connected"));
                }
                else
                    failure = "api.err.UnknownCommand";
                client = client?.DeepClone().AsObject();
            }
            await commandDone(context, failure, client, "events", events);
        }

        // Answers a command with the changed object, then sends the socket message
        private async Task commandDone(HttpContext context, string failure, JsonObject changed, string message, JsonNode data)
        {
            if (failure != null)
            {
                await reply(context, 400, error(failure));
                return;
            }
            await reply(context, 200, ok(new JsonArray(changed)));
            await context.Response.CompleteAsync();
            broadcast(message, data is JsonArray list ? list : new JsonArray(data.DeepClone()));
        }

        // A client event: wired clients get the LAN keys (EVT_L…), wireless ones the WLAN keys (EVT_W…)
        private JsonObject clientEvent(JsonObject client, string kind)
        {
            bool wired = client["is_wired"]?.GetValue<bool>() == true;
            return new JsonObject
            {
                ["key"] = "EVT_" + (wired ? "L" : "W") + kind,
                ["user"] = str(client["mac"]),
                ["hostname"] = str(client["hostname"]),
                ["subsystem"] = wired ? "lan" : "wlan",
                ["site_id"] = str(site["_id"]),
                ["time"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
            };
        }

        private static string restart(JsonObject device, string rebootType)
        {
            device["uptime"] = 0;
            device["reboot_type"] = rebootType;
            return null;
        }

        private static string powerCycle(JsonObject device, int index)
        {
            JsonObject port = find(device["port_table"] as JsonArray, "port_idx", index);
            if (port == null || port["port_poe"]?.GetValue<bool>() != true)
                return "api.err.InvalidPayload";
            port["power_cycles"] = (num(port["power_cycles"]) ?? 0) + 1;
            return null;
        }

        private static string locate(JsonObject device, bool on)
        {
            device["locating"] = on;
            return null;
        }

        // wss .../wss/s/{site}/events: keeps the socket open and sends it every change
        private async Task events(HttpContext context)
        {
            if (!context.WebSockets.IsWebSocketRequest)
            {
                await reply(context, 400, error("api.err.InvalidPayload"));
                return;
            }
            // A socket whose handshake is answered gets every later message, so broadcast waits while one is being accepted
            WebSocket socket;
            lock (gate)
                accepting++;
            try
            {
                socket = await context.WebSockets.AcceptWebSocketAsync();
                lock (gate)
                    sockets.Add(socket);
            }
            finally
            {
                lock (gate)
                {
                    accepting--;
                    Monitor.PulseAll(gate);
                }
            }
            byte[] buffer = new byte[4096];
            try
            {
                while (socket.State == WebSocketState.Open)
                    if ((await socket.ReceiveAsync(buffer, CancellationToken.None)).MessageType == WebSocketMessageType.Close)
                        await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
            }
            catch (Exception) { }
            finally
            {
                lock (gate)
                    sockets.Remove(socket);
            }
        }

        // Sends {"meta":{"message":…},"data":[…]} to every open events socket
        private void broadcast(string message, JsonArray data)
        {
            byte[] frame = Encoding.UTF8.GetBytes(new JsonObject { ["meta"] = new JsonObject { ["message"] = message }, ["data"] = data }.ToJsonString());
            WebSocket[] open;
            lock (gate)
            {
                while (accepting > 0 && Monitor.Wait(gate, 5000)) { }
                open = sockets.ToArray();
            }
            foreach (WebSocket socket in open)
                lock (socket)
                {
                    try { socket.SendAsync(frame, WebSocketMessageType.Text, true, CancellationToken.None).GetAwaiter().GetResult(); }
                    catch (Exception) { }
                }
        }

        // The integration API behind X-API-KEY: info, sites, devices, device detail, clients and actions
        private async Task integration(HttpContext context, string[] parts)
        {
            string path = "/" + string.Join("/", parts);
            if (context.Request.Headers["X-API-KEY"] != ApiKey)
            {
                await reply(context, 401, problem(401, "UNAUTHORIZED", "API key rejected for " + path));
                return;
            }
            string method = context.Request.Method;
            if (parts.Length < 2 || parts[0] != "v1")
            {
                await reply(context, 404, problem(404, "NOT_FOUND", "no resource " + path));
                return;
            }
            if (method == "GET" && parts.Length == 2 && parts[1] == "info")
            {
                await reply(context, 200, new JsonObject { ["applicationVersion"] = str(state["application_version"]) });
                return;
            }
            if (method == "GET" && parts.Length == 2 && parts[1] == "sites")
            {
                JsonArray rows;
                lock (gate)
                    rows = new JsonArray(new JsonObject { ["id"] = str(site["_id"]), ["internalReference"] = str(site["name"]), ["name"] = str(site["desc"]) });
                await reply(context, 200, page(context, rows));
                return;
            }
            if (parts.Length < 4 || parts[1] != "sites" || parts[2] != str(site["_id"]))
            {
                await reply(context, 404, problem(404, "NOT_FOUND", "no resource " + path));
                return;
            }

            JsonNode answer = null;
            JsonObject changed = null;
            lock (gate)
            {
                JsonObject device = parts.Length > 4 && parts[3] == "devices" ? find(devices, "_id", parts[4]) : null;
                if (method == "GET" && parts.Length == 4 && parts[3] == "devices")
                    answer = new JsonArray(devices.Select(x => (JsonNode)integrationDevice(x.AsObject(), false)).ToArray());
                else if (method == "GET" && parts.Length == 4 && parts[3] == "clients")
                    answer = new JsonArray(clients.Select(x => (JsonNode)integrationClient(x.AsObject())).ToArray());
                else if (device != null && method == "GET" && parts.Length == 5)
                    answer = integrationDevice(device, true);
                else if (device != null && method == "POST" && (parts.Length == 6 && parts[5] == "actions" || parts.Length == 9 && parts[5] == "interfaces" && parts[6] == "ports" && parts[8] == "actions"))
                    changed = device;
            }
            if (answer is JsonArray list)
                await reply(context, 200, page(context, list));
            else if (answer != null)
                await reply(context, 200, answer);
            else if (changed != null)
                await integrationAction(context, changed, parts.Length == 9 ? (int.TryParse(parts[7], out int index) ? index : 0) : (int?)null);
            else
                await reply(context, 404, problem(404, "NOT_FOUND", "no resource " + path));
        }

        // POST …/devices/{id}/actions {"action":"RESTART"} or …/interfaces/ports/{idx}/actions {"action":"POWER_CYCLE"}
        private async Task integrationAction(HttpContext context, JsonObject device, int? port)
        {
            string action = str((await readObject(context))?["action"]);
            string failure;
            JsonObject answer;
            lock (gate)
            {
                failure = port == null ? (action == "RESTART" ? restart(device, "soft") : "unknown action " + action)
                    : (action == "POWER_CYCLE" ? powerCycle(device, port.Value) : "unknown action " + action);
                answer = integrationDevice(device, true);
                device = device.DeepClone().AsObject();
            }
            if (failure != null)
            {
                await reply(context, 400, problem(400, "BAD_REQUEST", failure));
                return;
            }
            await reply(context, 200, answer);
            await context.Response.CompleteAsync();
            broadcast("device:sync", new JsonArray(device));
        }

        // A device as the integration API shows it; the detail adds interfaces.ports[] with poe on PoE ports
        private static JsonObject integrationDevice(JsonObject device, bool detail)
        {
            JsonObject result = new JsonObject
            {
                ["id"] = str(device["_id"]),
                ["macAddress"] = str(device["mac"]),
                ["name"] = str(device["name"]),
                ["model"] = str(device["model"]),
                ["state"] = num(device["state"]) == 1 ? "ONLINE" : "OFFLINE"
            };
            if (!detail)
                return result;
            result["firmwareVersion"] = str(device["version"]);
            JsonArray ports = new JsonArray();
            foreach (JsonObject row in (device["port_table"] as JsonArray ?? new JsonArray()).OfType<JsonObject>())
            {
                JsonObject port = new JsonObject { ["idx"] = num(row["port_idx"]), ["state"] = row["up"]?.GetValue<bool>() == true ? "UP" : "DOWN" };
                if (row["port_poe"]?.GetValue<bool>() == true)
                    port["poe"] = new JsonObject { ["enabled"] = str(row["poe_mode"]) != "off" };
                ports.Add(port);
            }
            result["interfaces"] = new JsonObject { ["ports"] = ports };
            return result;
        }

        private JsonObject integrationClient(JsonObject client)
        {
            bool wired = client["is_wired"]?.GetValue<bool>() == true;
            JsonObject result = new JsonObject
            {
                ["id"] = str(client["_id"]),
                ["macAddress"] = str(client["mac"]),
                ["name"] = str(client["name"]),
                ["type"] = wired ? "WIRED" : "WIRELESS"
            };
            if (wired)
                result["uplinkDeviceId"] = str(find(devices, "mac", str(client["sw_mac"]))?["_id"]);
            return result;
        }

        // One page of rows: ?offset=N&limit=N, the limit defaulting to the data file's page_limit
        private JsonObject page(HttpContext context, JsonArray rows)
        {
            int offset = int.TryParse(context.Request.Query["offset"], out int o) ? Math.Max(0, o) : 0;
            int limit = int.TryParse(context.Request.Query["limit"], out int l) && l > 0 ? l : num(state["page_limit"]) ?? 25;
            JsonArray data = new JsonArray(rows.Skip(offset).Take(limit).Select(x => x.DeepClone()).ToArray());
            return new JsonObject { ["offset"] = offset, ["limit"] = limit, ["count"] = data.Count, ["totalCount"] = rows.Count, ["data"] = data };
        }

        // Copies of every row, each passed to an optional change first
        private JsonArray copyAll(JsonArray rows, Action<JsonObject> change)
        {
            lock (gate)
            {
                foreach (JsonObject row in rows.OfType<JsonObject>())
                    change?.Invoke(row);
                return new JsonArray(rows.Select(x => x.DeepClone()).ToArray());
            }
        }

        private static JsonObject find(JsonArray rows, string key, string value)
        {
            return value == null ? null : rows?.OfType<JsonObject>().FirstOrDefault(x => string.Equals(str(x[key]), value, StringComparison.OrdinalIgnoreCase));
        }

        private static JsonObject find(JsonArray rows, string key, int value)
        {
            return rows?.OfType<JsonObject>().FirstOrDefault(x => num(x[key]) == value);
        }

        private static string str(JsonNode node) => node is JsonValue value && value.TryGetValue(out string text) ? text : null;

        private static int? num(JsonNode node) => node is JsonValue value && value.TryGetValue(out int number) ? number : null;

        private static JsonObject ok(JsonArray data) => new JsonObject { ["meta"] = new JsonObject { ["rc"] = "ok" }, ["data"] = data };

        private static JsonObject error(string message) => new JsonObject { ["meta"] = new JsonObject { ["rc"] = "error", ["msg"] = message }, ["data"] = new JsonArray() };

        private static JsonObject problem(int status, string name, string message) => new JsonObject { ["statusCode"] = status, ["statusName"] = name, ["message"] = message };

        private static async Task<JsonObject> readObject(HttpContext context)
        {
            try { return await JsonNode.ParseAsync(context.Request.Body) as JsonObject; }
            catch (JsonException) { return null; }
        }

        private static async Task reply(HttpContext context, int status, JsonNode body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            await context.Response.WriteAsync(body.ToJsonString());
        }
    }
}

using System;
using Newtonsoft.Json.Linq;
using SOLNOTEC.BaseClass;

namespace SOLNOTEC.Devices
{
    // A network client, identified by its normalized mac
    public class UnifiClient : SOLNOTECBaseDevice
    {
        private readonly object lockObject = new object();
        private readonly JObject raw = new JObject();
        private DateTime lastSeen = DateTime.UtcNow;
        // Set by a listing, so that an update without one (a connect event) counts as seen now
        private bool listed;

        private readonly SOLNOTECUnifiNetwork _network;
        internal SOLNOTECUnifiNetwork network { get { return _network; } }

        private readonly string _mac;
        public string MAC { get { return _mac; } }

        private bool _isConnected;
        public bool isConnected { get { return _isConnected; } }

        // Not seen for more than the network's awaySeconds
        private bool _isAway;
        public bool isAway { get { return _isAway; } }

        private bool _isBlocked;
        public bool isBlocked { get { return _isBlocked; } }

        public UnifiClient(SOLNOTECUnifiNetwork network, string mac, string name)
        {
            _network = network;
            _mac = mac;
            ID = mac;
            Name = string.IsNullOrEmpty(name) ? mac : name;
            isAvailable = network.isOnline;
        }

        public void setAvailable()
        {
            isAvailable = true;
        }

        public void setUnavailable()
        {
            isAvailable = false;
        }

        // True only when the flag changed
        public bool setDataBlocked(bool blocked)
        {
            lock (lockObject)
                raw["blocked"] = blocked;
            if (blocked == isBlocked)
                return false;
            _isBlocked = blocked;
            return true;
        }

        public void setDisconnected()
        {
            _isConnected = false;
        }

        // Merges a sta:sync, user:sync or stat/sta object, true when the name changed
        public bool updateRaw(JObject item)
        {
            lock (lockObject)
            {
                foreach (JProperty property in item.Properties())
                    raw[property.Name] = property.Value;
                // A listing without last_seen counts as seen now
                long seen = UnifiJson.getLong(item, "last_seen", 0L);
                lastSeen = seen > 0 ? DateTimeOffset.FromUnixTimeSeconds(seen).UtcDateTime : DateTime.UtcNow;
                listed = true;
                return setName(UnifiJson.getString(raw, "name", UnifiJson.getString(raw, "hostname", string.Empty)));
            }
        }

        // Takes an integration API client, which is listed only while connected
        public bool updateIntegration(JObject item)
        {
            lock (lockObject)
            {
                lastSeen = DateTime.UtcNow;
                listed = true;
                return setName(UnifiJson.getString(item, "name", string.Empty));
            }
        }

        private bool setName(string name)
        {
            if (name == string.Empty || name == Name)
                return false;
            Name = name;
            return true;
        }

        // Recomputes the values when the client is listed or connects, true when one changed
        public bool updateValues()
        {
            bool away, blocked;
            lock (lockObject)
            {
                if (!listed)
                    lastSeen = DateTime.UtcNow;
                listed = false;
                away = (DateTime.UtcNow - lastSeen).TotalSeconds > network.awaySeconds;
                blocked = UnifiJson.getBool(raw, "blocked", false);
            }
            bool changed = away != isAway || !away != isConnected || blocked != isBlocked;
            _isAway = away;
            _isConnected = !away;
            _isBlocked = blocked;
            return changed;
        }
    }
}

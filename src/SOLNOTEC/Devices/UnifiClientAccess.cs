using SOLNOTEC.BaseClass;

namespace SOLNOTEC.Devices
{
    // Access control of a client: its shown state, blocking and reconnecting
    public class UnifiClientAccess : SOLNOTECBaseDevice
    {
        private readonly UnifiClient _client;
        public UnifiClient Client { get { return _client; } }

        private bool _isConnected;
        public bool isConnected { get { return _isConnected; } }

        private bool _isBlocked;
        public bool isBlocked { get { return _isBlocked; } }

        public UnifiClientAccess(UnifiClient client)
        {
            _client = client;
            ID = client.MAC;
            updateValues();
        }

        // Takes the client's values, true when one changed
        public bool updateValues()
        {
            bool changed = Name != Client.Name || isConnected != Client.isConnected || isBlocked != Client.isBlocked || isAvailable != Client.isAvailable;
            Name = Client.Name;
            _isConnected = Client.isConnected;
            _isBlocked = Client.isBlocked;
            isAvailable = Client.isAvailable;
            return changed;
        }

        // Blocks or unblocks the client at the controller
        public bool block(bool blocked)
        {
            return Client.network.blockClient(Client.MAC, blocked);
        }

        // Makes the client reconnect
        public bool reconnect()
        {
            return Client.network.reconnectClient(Client.MAC);
        }
    }
}

/*
 * Adds a device's identity and description to the base actions: name, ID, make, model, serial
 * number, firmware, URL, availability, a polling flag and a fixed capabilities object. Strings
 * start empty rather than null.
 */
using SOLNOTEC.BaseClass.EntityModel;
using System;

namespace SOLNOTEC.BaseClass
{
    // A device as the drivers see it: identity, description and availability
    public class SOLNOTECBaseDevice : SOLNOTECBaseActions
    {
        private string _name = string.Empty;
        public string Name { get { return _name; } set { _name = value; } }

        private string _id = string.Empty;
        /// <summary>
        /// Key returns ID, so changing ID also changes Key.
        /// </summary>
        public string ID { get { return _id; } set { _id = value; } }

        private bool _isAvailable;
        /// <summary>
        /// isAvailable is virtual, so a derived device can override how it is read or stored.
        /// </summary>
        public virtual bool isAvailable { get { return _isAvailable; } set { _isAvailable = value; } }

        private string _manufacturer = string.Empty;
        public string Manufacturer { get { return _manufacturer; } set { _manufacturer = value; } }

        private string _model = string.Empty;
        public string Model { get { return _model; } set { _model = value; } }

        private string _serialNumber = string.Empty;
        /// <summary>
        /// SerialNumber, FirmwareVersion and hasPolling have protected setters, so only this class
        /// and derived classes can write them.
        /// </summary>
        public string SerialNumber { get { return _serialNumber; } protected set { _serialNumber = value; } }

        private string _firmwareVersion = string.Empty;
        public string FirmwareVersion { get { return _firmwareVersion; } protected set { _firmwareVersion = value; } }

        private string _url = string.Empty;
        public string URL { get { return _url; } set { _url = value; } }

        private bool _hasPolling;
        public bool hasPolling { get { return _hasPolling; } protected set { _hasPolling = value; } }

        /// <summary>
        /// readonly with no setter: each device keeps the same SOLNOTECCapabilities instance for
        /// its whole life.
        /// </summary>
        private readonly SOLNOTECCapabilities _capabilities = new SOLNOTECCapabilities();
        public SOLNOTECCapabilities Capabilities { get { return _capabilities; } }

        // The key a capability's back-reference reports for its device
        public string Key { get { return ID; } }
    }
}

/*
 * Models a media stream capability for a device. Nine has-flags report which members and commands
 * the device offers, and two dictionaries hold its decoders and encoders by string key. Seven
 * command methods each pass the host's whole argument dictionary through args to the inherited
 * send, then return send's result. No member here reads a flag or a dictionary, so each flag, each
 * collection and each command can change without affecting the others.
 */
using Crestron.DeviceDrivers.EntityModel.Data;
using System;
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    /// <summary>
    /// Commands with arguments hand them all on by name, as the host sent them.
    /// </summary>
    [SOLNOTECApi("mediaStream")]

    public class SOLNOTECMediaStream : SOLNOTECCapability
    {
        /// <summary>
        /// Each has-flag below is a settable bool that starts false, so a new instance reports no
        /// feature until something assigns true.
        /// </summary>
        private bool _hasDecoders;
        public bool hasDecoders { get { return _hasDecoders; } set { _hasDecoders = value; } }

        private bool _hasEncoders;
        public bool hasEncoders { get { return _hasEncoders; } set { _hasEncoders = value; } }

        private bool _hasSetDecodingLocation;
        public bool hasSetDecodingLocation { get { return _hasSetDecodingLocation; } set { _hasSetDecodingLocation = value; } }

        private bool _hasSetEncoderName;
        public bool hasSetEncoderName { get { return _hasSetEncoderName; } set { _hasSetEncoderName = value; } }

        private bool _hasSetEncodingLocation;
        public bool hasSetEncodingLocation { get { return _hasSetEncodingLocation; } set { _hasSetEncodingLocation = value; } }

        private bool _hasStartDecoding;
        public bool hasStartDecoding { get { return _hasStartDecoding; } set { _hasStartDecoding = value; } }

        private bool _hasStartEncoding;
        public bool hasStartEncoding { get { return _hasStartEncoding; } set { _hasStartEncoding = value; } }

        private bool _hasStopDecoding;
        public bool hasStopDecoding { get { return _hasStopDecoding; } set { _hasStopDecoding = value; } }

        private bool _hasStopEncoding;
        public bool hasStopEncoding { get { return _hasStopEncoding; } set { _hasStopEncoding = value; } }

        /// <summary>
        /// Both dictionaries start empty rather than null; each setter replaces the whole
        /// dictionary, and a null assigned there comes back as null from the getter.
        /// </summary>
        private Dictionary<string, SOLNOTECMediaStreamDecoder> _decoders = new Dictionary<string, SOLNOTECMediaStreamDecoder>();
        public Dictionary<string, SOLNOTECMediaStreamDecoder> decoders { get { return _decoders; } set { _decoders = value; } }

        private Dictionary<string, SOLNOTECMediaStreamEncoder> _encoders = new Dictionary<string, SOLNOTECMediaStreamEncoder>();
        public Dictionary<string, SOLNOTECMediaStreamEncoder> encoders { get { return _encoders; } set { _encoders = value; } }

        /// <summary>
        /// None of the seven commands checks its has-flag or touches decoders or encoders; each
        /// returns whatever send yields for the args result, unchanged.
        /// </summary>
        public object SetDecodingLocation(IDictionary<string, DriverEntityValue> param) { return send(args(param)); }
        public object SetEncoderName(IDictionary<string, DriverEntityValue> param) { return send(args(param)); }
        public object SetEncodingLocation(IDictionary<string, DriverEntityValue> param) { return send(args(param)); }
        public object StartDecoding(IDictionary<string, DriverEntityValue> param) { return send(args(param)); }
        public object StartEncoding(IDictionary<string, DriverEntityValue> param) { return send(args(param)); }
        public object StopDecoding(IDictionary<string, DriverEntityValue> param) { return send(args(param)); }
        public object StopEncoding(IDictionary<string, DriverEntityValue> param) { return send(args(param)); }
    }
}

/*
 * Holds the zoom state a device reports (field of view, level, mode and their ranges), each with a
 * has flag. In, Out and the three setters hand args(param) to send and return whatever send gives
 * back. No command changes a stored value here; fieldOfView, level and mode change only through
 * their setters.
 */
using Crestron.DeviceDrivers.EntityModel.Data;
using System;
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    /// <summary>
    /// Commands with arguments hand them all on by name, as the host sent them.
    /// </summary>
    [SOLNOTECApi("imageZoom")]

    public class SOLNOTECImageZoom : SOLNOTECCapability
    {
        private bool _hasFieldOfView;
        public bool hasFieldOfView { get { return _hasFieldOfView; } set { _hasFieldOfView = value; } }

        private bool _hasIn;
        public bool hasIn { get { return _hasIn; } set { _hasIn = value; } }

        private bool _hasLevel;
        public bool hasLevel { get { return _hasLevel; } set { _hasLevel = value; } }

        private bool _hasMode;
        public bool hasMode { get { return _hasMode; } set { _hasMode = value; } }

        private bool _hasOut;
        public bool hasOut { get { return _hasOut; } set { _hasOut = value; } }

        private bool _hasSetFieldOfView;
        public bool hasSetFieldOfView { get { return _hasSetFieldOfView; } set { _hasSetFieldOfView = value; } }

        private bool _hasSetLevel;
        public bool hasSetLevel { get { return _hasSetLevel; } set { _hasSetLevel = value; } }

        private bool _hasSetMode;
        public bool hasSetMode { get { return _hasSetMode; } set { _hasSetMode = value; } }

        private bool _hasSupportedModes;
        public bool hasSupportedModes { get { return _hasSupportedModes; } set { _hasSupportedModes = value; } }

        private double _fieldOfView;
        public double fieldOfView { get { return _fieldOfView; } set { _fieldOfView = value; } }

        private SOLNOTECRange _fieldOfViewRange;
        public SOLNOTECRange fieldOfViewRange { get { return _fieldOfViewRange; } set { _fieldOfViewRange = value; } }

        private double _level;
        public double level { get { return _level; } set { _level = value; } }

        private SOLNOTECRange _levelRange;
        public SOLNOTECRange levelRange { get { return _levelRange; } set { _levelRange = value; } }

        /// <summary>
        /// SOLNOTECImageZoomZoomMode declares no members, so this field's default, 0, matches no
        /// named mode.
        /// </summary>
        private SOLNOTECImageZoomZoomMode _mode;
        public SOLNOTECImageZoomZoomMode mode { get { return _mode; } set { _mode = value; } }

        /// <summary>
        /// Has neither a has flag nor a command beside it; like the other ranges it holds its
        /// type's default until assigned.
        /// </summary>
        private SOLNOTECRange _speedRange;
        public SOLNOTECRange speedRange { get { return _speedRange; } set { _speedRange = value; } }

        /// <summary>
        /// Starts empty; the setter stores the caller's list itself rather than a copy.
        /// </summary>
        private List<SOLNOTECImageZoomZoomMode> _supportedModes = new List<SOLNOTECImageZoomZoomMode>();
        public List<SOLNOTECImageZoomZoomMode> supportedModes { get { return _supportedModes; } set { _supportedModes = value; } }

        /// <summary>
        /// In and Out take param like the setters and call send once per call with args(param); an
        /// empty or null dictionary is handed to args as it is.
        /// </summary>
        public object In(IDictionary<string, DriverEntityValue> param) { return send(args(param)); }
        public object Out(IDictionary<string, DriverEntityValue> param) { return send(args(param)); }
        public object SetFieldOfView(IDictionary<string, DriverEntityValue> param) { return send(args(param)); }
        public object SetLevel(IDictionary<string, DriverEntityValue> param) { return send(args(param)); }
        public object SetMode(IDictionary<string, DriverEntityValue> param) { return send(args(param)); }
    }
}

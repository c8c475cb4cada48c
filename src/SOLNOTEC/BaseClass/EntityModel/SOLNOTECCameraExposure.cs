/*
 * Holds a camera's exposure state and its fifteen commands. Each command hands a payload to send
 * and wraps the result in respond, so callers get a Task<Response<SOLNOTECAction>>. The five
 * setters unwrap their DriverEntityValue first, and the ten others send null. No command writes
 * any field here, so exposureMode, gain and the other values change only when something assigns
 * them. There is one has* flag for each value and each command, twenty-two in all.
 */
using SOLNOTEC.BaseClass.Helpers;
using SOLNOTEC.SDK.EntityModel;
using Crestron.DeviceDrivers.EntityModel.Data;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLNOTEC.BaseClass.EntityModel
{
    /// <summary>
    /// Ties the class to the API name "cameraExposure", the same text as its member name in
    /// SOLNOTECCapabilities.
    /// </summary>
    [SOLNOTECApi("cameraExposure")]

    public class SOLNOTECCameraExposure : SOLNOTECCapability
    {
        /// <summary>
        /// The flags follow the value and command names and all start false; no command in this
        /// class reads them.
        /// </summary>
        private bool _hasDisableExposureCompensation;
        public bool hasDisableExposureCompensation { get { return _hasDisableExposureCompensation; } set { _hasDisableExposureCompensation = value; } }

        private bool _hasEnableExposureCompensation;
        public bool hasEnableExposureCompensation { get { return _hasEnableExposureCompensation; } set { _hasEnableExposureCompensation = value; } }

        private bool _hasExposureCompensation;
        public bool hasExposureCompensation { get { return _hasExposureCompensation; } set { _hasExposureCompensation = value; } }

        private bool _hasExposureMode;
        public bool hasExposureMode { get { return _hasExposureMode; } set { _hasExposureMode = value; } }

        private bool _hasGain;
        public bool hasGain { get { return _hasGain; } set { _hasGain = value; } }

        private bool _hasIris;
        public bool hasIris { get { return _hasIris; } set { _hasIris = value; } }

        private bool _hasIsExposureCompensationEnabled;
        public bool hasIsExposureCompensationEnabled { get { return _hasIsExposureCompensationEnabled; } set { _hasIsExposureCompensationEnabled = value; } }

        private bool _hasLowerExposureCompensation;
        public bool hasLowerExposureCompensation { get { return _hasLowerExposureCompensation; } set { _hasLowerExposureCompensation = value; } }

        private bool _hasLowerGain;
        public bool hasLowerGain { get { return _hasLowerGain; } set { _hasLowerGain = value; } }

        private bool _hasLowerIris;
        public bool hasLowerIris { get { return _hasLowerIris; } set { _hasLowerIris = value; } }

        private bool _hasLowerShutterSpeed;
        public bool hasLowerShutterSpeed { get { return _hasLowerShutterSpeed; } set { _hasLowerShutterSpeed = value; } }

        private bool _hasRaiseExposureCompensation;
        public bool hasRaiseExposureCompensation { get { return _hasRaiseExposureCompensation; } set { _hasRaiseExposureCompensation = value; } }

        private bool _hasRaiseGain;
        public bool hasRaiseGain { get { return _hasRaiseGain; } set { _hasRaiseGain = value; } }

        private bool _hasRaiseIris;
        public bool hasRaiseIris { get { return _hasRaiseIris; } set { _hasRaiseIris = value; } }

        private bool _hasRaiseShutterSpeed;
        public bool hasRaiseShutterSpeed { get { return _hasRaiseShutterSpeed; } set { _hasRaiseShutterSpeed = value; } }

        private bool _hasSetExposureCompensation;
        public bool hasSetExposureCompensation { get { return _hasSetExposureCompensation; } set { _hasSetExposureCompensation = value; } }

        private bool _hasSetExposureMode;
        public bool hasSetExposureMode { get { return _hasSetExposureMode; } set { _hasSetExposureMode = value; } }

        private bool _hasSetGain;
        public bool hasSetGain { get { return _hasSetGain; } set { _hasSetGain = value; } }

        private bool _hasSetIris;
        public bool hasSetIris { get { return _hasSetIris; } set { _hasSetIris = value; } }

        private bool _hasSetShutterSpeed;
        public bool hasSetShutterSpeed { get { return _hasSetShutterSpeed; } set { _hasSetShutterSpeed = value; } }

        private bool _hasShutterSpeed;
        public bool hasShutterSpeed { get { return _hasShutterSpeed; } set { _hasShutterSpeed = value; } }

        private bool _hasSupportedExposureModes;
        public bool hasSupportedExposureModes { get { return _hasSupportedExposureModes; } set { _hasSupportedExposureModes = value; } }

        /// <summary>
        /// Compensation is a whole number, while gain, iris and shutter speed are doubles.
        /// </summary>
        private long _exposureCompensation;
        public long exposureCompensation { get { return _exposureCompensation; } set { _exposureCompensation = value; } }

        /// <summary>
        /// The four ranges have no initializer and stay null until assigned, so check them for null
        /// before reading min, max or step.
        /// </summary>
        private SOLNOTECRange _exposureCompensationRange;
        public SOLNOTECRange exposureCompensationRange { get { return _exposureCompensationRange; } set { _exposureCompensationRange = value; } }

        /// <summary>
        /// Its enum declares no named members, so a new instance holds the zero value.
        /// </summary>
        private SOLNOTECCameraExposureExposureMode _exposureMode;
        public SOLNOTECCameraExposureExposureMode exposureMode { get { return _exposureMode; } set { _exposureMode = value; } }

        private double _gain;
        public double gain { get { return _gain; } set { _gain = value; } }

        private SOLNOTECRange _gainRange;
        public SOLNOTECRange gainRange { get { return _gainRange; } set { _gainRange = value; } }

        private double _iris;
        public double iris { get { return _iris; } set { _iris = value; } }

        private SOLNOTECRange _irisRange;
        public SOLNOTECRange irisRange { get { return _irisRange; } set { _irisRange = value; } }

        private bool _isExposureCompensationEnabled;
        public bool isExposureCompensationEnabled { get { return _isExposureCompensationEnabled; } set { _isExposureCompensationEnabled = value; } }

        private double _shutterSpeed;
        public double shutterSpeed { get { return _shutterSpeed; } set { _shutterSpeed = value; } }

        private SOLNOTECRange _shutterSpeedRange;
        public SOLNOTECRange shutterSpeedRange { get { return _shutterSpeedRange; } set { _shutterSpeedRange = value; } }

        /// <summary>
        /// Starts as an empty list rather than null; the setter replaces the list object outright.
        /// </summary>
        private List<SOLNOTECCameraExposureExposureMode> _supportedExposureModes = new List<SOLNOTECCameraExposureExposureMode>();
        public List<SOLNOTECCameraExposureExposureMode> supportedExposureModes { get { return _supportedExposureModes; } set { _supportedExposureModes = value; } }

        /// <summary>
        /// Disable and enable send null and leave isExposureCompensationEnabled as it was.
        /// </summary>
        public Task<Response<SOLNOTECAction>> DisableExposureCompensation() { return respond(send(null)); }
        public Task<Response<SOLNOTECAction>> EnableExposureCompensation() { return respond(send(null)); }
        public Task<Response<SOLNOTECAction>> LowerExposureCompensation() { return respond(send(null)); }
        /// <summary>
        /// Each raise and lower command sends null, so no step size is chosen here.
        /// </summary>
        public Task<Response<SOLNOTECAction>> LowerGain() { return respond(send(null)); }
        public Task<Response<SOLNOTECAction>> LowerIris() { return respond(send(null)); }
        public Task<Response<SOLNOTECAction>> LowerShutterSpeed() { return respond(send(null)); }
        public Task<Response<SOLNOTECAction>> RaiseExposureCompensation() { return respond(send(null)); }
        public Task<Response<SOLNOTECAction>> RaiseGain() { return respond(send(null)); }
        public Task<Response<SOLNOTECAction>> RaiseIris() { return respond(send(null)); }
        public Task<Response<SOLNOTECAction>> RaiseShutterSpeed() { return respond(send(null)); }
        /// <summary>
        /// Reading .Value throws a NullReferenceException when the argument itself is null, before
        /// send runs.
        /// </summary>
        public Task<Response<SOLNOTECAction>> SetExposureCompensation(DriverEntityValue exposureCompensation) { return respond(send(exposureCompensation.Value)); }
        /// <summary>
        /// The raw value goes to send unchanged; nothing here converts it to
        /// SOLNOTECCameraExposureExposureMode or checks it against supportedExposureModes.
        /// </summary>
        public Task<Response<SOLNOTECAction>> SetExposureMode(DriverEntityValue exposureMode) { return respond(send(exposureMode.Value)); }
        /// <summary>
        /// Gain, iris and shutter speed are not clamped to their ranges before sending.
        /// </summary>
        public Task<Response<SOLNOTECAction>> SetGain(DriverEntityValue gain) { return respond(send(gain.Value)); }
        public Task<Response<SOLNOTECAction>> SetIris(DriverEntityValue iris) { return respond(send(iris.Value)); }
        public Task<Response<SOLNOTECAction>> SetShutterSpeed(DriverEntityValue shutterSpeed) { return respond(send(shutterSpeed.Value)); }
    }
}

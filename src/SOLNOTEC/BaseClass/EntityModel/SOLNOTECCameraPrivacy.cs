/*
 * Holds a camera's privacy state as two flags, plus four commands. Each state flag and each
 * command has its own has* flag. Every command sends null and wraps the result in respond.
 */
using SOLNOTEC.BaseClass.Helpers;
using SOLNOTEC.SDK.EntityModel;
using System;
using System.Threading.Tasks;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("cameraPrivacy")]

    public class SOLNOTECCameraPrivacy : SOLNOTECCapability
    {
        private bool _hasDisable;
        public bool hasDisable { get { return _hasDisable; } set { _hasDisable = value; } }

        private bool _hasDisableAutoMode;
        public bool hasDisableAutoMode { get { return _hasDisableAutoMode; } set { _hasDisableAutoMode = value; } }

        private bool _hasEnable;
        public bool hasEnable { get { return _hasEnable; } set { _hasEnable = value; } }

        private bool _hasEnableAutoMode;
        public bool hasEnableAutoMode { get { return _hasEnableAutoMode; } set { _hasEnableAutoMode = value; } }

        private bool _hasIsAutoModeEnabled;
        public bool hasIsAutoModeEnabled { get { return _hasIsAutoModeEnabled; } set { _hasIsAutoModeEnabled = value; } }

        private bool _hasIsEnabled;
        public bool hasIsEnabled { get { return _hasIsEnabled; } set { _hasIsEnabled = value; } }

        /// <summary>
        /// Both state flags start false and change only by direct assignment; none of the four
        /// commands writes them.
        /// </summary>
        private bool _isAutoModeEnabled;
        public bool isAutoModeEnabled { get { return _isAutoModeEnabled; } set { _isAutoModeEnabled = value; } }

        private bool _isEnabled;
        public bool isEnabled { get { return _isEnabled; } set { _isEnabled = value; } }

        /// <summary>
        /// These commands take no handler, unlike tracking framing's enable and disable, so send is
        /// their only path.
        /// </summary>
        public Task<Response<SOLNOTECAction>> DisablePrivacy() { return respond(send(null)); }
        public Task<Response<SOLNOTECAction>> DisablePrivacyAutoMode() { return respond(send(null)); }
        public Task<Response<SOLNOTECAction>> EnablePrivacy() { return respond(send(null)); }
        public Task<Response<SOLNOTECAction>> EnablePrivacyAutoMode() { return respond(send(null)); }
    }
}

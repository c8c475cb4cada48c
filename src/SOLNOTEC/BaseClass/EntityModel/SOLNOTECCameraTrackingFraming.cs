/*
 * Holds a camera's tracking and framing state and four commands, each returning respond of a base
 * call. Enable and disable go through run with the onEnable or onDisable handler and a fallback
 * that writes isEnabled. Setting the modes or the profile hands the argument straight to send.
 */
using SOLNOTEC.BaseClass.Helpers;
using SOLNOTEC.SDK.EntityModel;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("cameraTrackingFraming")]

    public class SOLNOTECCameraTrackingFraming : SOLNOTECCapability
    {
        private bool _hasActiveProfile;
        public bool hasActiveProfile { get { return _hasActiveProfile; } set { _hasActiveProfile = value; } }

        private bool _hasAllModes;
        public bool hasAllModes { get { return _hasAllModes; } set { _hasAllModes = value; } }

        private bool _hasDisable;
        public bool hasDisable { get { return _hasDisable; } set { _hasDisable = value; } }

        private bool _hasEnable;
        public bool hasEnable { get { return _hasEnable; } set { _hasEnable = value; } }

        private bool _hasIsEnabled;
        public bool hasIsEnabled { get { return _hasIsEnabled; } set { _hasIsEnabled = value; } }

        private bool _hasSetModes;
        public bool hasSetModes { get { return _hasSetModes; } set { _hasSetModes = value; } }

        private bool _hasSetProfile;
        public bool hasSetProfile { get { return _hasSetProfile; } set { _hasSetProfile = value; } }

        /// <summary>
        /// Starts empty, not null, and SetTrackingFramingProfile does not write it.
        /// </summary>
        private string _activeProfile = String.Empty;
        public string activeProfile { get { return _activeProfile; } set { _activeProfile = value; } }

        /// <summary>
        /// Maps strings to SOLNOTECCameraTrackingFramingMode, a class with no members, and starts
        /// as an empty dictionary.
        /// </summary>
        private Dictionary<string, SOLNOTECCameraTrackingFramingMode> _allModes = new Dictionary<string, SOLNOTECCameraTrackingFramingMode>();
        public Dictionary<string, SOLNOTECCameraTrackingFramingMode> allModes { get { return _allModes; } set { _allModes = value; } }

        private bool _isEnabled;
        public bool isEnabled { get { return _isEnabled; } set { _isEnabled = value; } }

        private List<string> _supportedProfiles = new List<string>();
        public List<string> supportedProfiles { get { return _supportedProfiles; } set { _supportedProfiles = value; } }

        /// <summary>
        /// Public fields that stay null unless a caller assigns them.
        /// </summary>
        public Action onDisable;
        public Action onEnable;

        public Task<Response<SOLNOTECAction>> DisableTrackingFramingMode() { return respond(run(onDisable, () => isEnabled = false)); }
        public Task<Response<SOLNOTECAction>> EnableTrackingFramingMode() { return respond(run(onEnable, () => isEnabled = true)); }
        /// <summary>
        /// Neither setter checks its argument against allModes or supportedProfiles, and a null
        /// argument passes through to send.
        /// </summary>
        public Task<Response<SOLNOTECAction>> SetTrackingFramingModes(Dictionary<string, SOLNOTECCameraTrackingFramingMode> modes) { return respond(send(modes)); }
        public Task<Response<SOLNOTECAction>> SetTrackingFramingProfile(string profile) { return respond(send(profile)); }
    }
}

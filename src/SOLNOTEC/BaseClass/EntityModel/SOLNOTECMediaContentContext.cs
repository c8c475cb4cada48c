/*
 * Holds a has flag and a suitability value for each of microphone, speaker, video camera and video
 * display. It has no commands and does not derive from SOLNOTECCapability.
 */
using System;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("mediaContentContext")]

    public class SOLNOTECMediaContentContext
    {
        /// <summary>
        /// Each has flag starts false and is independent of its suitability value; setting one does
        /// not change the other.
        /// </summary>
        private bool _hasMicrophone;
        public bool hasMicrophone { get { return _hasMicrophone; } set { _hasMicrophone = value; } }

        private bool _hasSpeaker;
        public bool hasSpeaker { get { return _hasSpeaker; } set { _hasSpeaker = value; } }

        private bool _hasVideoCamera;
        public bool hasVideoCamera { get { return _hasVideoCamera; } set { _hasVideoCamera = value; } }

        private bool _hasVideoDisplay;
        public bool hasVideoDisplay { get { return _hasVideoDisplay; } set { _hasVideoDisplay = value; } }

        /// <summary>
        /// SOLNOTECMediaContentContextSuitability has no members, so all four suitability fields
        /// start at 0, which names no member, and keep that value until assigned.
        /// </summary>
        private SOLNOTECMediaContentContextSuitability _microphone;
        public SOLNOTECMediaContentContextSuitability microphone { get { return _microphone; } set { _microphone = value; } }

        private SOLNOTECMediaContentContextSuitability _speaker;
        public SOLNOTECMediaContentContextSuitability speaker { get { return _speaker; } set { _speaker = value; } }

        private SOLNOTECMediaContentContextSuitability _videoCamera;
        public SOLNOTECMediaContentContextSuitability videoCamera { get { return _videoCamera; } set { _videoCamera = value; } }

        private SOLNOTECMediaContentContextSuitability _videoDisplay;
        public SOLNOTECMediaContentContextSuitability videoDisplay { get { return _videoDisplay; } set { _videoDisplay = value; } }
    }
}

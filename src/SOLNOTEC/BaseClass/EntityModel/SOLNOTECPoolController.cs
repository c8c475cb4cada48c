/*
 * Marks a device as a pool controller and lists its pools and its other parts, both as
 * SOLNOTECBaseDevice lists that start empty.
 */
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("poolController")]

    public class SOLNOTECPoolController
    {
        private bool _hasIsPoolController;
        public bool hasIsPoolController { get { return _hasIsPoolController; } set { _hasIsPoolController = value; } }

        private bool _hasParts;
        public bool hasParts { get { return _hasParts; } set { _hasParts = value; } }

        private bool _isPoolController;
        public bool isPoolController { get { return _isPoolController; } set { _isPoolController = value; } }

        /// <summary>
        /// The controller's loose parts.
        /// </summary>
        private List<SOLNOTECBaseDevice> _parts = new List<SOLNOTECBaseDevice>();
        public List<SOLNOTECBaseDevice> parts { get { return _parts; } set { _parts = value; } }

        /// <summary>
        /// pools has no has-flag, unlike parts and isPoolController, and its setter replaces the
        /// whole list.
        /// </summary>
        private List<SOLNOTECBaseDevice> _pools = new List<SOLNOTECBaseDevice>();
        public List<SOLNOTECBaseDevice> pools { get { return _pools; } set { _pools = value; } }
    }

}

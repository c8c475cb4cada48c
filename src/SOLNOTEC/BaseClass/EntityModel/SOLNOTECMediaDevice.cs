/*
 * Holds a media device's routing model as five string-keyed collections (active routes, available
 * routes, connectors, nodes and node sub-containers), each with a has flag. Route passes
 * args(param) to send and returns send's result. Route does not touch activeRoutes; the
 * collections change only when whoever fills this object edits or replaces them.
 */
using Crestron.DeviceDrivers.EntityModel.Data;
using System;
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    /// <summary>
    /// Commands with arguments hand them all on by name, as the host sent them.
    /// </summary>
    [SOLNOTECApi("mediaDevice")]

    public class SOLNOTECMediaDevice : SOLNOTECCapability
    {
        private bool _hasActiveRoutes;
        public bool hasActiveRoutes { get { return _hasActiveRoutes; } set { _hasActiveRoutes = value; } }

        private bool _hasAvailableRoutes;
        public bool hasAvailableRoutes { get { return _hasAvailableRoutes; } set { _hasAvailableRoutes = value; } }

        private bool _hasConnectors;
        public bool hasConnectors { get { return _hasConnectors; } set { _hasConnectors = value; } }

        private bool _hasNodes;
        public bool hasNodes { get { return _hasNodes; } set { _hasNodes = value; } }

        private bool _hasNodeSubContainers;
        public bool hasNodeSubContainers { get { return _hasNodeSubContainers; } set { _hasNodeSubContainers = value; } }

        private bool _hasRoute;
        public bool hasRoute { get { return _hasRoute; } set { _hasRoute = value; } }

        /// <summary>
        /// Every collection starts as an empty Dictionary with the default comparer, so keys match
        /// ordinally and case-sensitively. The setters store the given dictionary itself, so a
        /// caller that keeps a reference can still change it afterwards.
        /// </summary>
        private Dictionary<string, SOLNOTECMediaDeviceActiveRoute> _activeRoutes = new Dictionary<string, SOLNOTECMediaDeviceActiveRoute>();
        public Dictionary<string, SOLNOTECMediaDeviceActiveRoute> activeRoutes { get { return _activeRoutes; } set { _activeRoutes = value; } }

        private Dictionary<string, SOLNOTECMediaDeviceAvailableRoute> _availableRoutes = new Dictionary<string, SOLNOTECMediaDeviceAvailableRoute>();
        public Dictionary<string, SOLNOTECMediaDeviceAvailableRoute> availableRoutes { get { return _availableRoutes; } set { _availableRoutes = value; } }

        private Dictionary<string, SOLNOTECMediaDeviceConnector> _connectors = new Dictionary<string, SOLNOTECMediaDeviceConnector>();
        public Dictionary<string, SOLNOTECMediaDeviceConnector> connectors { get { return _connectors; } set { _connectors = value; } }

        private Dictionary<string, SOLNOTECMediaDeviceNodeSubContainer> _nodeSubContainers = new Dictionary<string, SOLNOTECMediaDeviceNodeSubContainer>();
        public Dictionary<string, SOLNOTECMediaDeviceNodeSubContainer> nodeSubContainers { get { return _nodeSubContainers; } set { _nodeSubContainers = value; } }

        private Dictionary<string, SOLNOTECMediaDeviceNode> _nodes = new Dictionary<string, SOLNOTECMediaDeviceNode>();
        public Dictionary<string, SOLNOTECMediaDeviceNode> nodes { get { return _nodes; } set { _nodes = value; } }

        /// <summary>
        /// Sends on every call whatever hasRoute holds; the flag is not consulted here.
        /// </summary>
        public object Route(IDictionary<string, DriverEntityValue> param) { return send(args(param)); }
    }
}

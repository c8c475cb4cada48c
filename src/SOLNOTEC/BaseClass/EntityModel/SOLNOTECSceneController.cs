/*
 * Models a scene controller tagged SOLNOTECApi("sceneController"): has flags, a cycling state, a
 * numbered scene range with its applicable types, and named scenes kept by id. RecallScene and
 * SaveScene pass the scene id straight to send, and StartCycling and StopCycling pass their Action
 * fields to run. None of these methods changes isCycling or scenes.
 */
using System;
using System.Collections.Generic;

namespace SOLNOTEC.BaseClass.EntityModel
{
    [SOLNOTECApi("sceneController")]

    public class SOLNOTECSceneController : SOLNOTECCapability
    {
        public const string IsCyclingPropertyName = "isCycling";
        public const string NumberedScenesApplicableTypesPropertyName = "numberedScenesApplicableTypes";
        /// <summary>
        /// Recall and save both use the parameter name "sceneId", so these two constants hold the
        /// same text.
        /// </summary>
        public const string RecallSceneSceneIdParamName = "sceneId";
        public const string SaveSceneSceneIdParamName = "sceneId";
        public const string ScenesPropertyName = "scenes";

        private bool _hasIsCycling;
        public bool hasIsCycling { get { return _hasIsCycling; } set { _hasIsCycling = value; } }

        private bool _hasNumberedScenes;
        public bool hasNumberedScenes { get { return _hasNumberedScenes; } set { _hasNumberedScenes = value; } }

        private bool _hasNumberedScenesApplicableTypes;
        public bool hasNumberedScenesApplicableTypes { get { return _hasNumberedScenesApplicableTypes; } set { _hasNumberedScenesApplicableTypes = value; } }

        private bool _hasRecallScene;
        public bool hasRecallScene { get { return _hasRecallScene; } set { _hasRecallScene = value; } }

        private bool _hasSaveScene;
        public bool hasSaveScene { get { return _hasSaveScene; } set { _hasSaveScene = value; } }

        private bool _hasScenes;
        public bool hasScenes { get { return _hasScenes; } set { _hasScenes = value; } }

        private bool _hasStartCycling;
        public bool hasStartCycling { get { return _hasStartCycling; } set { _hasStartCycling = value; } }

        private bool _hasStopCycling;
        public bool hasStopCycling { get { return _hasStopCycling; } set { _hasStopCycling = value; } }

        private bool _isCycling;
        public bool isCycling { get { return _isCycling; } set { _isCycling = value; } }

        /// <summary>
        /// The span of scene numbers, kept as a capability.
        /// </summary>
        private SOLNOTECRange _numberedScenes;
        public SOLNOTECRange numberedScenes { get { return _numberedScenes; } set { _numberedScenes = value; } }

        private List<SOLNOTECSceneControllerSceneType> _numberedScenesApplicableTypes = new List<SOLNOTECSceneControllerSceneType>();
        public List<SOLNOTECSceneControllerSceneType> numberedScenesApplicableTypes { get { return _numberedScenesApplicableTypes; } set { _numberedScenesApplicableTypes = value; } }

        /// <summary>
        /// Keyed by a string id; this class does not check the id given to RecallScene or SaveScene
        /// against these keys.
        /// </summary>
        private Dictionary<string, SOLNOTECSceneControllerScene> _scenes = new Dictionary<string, SOLNOTECSceneControllerScene>();
        public Dictionary<string, SOLNOTECSceneControllerScene> scenes { get { return _scenes; } set { _scenes = value; } }

        /// <summary>
        /// Null until assigned; each one serves one of the two cycling commands.
        /// </summary>
        public Action onStartCycling;
        public Action onStopCycling;

        /// <summary>
        /// The id goes to send as a bare string, not as a converted argument dictionary as in the
        /// scheduling and security commands.
        /// </summary>
        public object RecallScene(string sceneId) { return send(sceneId); }
        public object SaveScene(string sceneId) { return send(sceneId); }
        /// <summary>
        /// isCycling is not set here; it changes only when assigned.
        /// </summary>
        public object StartCycling() { return run(onStartCycling); }
        public object StopCycling() { return run(onStopCycling); }
    }

}

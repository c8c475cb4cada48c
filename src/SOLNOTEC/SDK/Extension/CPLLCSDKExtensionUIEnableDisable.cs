/*
 * Keeps the driver's enabled flag in a saved attribute, which retrieveAttributes reads into both
 * the flag and the owner's isEnabled. The panel's bool command goes through setState, which saves,
 * publishes, updates the change event and then calls onValueChanged. establishEvents recreates the
 * change event from the current state, so it belongs after retrieveAttributes.
 */
using System;
using SOLNOTEC.SDK.EntityModel;

namespace SOLNOTEC.SDK.Extension
{
    /// <summary>
    /// Enables or disables the driver from the panel. The state is saved, mirrored to the owner's
    /// isEnabled, and reported through onValueChanged and the "ceEnabled"/"ceDisabled" events.
    /// </summary>
    public class CPLLCSDKExtensionUIEnableDisable : CPLLCSDKExtensionUIBase
    {
        public Action<bool> onValueChanged;

        private string _uiPrefix;
        private SOLNOTECChangeEvent _changeEvent;

        private bool _state = true;
        public bool State { get { return _state; } }

        public CPLLCSDKExtensionUIEnableDisable(ICPLLCOwner owner, string uiPrefix, int id)
          : base(owner, id)
        {
            _uiPrefix = uiPrefix;
        }

        public void establishAttributes()
        {
            // Saved under key(), e.g. "ui5" for id 5, with "true" as the default so a new driver
            // starts enabled.
            owner.Definition.addSaved(key(), "true");
        }

        /// <summary>
        /// Anything saved other than "false" reads as enabled.
        /// </summary>
        public void retrieveAttributes()
        {
            // Only the exact string "false" disables; "False" or an empty string read as enabled.
            _state = owner.Definition.getSaved(key(), "true") != "false";
            owner.isEnabled = _state;
        }

        public override void establishProperties()
        {
            base.establishProperties();
            addProperty(string.Empty, _state);
        }

        public override void establishActions()
        {
            addAction<bool>(string.Empty, setState);
        }

        public void establishEvents()
        {
            SOLNOTECEvent.Remove(owner, "ceEnabled");
            SOLNOTECEvent.Remove(owner, "ceDisabled");
            _changeEvent = new SOLNOTECChangeEvent(owner,
              "ceEnabled", _uiPrefix + "/` is enabled`+",
              "ceDisabled", _uiPrefix + "/` is disabled`+")
            { onConsole = onConsole, onException = onException };
            // The new event gets the state read so far before any panel change arrives.
            _changeEvent.Update(_state);
        }

        public void initializeUI()
        {
            setProperty(string.Empty, _state);
        }

        private void setState(bool state)
        {
            _state = state;
            owner.isEnabled = state;
            owner.Definition.storeSaved(key(), state ? "true" : "false", owner.ConfigurationController);
            setProperty(string.Empty, state);
            // Null-conditional, since the command can run before establishEvents has built the
            // event.
            _changeEvent?.Update(state);
            onValueChanged?.Invoke(state);
        }

    }
}

/*
 * Locks the panel behind a saved PIN. retrieveAttributes loads the code and locks when one exists.
 * The panel's command unlocks on an exact match and starts a timer of lockSeconds that locks the
 * panel again. timerExtend swaps that timer under _lock and disposes the old one outside it;
 * Dispose drops it the same way. setLocked always publishes the state, but only a real change
 * writes to the console and calls onPinLocked or onPinUnLocked.
 */
using System;
using SOLNOTEC.BaseClass;
using SOLNOTEC.SDK.EntityModel;
using SOLNOTEC.Support;

namespace SOLNOTEC.SDK.Extension
{
    /// <summary>
    /// PIN screen. With a saved code the panel starts locked; the right code unlocks it, and it
    /// locks again after lockSeconds without interaction.
    /// </summary>
    public class CPLLCSDKExtensionUIPinCode : CPLLCSDKExtensionUIBase
    {
        public const int lockSeconds = 120;

        public Action onPinLocked;
        public Action onPinUnLocked;

        private SOLNOTECBaseDevice _device;
        private SOLNOTECChangeEvent _changeEvent;
        private SOLNOTECTimer _timer;
        private readonly object _lock = new object();
        private bool _isTesting;

        private string _code = string.Empty;
        public bool hasPinCode { get { return _code.Length > 0; } }

        private bool _isLocked;

        public CPLLCSDKExtensionUIPinCode(ICPLLCOwner owner, SOLNOTECBaseDevice device, CPLLCSDKDeviceSettings settings, int id)
          : base(owner, id)
        {
            _device = device;
        }

        /// <summary>
        /// While testing, locking and unlocking are written to onConsole.
        /// </summary>
        public void Link(bool isTesting) { _isTesting = isTesting; }

        public void establishAttributes() { owner.Definition.addSaved(key(), string.Empty); }

        public void retrieveAttributes()
        {
            // A null from the store becomes an empty string, so hasPinCode can read its Length.
            _code = owner.Definition.getSaved(key(), string.Empty) ?? string.Empty;
            setLocked(hasPinCode);
        }

        public override void establishProperties()
        {
            base.establishProperties();
            addProperty("Locked", _isLocked);
        }

        /// <summary>
        /// A wrong code leaves the panel as it is.
        /// </summary>
        public override void establishActions()
        {
            addAction<string>(string.Empty, code =>
            {
                // With no code saved every entry is ignored, even an empty one. A match both
                // unlocks the panel and starts the timeout.
                if (!hasPinCode || code != _code) return;
                setLocked(false);
                timerExtend();
            });
        }

        public void establishEvents()
        {
            SOLNOTECEvent.Remove(owner, "ceLocked");
            SOLNOTECEvent.Remove(owner, "ceUnlocked");
            _changeEvent = new SOLNOTECChangeEvent(owner,
              "ceLocked", _device.Name + "/` is locked`+",
              "ceUnlocked", _device.Name + "/` is unlocked`+")
            { onConsole = onConsole, onException = onException };
            _changeEvent.Update(_isLocked);
        }

        public void initializeUI() { setProperty("Locked", _isLocked); }

        /// <summary>
        /// Restarts the lock timeout while unlocked with a code set.
        /// </summary>
        public void timerExtend()
        {
            SOLNOTECTimer old;
            lock (_lock)
            {
                old = _timer;
                // No timer is made when no code is set or the panel is locked. The old one is
                // still taken and disposed, so this also cancels a pending timeout.
                _timer = !hasPinCode || _isLocked ? null : new SOLNOTECTimer(
                  sender => setLocked(true), lockSeconds, false, false);
            }
            // Disposed after the lock is released, keeping the dispose call out of the locked
            // section.
            old?.Dispose();
        }

        private void setLocked(bool locked)
        {
            // Compared before the assignment. A repeat with the same state still refreshes the
            // property and the event but skips the console and the callbacks.
            bool changed = locked != _isLocked;
            _isLocked = locked;
            setProperty("Locked", locked);
            _changeEvent?.Update(locked);
            if (!changed) return;

            if (_isTesting) onConsole?.Invoke(_device.Name + " ~ PIN " + (locked ? "locked" : "unlocked"));
            if (locked) onPinLocked?.Invoke();
            else onPinUnLocked?.Invoke();
        }

        public override string createUI(int width)
        {
            return markup("pin", width, " locked='" + key("Locked") + "'");
        }

        public override void Dispose()
        {
            SOLNOTECTimer old;
            lock (_lock) { old = _timer; _timer = null; }
            old?.Dispose();
        }
    }
}

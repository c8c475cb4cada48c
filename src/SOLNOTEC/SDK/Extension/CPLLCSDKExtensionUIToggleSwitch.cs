/*
 * Publishes a bool value as the owner property key(). A panel command stores the value through
 * setValue and then calls onValueChanged, while calling setValue directly publishes without that
 * callback.
 */
using System;
using System.Security;

namespace SOLNOTEC.SDK.Extension
{
    /// <summary>
    /// On/off switch. The panel's command sets the value and reports it through onValueChanged.
    /// </summary>
    public class CPLLCSDKExtensionUIToggleSwitch : CPLLCSDKExtensionUIBase
    {
        public Action<bool> onValueChanged;

        private string _onText;
        private string _offText;

        private bool _value;

        private bool _hasSequence;
        public bool hasSequence { get { return _hasSequence; } set { _hasSequence = value; } }

        private bool _hasSave;
        public bool hasSave { get { return _hasSave; } set { _hasSave = value; } }

        public CPLLCSDKExtensionUIToggleSwitch(ICPLLCOwner owner, string label, int id, string onText, string offText)
          : base(owner, id)
        {
            Label = label;
            _onText = onText;
            _offText = offText;
        }

        public override void establishProperties()
        {
            base.establishProperties();
            // Starts false until setValue, since _value defaults to false.
            addProperty(string.Empty, _value);
        }

        public override void establishActions()
        {
            addAction<bool>(string.Empty, value =>
            {
                // setValue runs first, so the switch already holds and publishes the new value
                // when onValueChanged runs.
                setValue(value);
                onValueChanged?.Invoke(value);
            });
        }

        public void setValue(bool value)
        {
            _value = value;
            setProperty(string.Empty, value);
        }

        public override string createUI(int width)
        {
            // The on and off texts are escaped for their single-quoted attributes; "A&B" becomes
            // "A&amp;B".
            return markup("toggle", width, string.Format(" on='{0}' off='{1}'",
              SecurityElement.Escape(_onText), SecurityElement.Escape(_offText)));
        }
    }
}

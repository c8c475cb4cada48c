using System;

namespace SOLNOTEC.SDK.Extension
{
    /// <summary>
    /// Button list of which one button is selected at a time: a press selects that button and
    /// clears the others. The operating mode is published beside the buttons.
    /// </summary>
    public class CPLLCSDKExtensionUIListInterlock : CPLLCSDKExtensionUIButtonList
    {
        private string _coverType;

        private string _current = string.Empty;
        public string Current { get { return _current; } }

        private string _mode = string.Empty;

        public CPLLCSDKExtensionUIListInterlock(IExtensionUIOwner owner, string coverType, int id, string item, int number)
          : base(owner, id, item, number)
        {
            _coverType = coverType ?? string.Empty;
        }

        public override void establishProperties()
        {
            base.establishProperties();
            addProperty("Mode", _mode);
        }

        public void setMode(string mode)
        {
            _mode = mode ?? string.Empty;
            setProperty("Mode", _mode);
        }

        protected override void press(string name)
        {
            base.press(name);
            _current = name;
            foreach (string button in names)
                setState(button, button == name);
        }

        public override string createUI(int width)
        {
            return markup("interlock", width, " cover='" + System.Security.SecurityElement.Escape(_coverType) + "'");
        }
    }
}

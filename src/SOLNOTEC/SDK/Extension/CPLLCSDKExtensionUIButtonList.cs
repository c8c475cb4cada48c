using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLNOTEC.SDK.Extension
{
    /// <summary>
    /// A list of number buttons named item + 1 … item + number. Each button has a state property;
    /// the list's command takes the name of the button pressed.
    /// </summary>
    public class CPLLCSDKExtensionUIButtonList : CPLLCSDKExtensionUIBase
    {
        private List<string> _names;
        protected List<string> names { get { return _names; } }

        public CPLLCSDKExtensionUIButtonList(ICPLLCOwner owner, int id, string item, int number)
          : base(owner, id)
        {
            Label = item;
            _names = Enumerable.Range(1, number).Select(x => item + x).ToList();
        }

        public override void establishProperties()
        {
            base.establishProperties();
            foreach (string name in _names)
                addProperty(name, false);
        }

        /// <summary>
        /// A name that is not one of the list's buttons is ignored.
        /// </summary>
        public override void establishActions()
        {
            addAction<string>(string.Empty, name =>
            {
                if (_names.Contains(name)) press(name);
            });
        }

        protected virtual void press(string name)
        {
            onConsole?.Invoke(GetType().Name + "." + Label + ".press('" + name + "')");
        }

        protected void setState(string name, bool state) { setProperty(name, state); }
    }
}

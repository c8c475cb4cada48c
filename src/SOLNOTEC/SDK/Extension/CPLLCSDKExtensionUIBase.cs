using System;
using System.Security;
using SOLNOTEC.SDK.EntityModel;

namespace SOLNOTEC.SDK.Extension
{
    /// <summary>
    /// One touch-panel control of an extension. Its entity properties and commands are keyed
    /// "ui" + id + suffix on the owner; the control keeps its state itself, so it can be set
    /// before its properties exist and publishes it when they are made.
    /// </summary>
    public abstract class CPLLCSDKExtensionUIBase : IDisposable
    {
        public Action<string> onConsole;
        public Action<string, Exception> onException;

        private ICPLLCOwner _owner;
        public ICPLLCOwner owner { get { return _owner; } }

        private int _id;

        private string _label = string.Empty;
        public string Label { get { return _label; } set { _label = value ?? string.Empty; } }

        private bool _isVisible = true;
        private bool _isEnabled;

        protected CPLLCSDKExtensionUIBase(ICPLLCOwner owner, int id)
        {
            _owner = owner;
            _id = id;
        }

        public virtual string key(string suffix = "") { return "ui" + _id + suffix; }

        /// <summary>
        /// Label, visibility and enabled state; each control adds its value properties.
        /// </summary>
        public virtual void establishProperties()
        {
            addProperty("Label", _label);
            addProperty("Visible", _isVisible);
            addProperty("Enabled", _isEnabled);
        }

        public virtual void establishActions() { }

        public virtual void initializeUI(string label)
        {
            Label = label;
            setProperty("Label", _label);
        }

        public virtual void updateUI(bool visible, bool enabled)
        {
            _isVisible = visible;
            _isEnabled = enabled;
            setProperty("Visible", visible);
            setProperty("Enabled", enabled);
        }

        public virtual string createUI(int width) { return markup("control", width, string.Empty); }

        public virtual void Dispose() { }

        /// <summary>
        /// One layout element naming this control's id, width, label and property/command key.
        /// </summary>
        protected string markup(string element, int width, string extra)
        {
            return string.Format("<{0} id='{1}' width='{2}' key='{3}' label='{4}'{5}/>",
              element, _id, width, key(), SecurityElement.Escape(_label), extra);
        }

        protected void addProperty<T>(string suffix, T value, string rangeKey = null, string valuesKey = null)
        {
            string k = key(suffix);
            _owner.Properties[k] = new SOLNOTECProperty<T>(_owner,
              k, _label, null, null, null, false, true, false, null, rangeKey, valuesKey, null, null)
            { Value = value };
        }

        /// <summary>
        /// Written only when the property exists and its value differs.
        /// </summary>
        protected void setProperty<T>(string suffix, T value)
        {
            ICPLLCProperty raw;
            if (_owner.Properties.TryGetValue(key(suffix), out raw)
              && raw is SOLNOTECProperty<T> property
              && !Equals(property.Value, value))
                property.Value = value;
        }

        /// <summary>
        /// A command taking one argument "value" of type T. Exceptions of the handler go to
        /// onException and the command gives no result.
        /// </summary>
        protected void addAction<T>(string suffix, Action<T> execute)
        {
            string k = key(suffix);
            SOLNOTECAction action = new SOLNOTECAction(_owner, k, _label)
            {
                onConsole = onConsole,
                onException = onException
            };
            action.addParameter<T>("value");
            action.onExecute = (name, parameters) =>
            {
                onConsole?.Invoke(GetType().Name + "." + name);
                try { execute(SOLNOTECAction.getParameter<T>(parameters, "value")); }
                catch (Exception ex) { onException?.Invoke(GetType().Name + "." + name, ex); }
                return null;
            };
            action.Create(false, false);
        }
    }
}

using System;

namespace SOLNOTEC.SDK.EntityModel
{
    /// <summary>
    /// Two events for one two-state value: the first fires when the state turns true, the second
    /// when it turns false. The first state after creation or Reset() is only recorded.
    /// </summary>
    public class SOLNOTECChangeEvent
    {
        private Action<string> _onConsole;
        public Action<string> onConsole
        {
            get { return _onConsole; }
            set { _onConsole = _whenTrue.onConsole = _whenFalse.onConsole = value; }
        }

        private Action<string, Exception> _onException;
        public Action<string, Exception> onException
        {
            get { return _onException; }
            set { _onException = _whenTrue.onException = _whenFalse.onException = value; }
        }

        private SOLNOTECEvent _whenTrue;
        private SOLNOTECEvent _whenFalse;
        private bool? _state;

        public SOLNOTECChangeEvent(ICPLLCOwner owner, string trueName, string trueDescription, string falseName, string falseDescription)
        {
            _whenTrue = new SOLNOTECEvent(owner, trueName, trueDescription);
            _whenFalse = new SOLNOTECEvent(owner, falseName, falseDescription);
        }

        public void Update(bool state)
        {
            bool? last = _state;
            _state = state;
            if (last.HasValue && last.Value != state)
                (state ? _whenTrue : _whenFalse).Raise();
        }

        public void Reset() { _state = null; }
    }
}

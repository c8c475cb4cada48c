/*
 * Gives each derived object its event callback fields, an address, an online flag and a polling
 * interval, plus an empty Dispose that derived classes can override.
 */
using System;

namespace SOLNOTEC.BaseClass
{
    // Base of every object that talks to outside equipment: its event sinks and its address
    public class SOLNOTECBaseActions : IDisposable
    {
        /// <summary>
        /// These callback fields are null until assigned; code raising one must check it first.
        /// </summary>
        public Action<string> onConsole;
        public Action<string, Exception> onException;
        public Action<string> onError;
        public Action onInvalidIP;
        public Action onInvalidLogin;
        public Action<SOLNOTECBaseDevice> onAdd;
        public Action<SOLNOTECBaseDevice> onUpdate;
        public Action onBegin;
        public Action onEnd;

        private string _address = string.Empty;
        public string Address { get { return _address; } set { _address = value; } }

        private bool _isOnline;
        public bool isOnline { get { return _isOnline; } set { _isOnline = value; } }

        private int _pollingSeconds;
        /// <summary>
        /// pollingSeconds starts at 0 and is virtual, so a derived class can check or react to new
        /// values.
        /// </summary>
        public virtual int pollingSeconds { get { return _pollingSeconds; } set { _pollingSeconds = value; } }

        public virtual void Dispose()
        {
        }
    }
}

using System;

namespace SOLNOTEC.SDK.EntityModel
{
    /// <summary>
    /// A named event of an entity. It is published as a property under its name that counts its
    /// firings, so every firing is a property change the host sees; the label is the description.
    /// </summary>
    public class SOLNOTECEvent
    {
        public Action<string> onConsole;
        public Action<string, Exception> onException;

        private ICPLLCOwner _owner;

        private string _name;

        public SOLNOTECEvent(ICPLLCOwner owner, string name, string description)
        {
            _owner = owner;
            _name = name;
            owner.Properties[name] = new SOLNOTECProperty<long>(owner,
              name, description, description, null, null, false, true, false, null, null, null, null, null);
        }

        public void Raise()
        {
            onConsole?.Invoke("SOLNOTECEvent.Raise " + _name);
            try
            {
                ICPLLCProperty raw;
                if (_owner.Properties.TryGetValue(_name, out raw) && raw is SOLNOTECProperty<long> count)
                    count.Value = count.Value + 1;
            }
            catch (Exception ex)
            {
                onException?.Invoke("SOLNOTECEvent.Raise " + _name, ex);
            }
        }

        /// <summary>
        /// Removes the event's definition; a name that is not defined is ignored.
        /// </summary>
        public static void Remove(ICPLLCOwner owner, string name)
        {
            ICPLLCProperty raw;
            if (owner.Properties.TryGetValue(name, out raw))
            {
                raw.Remove();
                owner.Properties.Remove(name);
            }
        }
    }
}

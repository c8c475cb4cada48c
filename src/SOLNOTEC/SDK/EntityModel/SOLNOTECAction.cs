using System;
using System.Collections.Generic;
using System.Globalization;
using Crestron.DeviceDrivers.EntityModel.Data;

namespace SOLNOTEC.SDK.EntityModel
{
    // A command of an owner's entity; the host runs it through Execute
    public class SOLNOTECAction
    {
        public Action<string> onConsole;
        public Action<string, Exception> onException;

        /// <summary>
        /// Receives the command's name and the host's parameters. A null result means no result.
        /// </summary>
        public Func<string, IDictionary<string, DriverEntityValue>, object> onExecute;

        private readonly ICPLLCOwner _owner;
        private readonly string _key;

        /// <summary>
        /// Parameter names with their value types, as the host is to send them.
        /// </summary>
        private readonly Dictionary<string, Type> _parameters = new Dictionary<string, Type>();
        public IDictionary<string, Type> parameters { get { return _parameters; } }

        public SOLNOTECAction(ICPLLCOwner owner, string key, string label)
        {
            _owner = owner;
            _key = key;
        }

        public void addParameter<T>(string name)
        {
            _parameters[name] = typeof(T);
        }

        /// <summary>
        /// Registers the command on the owner. The driver passes false for both flags.
        /// </summary>
        public void Create(bool isHidden, bool isAsync)
        {
            _owner.Actions[_key] = this;
        }

        /// <summary>
        /// Runs the command. An exception is reported and answered with Failure, and so is a
        /// command with nothing to run.
        /// </summary>
        public object Execute(IDictionary<string, DriverEntityValue> parameters)
        {
            onConsole?.Invoke("Execute " + _key);
            if (onExecute == null)
            {
                return DriverEntityCommandResult.Failure;
            }
            try
            {
                return onExecute(_key, parameters ?? new Dictionary<string, DriverEntityValue>());
            }
            catch (Exception ex)
            {
                onException?.Invoke("Execute " + _key, ex);
                return DriverEntityCommandResult.Failure;
            }
        }

        /// <summary>
        /// Default configure callback of a command whose arguments are read by name when it runs,
        /// so it declares none.
        /// </summary>
        public static void Register(SOLNOTECAction action)
        {
        }

        public static void Remove(ICPLLCOwner owner, string key)
        {
            owner.Actions.Remove(key);
        }

        /// <summary>
        /// Reads a parameter as T. A missing key throws KeyNotFoundException; a null value gives
        /// default(T). Enums are read from their names or numbers, other types converted with the
        /// invariant culture.
        /// </summary>
        public static T getParameter<T>(IDictionary<string, DriverEntityValue> parameters, string key)
        {
            object value = parameters[key]?.Value;
            if (value is T typed)
            {
                return typed;
            }
            if (value == null)
            {
                return default(T);
            }
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type.IsEnum)
            {
                return (T)Enum.Parse(type, Convert.ToString(value, CultureInfo.InvariantCulture), true);
            }
            return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}

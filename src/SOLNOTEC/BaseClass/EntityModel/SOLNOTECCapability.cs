using Crestron.DeviceDrivers.EntityModel.Data;
using SOLNOTEC.BaseClass.Helpers;
using SOLNOTEC.SDK.EntityModel;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace SOLNOTEC.BaseClass.EntityModel
{
    // Base of the capability classes: hands their commands on to the driver
    public abstract class SOLNOTECCapability
    {
        /// <summary>
        /// Receives every command that has no callback of its own: the command's method name and
        /// its argument (null when it takes none). Without it those commands fail.
        /// </summary>
        public Action<string, object> onCommand;

        /// <summary>
        /// Runs a command's own callback. A command whose callback is unset fails.
        /// </summary>
        protected static object run(Action callback)
        {
            if (callback == null)
                return DriverEntityCommandResult.Failure;

            callback();
            return null;
        }

        /// <summary>
        /// Enable and disable prefer their callback. Without it they set their flag here instead.
        /// </summary>
        protected static object run(Action callback, Action fallback)
        {
            (callback ?? fallback)();
            return null;
        }

        /// <summary>
        /// Hands a command and its argument to onCommand, under the calling method's name.
        /// </summary>
        protected object send(object argument, [CallerMemberName] string command = null)
        {
            if (onCommand == null)
                return DriverEntityCommandResult.Failure;

            onCommand(command, argument);
            return null;
        }

        /// <summary>
        /// A command's argument as the host sent it. A missing key throws from the indexer, as in
        /// the callers that read the values themselves.
        /// </summary>
        protected static object arg(IDictionary<string, DriverEntityValue> values, string key)
        {
            return values[key].Value;
        }

        /// <summary>
        /// A command's arguments by name, as the host sent them. No values give none.
        /// </summary>
        protected static Dictionary<string, object> args(IDictionary<string, DriverEntityValue> values)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            if (values != null)
                foreach (KeyValuePair<string, DriverEntityValue> item in values)
                    result[item.Key] = item.Value?.Value;

            return result;
        }

        /// <summary>
        /// The answer of an awaited command: a response once the command is handed on or run,
        /// none when it failed.
        /// </summary>
        protected static Task<Response<SOLNOTECAction>> respond(object result)
        {
            return Task.FromResult(result == null ? new Response<SOLNOTECAction>() : null);
        }
    }
}

/*
 * A typed property whose value is a whole List of T.
 */
using System.Collections.Generic;
using Crestron.DeviceDrivers.EntityModel.Data;

namespace SOLNOTEC.SDK.EntityModel
{
    // A property whose value is a list
    public class SOLNOTECPropertyList<T> : SOLNOTECProperty<List<T>>
    {
        /// <summary>
        /// The type argument is not passed to the base, and the value stays null until it is set.
        /// </summary>
        public SOLNOTECPropertyList(ICPLLCOwner owner, string key, string label, DriverEntityValueType type)
            : base(owner, key, label, null, null, null, false, true, false, null, null, null, null, null)
        {
        }
    }
}

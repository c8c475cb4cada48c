using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace SOLNOTEC.SDK.EntityModel
{
    // Describes an enum or object value type to the host
    public static class SOLNOTECTypeDefinition
    {
        /// <summary>
        /// A JSON object under the type's name (or the name given): an enum lists its names, an
        /// object its public properties with their type names.
        /// </summary>
        public static string FromType(ICPLLCOwner owner, Type type, string name)
        {
            object members = type.IsEnum
                ? (object)Enum.GetNames(type)
                : type.GetProperties(BindingFlags.Public | BindingFlags.Instance).ToDictionary(o => o.Name, o => o.PropertyType.Name);
            return JsonConvert.SerializeObject(new Dictionary<string, object> { { name ?? type.Name, members } });
        }
    }
}

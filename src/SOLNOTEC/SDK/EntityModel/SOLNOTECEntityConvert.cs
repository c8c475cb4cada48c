using System;
using System.Collections.Generic;
using System.Linq;
using Crestron.DeviceDrivers.EntityModel.Data;
using SOLNOTEC.BaseClass.EntityModel;

namespace SOLNOTEC.SDK.EntityModel
{
    // Conversions between the driver's value types and the host's
    public static class SOLNOTECEntityConvert
    {
        /// <summary>
        /// The type a property holds per entry: a dictionary's value type, a list's or array's item
        /// type, a nullable's underlying type, otherwise the type itself. Null gives null.
        /// </summary>
        public static Type keyValueType(Type type)
        {
            if (type == null)
            {
                return null;
            }
            if (type.IsArray)
            {
                return type.GetElementType();
            }
            if (type != typeof(string))
            {
                Type[] candidates = new[] { type }.Concat(type.GetInterfaces()).Where(o => o.IsGenericType).ToArray();
                Type dictionary = candidates.FirstOrDefault(o => o.GetGenericTypeDefinition() == typeof(IDictionary<,>));
                if (dictionary != null)
                {
                    return dictionary.GetGenericArguments()[1];
                }
                Type list = candidates.FirstOrDefault(o => o.GetGenericTypeDefinition() == typeof(IEnumerable<>));
                if (list != null)
                {
                    return list.GetGenericArguments()[0];
                }
            }
            return Nullable.GetUnderlyingType(type) ?? type;
        }

        /// <summary>
        /// True for structured values, false for numbers, text, enums and times.
        /// </summary>
        public static bool isObject(Type type)
        {
            return !(type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(TimeSpan));
        }

        public static DriverEntityValueRange toRange(SOLNOTECRange range)
        {
            return range == null ? null : new DriverEntityValueRange(range.min, range.max, range.step);
        }
    }
}

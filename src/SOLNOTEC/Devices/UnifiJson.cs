using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SOLNOTEC.Devices
{
    // Readers of controller JSON; every object may be null and a missing value gives the default
    public static class UnifiJson
    {
        // Normalizes a mac to lower case with colons, "" when it is not 12 hex digits
        public static string mac(string value)
        {
            string hex = new string((value ?? string.Empty).Where(c => c != ':' && c != '-' && c != '.' && !char.IsWhiteSpace(c)).ToArray()).ToLowerInvariant();
            if (hex.Length != 12 || !hex.All(Uri.IsHexDigit))
                return string.Empty;
            return string.Join(":", Enumerable.Range(0, 6).Select(i => hex.Substring(i * 2, 2)));
        }

        // The value of the key, null when missing or a JSON null
        private static JToken value(JObject o, string key)
        {
            JToken token = o?[key];
            return token == null || token.Type == JTokenType.Null ? null : token;
        }

        public static string getString(JObject o, string key, string def)
        {
            JToken token = value(o, key);
            if (token == null)
                return def;
            return token is JValue v ? Convert.ToString(v.Value, CultureInfo.InvariantCulture) : token.ToString(Formatting.None);
        }

        public static int getInt(JObject o, string key, int def)
        {
            return (int)getLong(o, key, def);
        }

        public static long getLong(JObject o, string key, long def)
        {
            JToken token = value(o, key);
            if (token == null)
                return def;
            if (token.Type == JTokenType.Integer || token.Type == JTokenType.Float)
                return (long)token;
            return long.TryParse(getString(o, key, string.Empty), NumberStyles.Integer, CultureInfo.InvariantCulture, out long result) ? result : def;
        }

        public static bool getBool(JObject o, string key, bool def)
        {
            JToken token = value(o, key);
            if (token == null)
                return def;
            if (token.Type == JTokenType.Boolean)
                return (bool)token;
            if (token.Type == JTokenType.Integer)
                return (long)token != 0;
            return bool.TryParse(getString(o, key, string.Empty), out bool result) ? result : def;
        }

        // True when the key is present
        public static bool has(JObject o, string key)
        {
            return o != null && o.ContainsKey(key);
        }

        // True when the key holds an integer
        public static bool isOptInt(JObject o, string key)
        {
            return value(o, key)?.Type == JTokenType.Integer;
        }

        public static JObject getObject(JObject o, string key)
        {
            return value(o, key) as JObject;
        }

        // Never null, an empty array when missing
        public static JArray getArray(JObject o, string key)
        {
            return value(o, key) as JArray ?? new JArray();
        }
    }
}

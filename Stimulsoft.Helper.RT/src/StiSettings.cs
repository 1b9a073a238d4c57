/*
 * Stores and reads values in the app's roaming settings under composite keys. Get and Set join key
 * and subkey with a dot, so Get("Viewer", "Zoom") reads the entry "Viewer.Zoom". Each typed getter
 * wraps Get and falls back to its own default.
 */
using System.Collections.Generic;
using Windows.Storage;

namespace Stimulsoft.Helper.RT
{
    public static class StiSettings
    {
        #region Methods.Get
        public static string GetStr(string key, string subkey, string nullValue = "")
        {
            var val = Get(key, subkey);
            // A missing entry and a stored value of another type both yield nullValue, which is an
            // empty string unless the caller gives one.
            if (val == null || !(val is string)) return nullValue;
            return (string)val;
        }

        public static bool GetBool(string key, string subkey, bool nullValue = false)
        {
            var val = Get(key, subkey);
            if (val == null || !(val is bool)) return nullValue;
            return (bool)val;
        }

        public static int GetInt(string key, string subkey, int nullValue = -1)
        {
            var val = Get(key, subkey);
            // The default here is -1, while the other numeric getters default to 0.
            if (val == null || !(val is int)) return nullValue;
            return (int)val;
        }

        public static float GetFloat(string key, string subkey, float nullValue = 0)
        {
            var val = Get(key, subkey);
            if (val == null || !(val is float)) return nullValue;
            return (float)val;
        }

        public static double GetDouble(string key, string subkey, double nullValue = 0)
        {
            var val = Get(key, subkey);
            // No conversion is tried, so an int 5 stored under a key and read back with GetDouble
            // returns 0, not 5.
            if (val == null || !(val is double)) return nullValue;
            return (double)val;
        }

        public static decimal GetDecimal(string key, string subkey, decimal nullValue = 0)
        {
            var val = Get(key, subkey);
            if (val == null || !(val is decimal)) return nullValue;
            return (decimal)val;
        }

        public static object Get(string key, string subkey, object nullValue = null)
        {
            string fullKey = key + "." + subkey;
            // A missing key and a stored null both return nullValue, so the caller cannot tell the
            // two cases apart.
            if (!ApplicationData.Current.RoamingSettings.Values.ContainsKey(fullKey)) return nullValue;
            var val = ApplicationData.Current.RoamingSettings.Values[fullKey];
            if (val == null) return nullValue;
            return val;
        }
        #endregion

        #region Methods.Set
        public static void Set(string key, string subkey, object value)
        {
            string fullKey = key + "." + subkey;
            // Overwrites an existing entry or adds a new one, using the same dot-joined key that
            // Get reads.
            if (ApplicationData.Current.RoamingSettings.Values.ContainsKey(fullKey))
                ApplicationData.Current.RoamingSettings.Values[fullKey] = value;
            else
                ApplicationData.Current.RoamingSettings.Values.Add(fullKey, value);
        }
        #endregion

        #region Methods.Clear
        /// <summary>
        /// Unlike Get and Set, this method uses the key as given with no subkey, so removing a
        /// value written by Set("Viewer", "Zoom", ...) needs ClearKey("Viewer.Zoom"). An absent key
        /// is ignored.
        /// </summary>
        public static void ClearKey(string key)
        {
            if (ApplicationData.Current.RoamingSettings.Values.ContainsKey(key))
                ApplicationData.Current.RoamingSettings.Values.Remove(key);
        }
        #endregion
    }
}

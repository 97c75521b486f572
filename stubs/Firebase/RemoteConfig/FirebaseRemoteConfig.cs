// Stand-in for Firebase Remote Config (Firebase.RemoteConfig): the server's values come from the JSON file named by REMOTE_CONFIG_FILE.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.RemoteConfig
{
    public static class FirebaseRemoteConfig
    {
        private static readonly Dictionary<string, string> s_defaults = new Dictionary<string, string>();
        private static Dictionary<string, string> s_fetched;
        private static Dictionary<string, string> s_active = new Dictionary<string, string>();

        static FirebaseRemoteConfig()
        {
            EngineHost.Cleared += () =>
            {
                s_defaults.Clear();
                s_fetched = null;
                s_active = new Dictionary<string, string>();
            };
        }

        public static void SetDefaults(IDictionary<string, object> defaults)
        {
            s_defaults.Clear();
            foreach (KeyValuePair<string, object> pair in defaults)
            {
                s_defaults[pair.Key] = pair.Value is bool ? pair.Value.ToString().ToLowerInvariant() : Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// cacheExpiration is ignored here, and each call rereads the file, unlike Firebase, which
        /// reuses a fetch younger than that span.
        /// </summary>
        public static Task FetchAsync(TimeSpan cacheExpiration)
        {
            string path = Environment.GetEnvironmentVariable("REMOTE_CONFIG_FILE");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return Task.CompletedTask;
            }
            try
            {
                Dictionary<string, string> values = new Dictionary<string, string>();
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
                {
                    foreach (JsonProperty property in doc.RootElement.EnumerateObject())
                    {
                        values[property.Name] = property.Value.ValueKind == JsonValueKind.String ? property.Value.GetString() : property.Value.GetRawText();
                    }
                }
                s_fetched = values;
                Debug.Log("FirebaseRemoteConfig fetched " + values.Count + " values from " + path);
                return Task.CompletedTask;
            }
            catch (Exception e)
            {
                return Task.FromException(e);
            }
        }

        public static bool ActivateFetched()
        {
            if (s_fetched == null)
            {
                return false;
            }
            s_active = s_fetched;
            s_fetched = null;
            return true;
        }

        public static ConfigValue GetValue(string key)
        {
            string value;
            if (!s_active.TryGetValue(key, out value) && !s_defaults.TryGetValue(key, out value))
            {
                value = "";
            }
            return new ConfigValue(value);
        }
    }
}

// Stand-in for the Firebase Realtime Database (Firebase.Database): a node of the JSON tree.
using System.Collections.Generic;
using System.Text.Json;

namespace Firebase.Database
{
    public class DataSnapshot
    {
        private readonly JsonElement? m_element;

        internal DataSnapshot(JsonElement? element)
        {
            m_element = element;
        }

        public IEnumerable<DataSnapshot> Children
        {
            get
            {
                if (m_element.HasValue && m_element.Value.ValueKind == JsonValueKind.Object)
                {
                    foreach (JsonProperty property in m_element.Value.EnumerateObject())
                    {
                        yield return new DataSnapshot(property.Value);
                    }
                }
                else if (m_element.HasValue && m_element.Value.ValueKind == JsonValueKind.Array)
                {
                    foreach (JsonElement item in m_element.Value.EnumerateArray())
                    {
                        yield return new DataSnapshot(item);
                    }
                }
            }
        }

        /// <summary>
        /// The path is looked up here as a single key, so "a/b" finds nothing, unlike Firebase,
        /// which follows a slash-separated path.
        /// </summary>
        public DataSnapshot Child(string path)
        {
            JsonElement child;
            if (m_element.HasValue && m_element.Value.ValueKind == JsonValueKind.Object && m_element.Value.TryGetProperty(path, out child))
            {
                return new DataSnapshot(child);
            }
            return new DataSnapshot(null);
        }

        /// <summary>
        /// Objects and arrays give null in this stub, unlike Firebase, which gives their children
        /// as a dictionary or list.
        /// </summary>
        public object Value
        {
            get
            {
                if (!m_element.HasValue)
                {
                    return null;
                }
                JsonElement e = m_element.Value;
                long number;
                switch (e.ValueKind)
                {
                    case JsonValueKind.String:
                        return e.GetString();
                    case JsonValueKind.Number:
                        return e.TryGetInt64(out number) ? (object)number : e.GetDouble();
                    case JsonValueKind.True:
                    case JsonValueKind.False:
                        return e.GetBoolean();
                    default:
                        return null;
                }
            }
        }
    }
}

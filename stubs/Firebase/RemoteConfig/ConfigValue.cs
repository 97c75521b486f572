// Stand-in for Firebase Remote Config (Firebase.RemoteConfig): one setting's value.
using System.Globalization;

namespace Firebase.RemoteConfig
{
    public struct ConfigValue
    {
        public string StringValue { get; private set; }

        public long LongValue
        {
            get
            {
                long value;
                return long.TryParse(StringValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
            }
        }

        internal ConfigValue(string value)
        {
            StringValue = value;
        }
    }
}

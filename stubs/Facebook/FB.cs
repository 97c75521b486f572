// Stand-in for the Facebook SDK (Facebook.Unity): initializes at once, nobody signs in; every call goes to the Debug log.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn
        {
            get { return false; }
        }

        static FB()
        {
            EngineHost.Cleared += () => IsInitialized = false;
        }

        /// <summary>
        /// Calls onInitComplete before returning, where the real SDK calls it later, once its
        /// asynchronous init ends.
        /// </summary>
        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null)
        {
            IsInitialized = true;
            Debug.Log("FB.Init");
            if (onInitComplete != null)
            {
                onInitComplete();
            }
        }

        public static void ActivateApp()
        {
            Debug.Log("FB.ActivateApp");
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            Debug.Log("FB.LogAppEvent " + logEvent + (valueToSum.HasValue ? " " + Format(valueToSum.Value) : "") + Format(parameters));
        }

        public static void LogPurchase(float logPurchase, string currency, Dictionary<string, object> parameters)
        {
            Debug.Log("FB.LogPurchase " + Format(logPurchase) + " " + currency + Format(parameters));
        }

        private static string Format(object value)
        {
            return System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static string Format(Dictionary<string, object> parameters)
        {
            string text = "";
            if (parameters != null)
            {
                foreach (KeyValuePair<string, object> pair in parameters)
                {
                    text += " " + pair.Key + "=" + Format(pair.Value);
                }
            }
            return text;
        }
    }
}

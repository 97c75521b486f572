// Stand-in for Firebase Analytics (Firebase.Analytics): events go to the Debug log.
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name)
        {
            Debug.Log("FirebaseAnalytics.LogEvent " + name);
        }
    }
}

// Stand-in for the OneSignal push SDK: init only logs that it started; no notification ever arrives.
using UnityEngine;

public class OneSignal
{
    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public static UnityBuilder StartInit(string appId)
    {
        return new UnityBuilder(appId);
    }

    public class UnityBuilder
    {
        private readonly string m_appId;

        internal UnityBuilder(string appId)
        {
            m_appId = appId;
        }

        public UnityBuilder HandleNotificationOpened(NotificationOpened handler)
        {
            return this;
        }

        public void EndInit()
        {
            Debug.Log("OneSignal started with app id " + m_appId);
        }
    }
}

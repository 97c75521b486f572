// Stand-in for the OneSignal push SDK: an opened notification (none arrives here).
public class OSNotificationOpenedResult
{
}

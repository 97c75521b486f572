// Stand-in for Unity's engine (UnityEngine): device information.
namespace UnityEngine
{
    public static class SystemInfo
    {
        /// <summary>
        /// This is a fixed value. Unity gives an identifier of the real device.
        /// </summary>
        public static string deviceUniqueIdentifier => "standin-device-0000000000000001";
    }
}

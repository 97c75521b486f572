// Stand-in for Unity's engine (UnityEngine): the kinds of log line.
namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Log = 3,
        Exception
    }
}

// Stand-in for Unity's engine (UnityEngine): the kinds of log line.
namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }
}

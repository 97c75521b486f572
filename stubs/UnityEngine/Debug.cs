// Stand-in for Unity's engine (UnityEngine): the log, written to the console and raised as Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        private static readonly object gate = new object();

        public static void Log(object message)
        {
            Write(message, "", LogType.Log);
        }

        /// <summary>
        /// Gives logMessageReceived an empty stack trace, unlike Unity, which supplies one for
        /// errors.
        /// </summary>
        public static void LogError(object message)
        {
            Write(message, "", LogType.Error);
        }

        public static void LogException(Exception exception)
        {
            Write(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
        }

        private static void Write(object message, string stackTrace, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            lock (gate)
            {
                Console.Out.WriteLine(stackTrace.Length == 0 ? text : text + Environment.NewLine + stackTrace);
                Application.Log(text, stackTrace, type);
            }
        }
    }
}

using System;
using System.IO;

namespace TordeNia
{
    public class BaseProcess
    {
        private static readonly object LogLock = new object();

        /// <summary>
        /// Appends the line, with its time, to debug.log in the application's folder.
        /// </summary>
        public static void DebugLog(string message)
        {
            lock (LogLock)
            {
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "debug.log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
            }
        }
    }
}

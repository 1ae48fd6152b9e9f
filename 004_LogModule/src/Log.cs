/*
 * Error and Debug label a message with its level and pass it to Write, which does all file access
 * under a single lock.
 */
using System;
using System.IO;

namespace LogModule
{
    /// <summary>
    /// Appends one timestamped line a call to a daily file in the Log folder beside the program.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// The same lock is shared by every caller in the process, so lines from different threads
        /// do not interleave inside the file.
        /// </summary>
        private static readonly object _lock = new object();

        public static void Error(Exception ex)
        {
            Write("ERROR", ex.ToString());
        }

        public static void Error(string message)
        {
            Write("ERROR", message);
        }

        public static void Debug(string message)
        {
            Write("DEBUG", message);
        }

        private static void Write(string level, string message)
        {
            // The time is read once, so the file name and the line stamp always refer to the same
            // moment.
            DateTime now = DateTime.Now;
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            lock (_lock)
            {
                // This does nothing when the folder already exists, which makes it cheap to call
                // on every write.
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, now.ToString("yyyyMMdd") + ".log"),
                    string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", now, level, message, Environment.NewLine));
            }
        }
    }
}

/*
 * Writes timestamped lines to a single log file and starts it fresh for each instance.
 */
using System;
using System.IO;

namespace SysaVik.Helpers
{
    public class LogHelper
    {
        private string _pathLog;
        public LogHelper(string pathLog)
        {
            if (!Directory.Exists(Path.GetDirectoryName(pathLog)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(pathLog));
            }
            // Deleting any existing file makes each new instance discard the previous log.
            if (File.Exists(pathLog))
            {
                File.Delete(pathLog);
            }
            _pathLog = pathLog;
        }

        public void AppendText(string text)
        {
            // Each call opens, appends to and closes the file, stamping the line with local time
            // to the millisecond.
            File.AppendAllText(_pathLog, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} - {1}\r\n", DateTime.Now, text));
        }

        public void Close()
        {
        }
    }
}

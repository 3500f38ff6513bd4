using System;
using System.IO;

namespace Ralvinix.Common
{
    /// <summary>
    /// Appends lines to the log file in the current directory.
    /// </summary>
    public static class LogFile
    {
        /// <summary>
        /// A relative name, so the file goes to the process's current directory.
        /// </summary>
        private const string FileName = "Ralvinix.log";

        public static void AppendLine(string line)
        {
            File.AppendAllText(FileName, line + Environment.NewLine);
        }
    }
}

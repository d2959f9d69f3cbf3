/*
 * Times named scopes and appends "started" and "ended" lines, tab-indented by nesting depth, to a
 * text file. The file is in a directory read from a per-user registry value. Logging turns on only
 * if that directory exists when the type is first used, and any old log there is deleted then.
 * Callers create an instance when a scope starts and call End when it finishes. The depth counter
 * is one static value shared by every instance, so interleaved or unended scopes shift the
 * indentation of later lines.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace propertiesManagerWPF
{
    public class ScopeTimeLogger
    {
        static string logFile;
        static int startIndentCount = 0;         // Track indent depth (not per thread)
        static bool isLoggingON = false;
        static bool isEnabledLogWrite = false;
        private DateTime startTime;
        private string scopeName;

        /// <summary>
        /// Returns null if the key or value is absent or the directory does not exist, which keeps
        /// logging off.
        /// </summary>
        static string GetValidScopeTimeLogFileDirFromReg()
        {
            string validDir = null;

            // Check registry for a custom path
            string regPath = @"SOFTWARE\SolidWorks\SOLIDWORKS 2026\Debug";  

            RegistryKey key = Registry.CurrentUser.OpenSubKey(regPath, writable: true);
            if (key != null)
            {
                var value = key.GetValue("ScopeTimeLogFileDir");
                if (value != null)
                {
                    string dir = value.ToString();
                    if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir))
                    {
                        validDir = dir;
                    }
                }
            }
            return validDir;
        }

        /// <summary>
        /// Runs once, on first use of the type, so the old log is deleted only once per process.
        /// </summary>
        static ScopeTimeLogger()
        {
            var scopeTimeLogFileDir = GetValidScopeTimeLogFileDirFromReg();
            if (!string.IsNullOrEmpty(scopeTimeLogFileDir))
            {
                logFile = scopeTimeLogFileDir + @"\ScopeTimeLog.txt";
                // Delete old log file when first creating the logger
                if (File.Exists(logFile))
                {
                    File.Delete(logFile);
                }
                isLoggingON = true;
                isEnabledLogWrite = true; //start with enabled
            }
        }
        public ScopeTimeLogger(string scopeName)
        {
            this.scopeName = scopeName;
            this.startTime = DateTime.Now;

            // Indent by global start depth for this scope
            string msg = $"Scope started => {this.scopeName}";
            WriteToLogFile(msg);

            // Increment depth for next nested scope
            startIndentCount++;
        }

        /// <summary>
        /// Has no effect unless the static constructor turned logging on, so it cannot enable
        /// logging without a valid directory.
        /// </summary>
        public static void SetLogEnableLog(bool isEnableLogWrite)
        {
            if (isLoggingON)
            {
                isEnabledLogWrite = isEnableLogWrite;
            }
        }

        public void End()
        {
            TimeSpan totalTime = DateTime.Now - this.startTime;
            // Indent by same depth as Scope Started message
            string msg = $"Scope ended => {this.scopeName} : {totalTime.TotalSeconds.ToString()} seconds.";

            // Decrement depth after scope closes
            startIndentCount--;
            WriteToLogFile(msg);
        }

        private void WriteToLogFile(string msgLine)
        {
            if (!isEnabledLogWrite || !isLoggingON)
                return;

            var tabs = "";
            for (int i = 0; i < startIndentCount; i++)
                tabs += "\t";

            var msgWithTabs = tabs + msgLine;
            msgWithTabs += "\n";
            // AppendAllText creates the file if it is missing and opens and closes it on each
            // call.
            File.AppendAllText(logFile, msgWithTabs);
        }
    }
}

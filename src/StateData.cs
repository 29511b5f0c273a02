/*
 * Exposes appSettings values as static read-only properties that are read again on every access,
 * and builds file paths relative to the executable's base directory.
 */
namespace AppStats.ConsoleApp.Uploader
{
    using System;
    using System.Configuration;

    public class StateData
    {
        public static Boolean LoggingOn
        {
            get
            {
                // Logging is on only when the setting is exactly "1", so an absent setting or any
                // other value turns it off.
                if (ConfigurationManager.AppSettings["loggingOnFlag"] == null)
                {
                    return false;
                }
                else
                {
                    return (ConfigurationManager.AppSettings["loggingOnFlag"] == "1");
                }
            }
        }

        public static string Username
        {
            get
            {
                // The setting holds the name with its characters reversed, and Reverse throws if
                // the setting is absent.
                return Tools.Reverse(ConfigurationManager.AppSettings["srvProxy"]);
            }
        }

        public static string Password
        {
            get
            {
                // Appends a fixed suffix to the configured key.
                return String.Format("{0}<PASSWORD_SUFFIX>", ConfigurationManager.AppSettings["srvKey"]);
            }
        }
        public static string InstructionFilenamePath
        {
            get
            {
                // The base directory and file name are joined with no separator added, whereas
                // LogFilenamePath inserts a backslash.
                return String.Format("{0}{1}", UpdaterPath,
                    ConfigurationManager.AppSettings["instructionFilename"]);
            }
        }

        public static string UpdaterPath
        {
            get { return System.AppDomain.CurrentDomain.BaseDirectory; }
        }

        public static string UpdaterInfoFilename
        {
            get
            {
                return ConfigurationManager.AppSettings["updaterInfoFilename"];
            }
        }

        public static string LogFilenamePath
        {
            get
            {
                return string.Format("{0}\\{1}", UpdaterPath, 
                    ConfigurationManager.AppSettings["logFilename"]);
            }
        }
    }
}

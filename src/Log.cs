using System;
using System.IO;

namespace AddinExpress.AddIns.OutlookAlert
{
    /// <summary>
    /// Appends one line a message to the log file beside the settings file.
    /// </summary>
    internal static class Log
    {
        internal static void AddMessage(string message)
        {
            Directory.CreateDirectory(AddinSettings.Folder);
            File.AppendAllText(Path.Combine(AddinSettings.Folder, "OutlookAlert.log"),
                string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}{2}", DateTime.Now, message, Environment.NewLine));
        }
    }
}

/*
 * Writes the program's log. Each entry is one of the HardeningChecklist's checks, whose
 * description is a format string filled with the arguments. Every line goes to the log file in
 * the application data folder while that folder exists, and to the status list when the logger was given one.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace App
{
    public class ActivityLogger
    {
        private static readonly object fileLock = new object();

        private readonly ListBox statusList;

        private readonly HardeningChecklist entries = new HardeningChecklist();

        public ActivityLogger() : this(null)
        {
        }

        public ActivityLogger(ListBox statusList)
        {
            this.statusList = statusList;
            entries.PopulateChecks();
        }

        public HardeningChecklist GetEntries()
        {
            return entries;
        }

        public void Log(HardeningCheck entry, params object[] args)
        {
            string line = string.Format(CultureInfo.CurrentCulture, "{0:yyyy-MM-dd HH:mm:ss} {1}: {2}", DateTime.Now, entry.Severity(), string.Format(CultureInfo.CurrentCulture, entry.Description(), args));
            try
            {
                lock (fileLock)
                {
                    File.AppendAllText(AppConstants.AppDataDirectory + "activity.log", line + Environment.NewLine);
                }
            }
            catch (IOException)
            {
                // No log file while the application data folder is missing, as after a clean.
            }
            catch (UnauthorizedAccessException)
            {
            }
            if (statusList != null && statusList.InvokeRequired)
            {
                statusList.BeginInvoke((Action)(() => statusList.SelectedIndex = statusList.Items.Add(line)));
            }
            else if (statusList != null)
            {
                statusList.SelectedIndex = statusList.Items.Add(line);
            }
        }
    }
}

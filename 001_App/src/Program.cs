/*
 * Applies process-wide Windows Forms settings that must run before the first window exists: visual
 * styles and TextRenderer-based text. Program.Main is the start: with arguments it runs the console
 * functions of ArgsParser; without, it checks the listed files and opens the main window.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using SecureRENVOFENSystemTool.src;

namespace App
{
    internal static class Startup
    {
        public static void ConfigureApplication()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(defaultValue: false);
        }
    }

    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                new ArgsParser(args);
                return;
            }
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Startup.ConfigureApplication();
            if (IntegrityChecker.AnyFileTampered())
            {
                MessageBox.Show(Strings.Text030(), Strings.Text003(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Application.Run(new MainForm());
        }
    }
}

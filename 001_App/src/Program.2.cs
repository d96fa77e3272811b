/*
 * Applies process-wide Windows Forms settings that must run before the first window exists: visual
 * styles, TextRenderer-based text, and system-aware DPI scaling.
 */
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
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
        }
    }
}

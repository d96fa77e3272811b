using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The owner-drawn list of cards; double buffered so the owner drawing does not flicker.
    /// </summary>
    public class DeviceListView : ListView
    {
        public DeviceListView()
        {
            DoubleBuffered = true;
        }
    }
}

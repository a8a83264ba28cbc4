/*
 * Styles menu strips with white text on the Grey9 background.
 */
using System.Windows.Forms;

namespace Zalvetix.Forms
{
    public class MenuStrip : System.Windows.Forms.MenuStrip
    {
        public MenuStrip()
        {
            ForeColor = Colors.White;
            BackColor = Colors.Grey9;
        }
    }
}

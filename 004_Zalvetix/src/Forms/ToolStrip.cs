/*
 * Gives tool strips the Grey1 background from Colors at construction.
 */
using System.Windows.Forms;

namespace Zalvetix.Forms
{
    public class ToolStrip : System.Windows.Forms.ToolStrip
    {
        public ToolStrip()
        {
            BackColor = Colors.Grey1;
        }
    }
}

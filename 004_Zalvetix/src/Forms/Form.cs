/*
 * Gives each form built from this class the Body font and Grey2 background.
 */
using System.Windows.Forms;

namespace Zalvetix.Forms
{
    public class Form : System.Windows.Forms.Form
    {
        public Form()
        {
            Font = Fonts.Body;
            BackColor = Colors.Grey2;
        }
    }
}

/*
 * Provides a blank form whose constructor only applies its designer layout.
 */
using System.Windows.Forms;

namespace PastelDC
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }
    }
}

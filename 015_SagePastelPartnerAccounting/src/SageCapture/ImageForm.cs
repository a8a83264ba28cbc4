using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Sage.Pastel.Partner.Accounting
{
    /// <summary>A window of its own for a captured document's image.</summary>
    public class ImageForm : XtraForm
    {
        public PictureBox pictureBox1 = new PictureBox();

        public ImageForm()
        {
            ClientSize = new System.Drawing.Size(600, 800);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(pictureBox1);
        }
    }
}

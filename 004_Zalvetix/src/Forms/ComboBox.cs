using System.Drawing;
using System.Windows.Forms;

namespace Zalvetix.Forms
{
    public class ComboBox : System.Windows.Forms.ComboBox
    {
        #region Properties
        /// <summary>
        /// Hides the base DrawMode. Reads and writes touch only this property, so the base stays
        /// OwnerDrawFixed from the constructor and OnDrawItem always runs.
        /// </summary>
        public new DrawMode DrawMode 
        { 
            get; 
            set; 
        }

        public Color HighlightColor 
        { 
            get; 
            set; 
        }
        #endregion

        #region Constructor
        public ComboBox()
        {
            base.DrawMode = DrawMode.OwnerDrawFixed;
            HighlightColor = Colors.LightBlue;
        }
        #endregion

        #region Methods
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            // Index is -1 when there is no item to draw, such as an empty list or no selection, so
            // nothing is painted.
            if (e.Index < 0)
                return;

            //if the item state is selected them change the back color 
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(new SolidBrush(HighlightColor), e.Bounds);
            }
            else
            {
                e.Graphics.FillRectangle(new SolidBrush(BackColor), e.Bounds);
            }

            //get the item object
            var item = Items[e.Index];

            //get the display member property of the object so we can write its value into the combobox
            var prop = item.GetType().GetProperty(DisplayMember);

            //use the display member value or the ToString result of the object
            string displayValue = (prop == null) ? item.ToString() : System.Convert.ToString(prop.GetValue(item, null));

            //drawstring
            e.Graphics.DrawString(displayValue, e.Font, new SolidBrush(ForeColor), new Point(e.Bounds.X, e.Bounds.Y));
            e.DrawFocusRectangle();
        }
        #endregion
    }
}

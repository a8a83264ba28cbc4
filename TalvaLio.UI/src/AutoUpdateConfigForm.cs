/*
 * Edits an AutoUpdateConfig in a property grid and lists beside it the names of the products that
 * the engine's initialized app adapters report. The grid edits the assigned object in place, so
 * its changes stay in that object whichever button closes the form. Any edit sets IsDirty, and
 * assigning the property clears it. The product list is rebuilt from the engine each time the form
 * loads.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalvaLio.Engine;
using TalvaLio.Engine.Configuration;

namespace TalvaLio.UI
{
    /// <summary>
    /// Edits the common auto-update settings. The products that the engine's app adapters keep
    /// up to date are listed beside the settings. IsDirty tells whether a setting was changed.
    /// </summary>
    public class AutoUpdateConfigForm : Form
    {
        private readonly DataExchangeCoreEngine _engine;
        private readonly PropertyGrid _grid;
        private readonly ListBox _products;
        private AutoUpdateConfig _config;

        public AutoUpdateConfigForm(DataExchangeCoreEngine engine)
        {
            _engine = engine;
            Text = "Common settings";
            ClientSize = new Size(560, 360);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;

            // The grid is anchored on all four sides, so it grows with the form while the list and
            // buttons stay at the right edge.
            _grid = new PropertyGrid { Name = "grdSettings", Location = new Point(12, 12), Size = new Size(320, 300),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, ToolbarVisible = false };
            // Nothing but the AutoUpdateConfig setter resets this flag, so it stays true after an
            // edit even if the value is changed back.
            _grid.PropertyValueChanged += (s, e) => IsDirty = true;
            var lblProducts = new Label { Text = "Products kept up to date", AutoSize = true, Location = new Point(344, 12),
                Anchor = AnchorStyles.Top | AnchorStyles.Right };
            _products = new ListBox { Name = "lstProducts", Location = new Point(344, 32), Size = new Size(204, 280),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right };
            // These DialogResult values close the form with that result when it is shown with
            // ShowDialog; AcceptButton and CancelButton tie them to Enter and Escape.
            var btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(392, 324),
                Size = new Size(75, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            var btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(473, 324),
                Size = new Size(75, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Controls.AddRange(new Control[] { _grid, lblProducts, _products, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>The settings edited; setting it starts a fresh edit (IsDirty false).</summary>
        public AutoUpdateConfig AutoUpdateConfig
        {
            get { return _config; }
            set
            {
                _config = value;
                // A null value leaves the grid empty.
                _grid.SelectedObject = value;
                IsDirty = false;
            }
        }

        public bool IsDirty { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Cleared first so that showing the form again does not repeat names.
            _products.Items.Clear();
            if (_engine != null)
            {
                // Without an engine the list stays empty; product names of all adapters are added
                // in adapter order, duplicates included.
                foreach (var product in _engine.GetInitializedAppAdapters().SelectMany(a => a.AutoUpdateProducts))
                    _products.Items.Add(product.ProductName);
            }
        }
    }
}

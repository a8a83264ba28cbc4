using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SelmeVia.Kernal.NotifierFunc
{
    /// <summary>
    /// A window of rows in a grid (the public properties of objects, or a table's columns), with
    /// the buttons its caller adds and Close.
    /// </summary>
    [ComVisible(false)]
    public class GridWindow : Form
    {
        public readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            MultiSelect = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
        };

        public readonly FlowLayoutPanel Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };

        /// <summary>
        /// The columns kept out of sight, such as keys.
        /// </summary>
        public readonly System.Collections.Generic.List<string> Hidden = new System.Collections.Generic.List<string>();

        public GridWindow(string title, object rows)
        {
            Text = title;
            Size = new Size(800, 400);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(Grid);
            Controls.Add(Buttons);
            AddButton("Close", delegate { Close(); });
            Grid.DataBindingComplete += delegate
            {
                foreach (string name in Hidden) if (Grid.Columns.Contains(name)) Grid.Columns[name].Visible = false;
                Grid.AutoResizeColumns();
            };
            Grid.DataSource = rows;
        }

        public Button AddButton(string text, EventHandler click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            Buttons.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// The object of the selected row; null when none is selected.
        /// </summary>
        public object Selected
        {
            get { return Grid.CurrentRow == null ? null : Grid.CurrentRow.DataBoundItem; }
        }
    }
}

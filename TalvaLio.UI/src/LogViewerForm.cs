/*
 * Shows the engine's stored log in a read-only grid, newest entry at the top. RefreshEntries,
 * which runs on load and from the Refresh button, takes the latest entries from
 * SQLiteStorage.GetLogEntries at its default maximum of 1000, which arrive oldest first, reverses
 * them, and binds the list so that the grid makes a column for each property of LogEntry. With no
 * engine, or no storage service, the grid is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TalvaLio.Engine;

namespace TalvaLio.UI
{
    /// <summary>
    /// Shows the entries of the engine's stored log, newest first, one row per entry with a column
    /// per field of the entry.
    /// </summary>
    public class LogViewerForm : Form
    {
        private readonly DataExchangeCoreEngine _engine;
        private readonly DataGridView _grid;
        private readonly Button _btnRefresh;
        private readonly Button _btnClose;

        public LogViewerForm(DataExchangeCoreEngine engine)
        {
            _engine = engine;
            Text = "Log";
            Width = 900;
            Height = 500;
            StartPosition = FormStartPosition.CenterParent;

            _grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells,
                Name = "grdLog"
            };
            _btnRefresh = new Button { Text = "Refresh", Name = "btnRefresh", Width = 90 };
            _btnClose = new Button { Text = "Close", Name = "btnClose", Width = 90, DialogResult = DialogResult.Cancel };
            _btnRefresh.Click += (s, e) => RefreshEntries();
            // Right-to-left flow puts the first button added, Close, at the far right with Refresh
            // to its left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(_btnClose);
            buttons.Controls.Add(_btnRefresh);
            // The filled grid is added before the bottom panel so the panel takes its strip first
            // and the grid fills only what remains.
            Controls.Add(_grid);
            Controls.Add(buttons);
            CancelButton = _btnClose;
        }

        /// <summary>The entries shown, newest first.</summary>
        public IList<LogEntry> Entries { get; private set; } = new List<LogEntry>();

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            RefreshEntries();
        }

        /// <summary>Reads the stored log again and shows it.</summary>
        public void RefreshEntries()
        {
            Entries = ReadEntries().ToList();
            // Assigning a new list rebinds the grid, replacing the rows shown before.
            _grid.DataSource = Entries;
        }

        private IEnumerable<LogEntry> ReadEntries()
        {
            SQLiteStorage storage = _engine?.GetService<SQLiteStorage>();
            // Reverse turns the oldest-first order from storage into newest first.
            return storage == null ? Enumerable.Empty<LogEntry>() : storage.GetLogEntries().Reverse();
        }
    }
}

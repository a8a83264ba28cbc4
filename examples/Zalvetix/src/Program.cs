// Example of part 004: a Zalvetix window holding each of its controls, as a program built on it
// would lay them out. Its buttons and tabs draw through visual styles (under Mono, set
// MONO_VISUAL_STYLES=gtkplus).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zalvetix.Example
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Visual styles have to be turned on before any control is created, so this call comes
            // before CreateWindow, which runs as the argument of Application.Run.
            Application.EnableVisualStyles();
            Application.Run(CreateWindow());
        }

        static Forms.Form CreateWindow()
        {
            var window = new Forms.Form { Text = "Zalvetix controls", ClientSize = new Size(480, 300) };
            var menu = new Forms.MenuStrip();
            // Closing the window handed to Application.Run ends the message loop, so Exit quits
            // the program.
            menu.Items.Add(new ToolStripMenuItem("File", null, new ToolStripMenuItem("Exit", null, (s, e) => window.Close())));
            var tools = new Forms.ToolStrip();
            tools.Items.Add("New");
            var tabs = new Forms.TabControl { Dock = DockStyle.Fill };
            var page = new TabPage("Controls") { BackColor = Colors.White };
            tabs.TabPages.Add(page);
            tabs.TabPages.Add(new TabPage("Other") { BackColor = Colors.White });
            var combo = new Forms.ComboBox { Location = new Point(16, 56), Width = 200 };
            combo.Items.AddRange(new object[] { "First", "Second" });
            // Without a selected index the combo box would open with empty text instead of
            // "First".
            combo.SelectedIndex = 0;
            page.Controls.Add(new Forms.TextBox { Location = new Point(16, 16), Width = 200, Text = "Text box" });
            page.Controls.Add(combo);
            int x = 16;
            // Each value of the enum gets one button, in ascending value order, 120 wide and
            // stepped 130 to the right, so the first three sit at x = 16, 146 and 276.
            foreach (Forms.Button.ZalvetixButtonType type in Enum.GetValues(typeof(Forms.Button.ZalvetixButtonType)))
            {
                page.Controls.Add(new Forms.Button(type) { Text = type.ToString(), Location = new Point(x, 100), Width = 120, FlatStyle = FlatStyle.Flat });
                x += 130;
            }
            // Controls added later are docked first, so the tab control, added first with Dock
            // Fill, takes only the space the two strips leave.
            window.Controls.Add(tabs);
            window.Controls.Add(tools);
            window.Controls.Add(menu);
            window.MainMenuStrip = menu;
            return window;
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Sage.Pastel.Partner.Shared;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sage.Pastel.Partner.Accounting.Tests
{
    /// <summary>The company database stand-in (started once) holding the example's company data, and
    /// the windows' thread with a script of what the user does in them.</summary>
    public static class Host
    {

        public static PastelDatabaseConnection Seeded()
        {
            CompanyDatabaseStandIn.Start();
            var db = new PastelDatabaseConnection { DatabaseType = enmDatabaseType.dbtPervasive, ConnectionString = global::PartnerAccounting.Program.CompanyDatabase };
            db.ExecuteScript(Path.Combine(CompanyDatabaseStandIn.Root, "examples", "PartnerAccounting", "company.sql"));
            Assert.Equal(4, db.RecordCount("Select * From CustomerContracts"));
            return db;
        }

        /// <summary>Runs the body on a window thread while the steps run in turn: each waits for its
        /// window (a form of the type, or a message box) and acts on it. All steps must have run.</summary>
        public static void Run(Action body, params Step[] steps)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                var queue = new Queue<Step>(steps);
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    if (queue.Count == 0) return;
                    Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && queue.Peek().Matches(f));
                    if (form == null) return;
                    Step step = queue.Dequeue();
                    // Acted on from the message loop, not in the timer, which doesn't tick again
                    // while its handler waits in a window that the step opens.
                    form.BeginInvoke((Action)(() =>
                    {
                        try { step.Act(form); }
                        catch (Exception ex) { error = error ?? ex; queue.Clear(); foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close(); }
                    }));
                };
                timer.Start();
                try { body(); } catch (Exception ex) { error = error ?? ex; }
                timer.Dispose();
                if (queue.Count > 0 && error == null) error = new Exception(queue.Count + " step(s) not reached");
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the window did not close");
            if (error != null) throw new Exception(error.Message, error);
        }

        public class Step
        {
            public Func<Form, bool> Matches;
            public Action<Form> Act;
        }

        public static Step When<T>(Action<T> act) where T : Form
        {
            return new Step { Matches = f => f is T, Act = f => act((T)f) };
        }

        /// <summary>A step for a window whose class the test can't name (an internal one).</summary>
        public static Step When(string formClass, Action<Form> act)
        {
            return new Step { Matches = f => f.GetType().Name == formClass, Act = act };
        }

        /// <summary>Gives the editor a value as the user does: it has the focus while it changes,
        /// and leaving it writes the value to what it is bound to.</summary>
        public static void Enter(Control editor, Action change)
        {
            editor.Focus();
            change();
            editor.Parent.SelectNextControl(editor, true, true, false, true);
        }

        /// <summary>Answers a message box whose text holds the given words.</summary>
        public static Step Answer(string text, DialogResult answer)
        {
            return new Step
            {
                Matches = f => f.GetType().Name == "MessageBoxForm",
                Act = f =>
                {
                    string shown = string.Join(" ", Texts(f));
                    Assert.True(shown.Contains(text), "message box says: " + shown);
                    f.DialogResult = answer;
                }
            };
        }

        private static IEnumerable<string> Texts(Control c)
        {
            yield return c.Text;
            foreach (Control child in c.Controls) foreach (string t in Texts(child)) yield return t;
            var field = c.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (field != null) yield return (string)field.GetValue(c);
        }

        public static TField Field<TField>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
                if (f != null) return (TField)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>A left click on the grid's cell, as the user gives it.</summary>
        public static void ClickCell(DataGridView g, int column, int row)
        {
            System.Drawing.Rectangle cell = g.GetCellDisplayRectangle(column, row, false);
            var click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            foreach (string m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" }) Call(g, m, click);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).Invoke(owner, args);
        }
    }
}

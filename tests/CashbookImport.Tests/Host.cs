using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CashbookImport;
using CashbookImport.Enumerations;
using Xunit;

// ImportUtil keeps its workspace in a static field, so one test runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CashbookImport.Tests
{
    /// <summary>
    /// The host's part, as the accounting program does it: ImportUtil on a new settings folder, the
    /// lookups, the batch particulars and the answers to its data requests; and the statements it
    /// imports, written into the folder.
    /// </summary>
    public sealed class Host : IDisposable
    {
        public const string Mt940 =
            ":20:STARTUMS\r\n:25:NL91ABNA0417164300\r\n:28C:00001/001\r\n:60F:C230503EUR1000,00\r\n" +
            ":61:2305040504C1234,56NTRFNONREF\r\n:86:Salary May\r\n" +
            ":61:230504D100,00NMSCNONREF\r\n:86:Card payment SHOP 12\r\n:62F:C230504EUR2134,56\r\n-\r\n" +
            ":20:STARTUMS\r\n:25:NL91ABNA0417164300\r\n:28C:00002/001\r\n:60F:C230504EUR2134,56\r\n" +
            ":61:230505D19,99NCHG\r\n:86:Bank charges\r\n:62F:C230505EUR2114,57\r\n-\r\n";

        public const string Csv =
            "Date,Description,Amount,Reference\r\n2023/05/10,Rent May,-8500.00,R1\r\n2023/05/11,Deposit client ABC,1200.50,D7\r\n2023/05/11,Card payment SHOP 40,-40.00,\r\n";

        public readonly string Folder = Path.Combine(Path.GetTempPath(), "CashbookImport.Tests." + Guid.NewGuid().ToString("N"));
        public ImportUtil Util;
        public readonly List<string> Requests = new List<string>();

        /// <summary>The windows draw their tabs through visual styles, which Mono gives with GTK's theme.</summary>
        static Host()
        {
            Environment.SetEnvironmentVariable("MONO_VISUAL_STYLES", "gtkplus");
        }

        public Host()
        {
            Directory.CreateDirectory(Folder);
        }

        public string Write(string name, string content)
        {
            string file = Path.Combine(Folder, name);
            File.WriteAllText(file, content);
            return file;
        }

        /// <summary>Creates ImportUtil and gives it what the host gives it before ShowPreview.</summary>
        public ImportUtil Start(bool useTax = true)
        {
            Util = new ImportUtil();
            string settings = Path.Combine(Folder, "Settings");
            Directory.CreateDirectory(settings);
            Util.SettingsPath = settings;
            Util.ClearLookups();
            Util.AddCashbook(1, "8400", "Current Account");
            Util.AddLedgerAbbreviation("BC", "Bank charges");
            Util.AddTaxRate("0", "No tax");
            Util.AddTaxRate("1", "15% VAT");
            Util.AddProject("P1", "Project One");
            for (int month = 1; month <= 12; month++)
                Util.AddPeriodBalance(month, month.ToString("D2"), new DateTime(2023, month, 1), new DateTime(2023, month, 1).AddMonths(1).AddDays(-1), 1000, month < 4);
            Util.AddHistoricTransaction(new DateTime(2023, 4, 28), "HIST1", "Earlier deposit", 500);
            Util.DataRequest += (s, e) =>
            {
                Requests.Add(e.Table);
                switch (e.Table)
                {
                    case "ACCMASD": Rows(e, new[] { "CUS001", "Client ABC" }); break;
                    case "ACCMASC": Rows(e, new[] { "SUP001", "Shop Supplies" }); break;
                    case "ACCMAS":
                        Rows(e, new[] { "3000", "Salaries", "1", "0", "0" }, new[] { "4200", "Bank charges", "0", "2", "0" },
                            new[] { "5000", "Rent", "1", "0", "0" }, new[] { "6000", "Sales", "1", "0", "0" }, new[] { "9000", "Assets", "0", "0", "2" });
                        break;
                }
            };
            Util.CountryCode = "INTL";
            Util.SetBatchParticulars2(1, "8400 ", "Current Account ", useTax);
            return Util;
        }

        private static void Rows(CashbookImport.Helpers.DataRequestEventArgs e, params string[][] rows)
        {
            foreach (string[] row in rows)
            {
                e.Data.NewRecord();
                for (int i = 0; i < row.Length; i++) e.Data.SetValue(i, row[i]);
            }
        }

        public void Dispose()
        {
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }

        /// <summary>Runs body on a UI thread of its own and waits for it.</summary>
        public static void OnUiThread(Action body)
        {
            Exception error = null;
            var thread = new Thread(() => { try { body(); } catch (Exception e) { error = e; } }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(3)), "a window did not close");
            if (error != null) throw new Exception(error.Message, error);
        }
    }

    /// <summary>
    /// A user who answers the windows in turn: each step waits for a visible window of its kind and
    /// acts on it. Message boxes are answered by their text.
    /// </summary>
    public sealed class User : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> steps = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        private Exception error;
        public readonly List<string> Messages = new List<string>();

        public User()
        {
            timer.Tick += (s, e) =>
            {
                // After a failed step, every window is closed, so that ShowPreview returns.
                if (error != null)
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList()) open.DialogResult = DialogResult.Cancel;
                if (steps.Count == 0 || error != null) return;
                var step = steps.Peek();
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && step.Key(f));
                if (form == null) return;
                steps.Dequeue();
                // Acts after the tick, so a window that the action opens has the timer still ticking.
                form.BeginInvoke(new Action(() =>
                {
                    try { step.Value(form); }
                    catch (Exception ex) { error = error ?? ex; }
                }));
            };
            timer.Start();
        }

        public User On<T>(Action<T> act) where T : Form
        {
            steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T, f => act((T)f)));
            return this;
        }

        /// <summary>Answers the next message box (the system's or CustomMessageBox) whose text has the words.</summary>
        public User Answer(string words, DialogResult answer)
        {
            steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(
                f => (f.GetType().Name == "MessageBoxForm" || f is CustomMessageBox) && Text(f).Contains(words),
                f => { Messages.Add(Text(f)); f.DialogResult = answer; }));
            return this;
        }

        /// <summary>A window's caption and texts; a system message box draws its text, kept in a field.</summary>
        private static string Text(Control c)
        {
            var message = c.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            return c.Text + " " + message?.GetValue(c) + " " + string.Join(" ", c.Controls.Cast<Control>().Select(Text));
        }

        public void AssertDone()
        {
            if (error != null) throw new Exception(error.Message, error);
            Assert.True(steps.Count == 0, steps.Count + " step(s) not reached");
        }

        public void Dispose() { timer.Dispose(); }

        public static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
                if (f != null) return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }
    }
}

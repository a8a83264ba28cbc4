/*
 * Drives the modal Windows Forms windows a test opens by polling. A timer checks every 50 ms
 * whether the last visible form in Application.OpenForms matches the step at the head of a queue;
 * if so, it dequeues the step and posts the step's action to that form. An exception in an action,
 * or 30 seconds with no match, keeps the first error, drops the remaining steps and cancels every
 * open form so the modal loops unwind. Verify then rethrows that error or reports the steps that
 * never ran.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace TalvaLio.TestAdapter.Configuration.Tests
{
    /// <summary>
    /// Plays the user at the modal windows a test opens: each step waits until a window it
    /// matches is the newest one open, then acts on it (posted, so a window the action opens runs
    /// its own loop while the script goes on). A step that never comes within the time limit
    /// closes the windows and fails the test.
    /// </summary>
    internal sealed class DialogScript : IDisposable
    {
        /// <summary>
        /// Only the head step is tested, so steps must be queued in the order their windows open.
        /// </summary>
        private readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> _steps = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        /// <summary>
        /// Forms already acted on, so a form still open before its posted action runs cannot match
        /// a later step of the same kind.
        /// </summary>
        private readonly HashSet<Form> _handled = new HashSet<Form>();
        /// <summary>
        /// A Windows Forms timer ticks through the message loop of the thread that created it, so
        /// Tick runs on the UI thread inside whichever modal loop is pumping.
        /// </summary>
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };
        /// <summary>
        /// Restarted on each match, so the 30-second limit applies to each step, not to the whole
        /// script.
        /// </summary>
        private readonly Stopwatch _sinceStep = Stopwatch.StartNew();
        private Exception _error;

        public DialogScript()
        {
            _timer.Tick += Tick;
            _timer.Start();
        }

        public DialogScript On<T>(Action<T> act) where T : Form
        {
            // Also matches subclasses of T.
            _steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T, f => act((T)f)));
            return this;
        }

        /// <summary>Answers the message box with the caption (and text, when given).</summary>
        public DialogScript OnMessageBox(string caption, DialogResult answer, Action<string> text = null)
        {
            // Setting DialogResult on the modal box closes it with that answer, after the callback
            // has seen the text.
            _steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(
                f => f.GetType().Name == "MessageBoxForm" && f.Text == caption,
                f => { text?.Invoke(MessageText(f)); f.DialogResult = answer; }));
            return this;
        }

        /// <summary>Picks the files in the open-file dialog.</summary>
        public DialogScript OnOpenFileDialog(params string[] files)
        {
            _steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(
                f => f.GetType().Name == "DialogForm",
                f =>
                {
                    // The first drop-down combo box found depth-first is used as the file name
                    // box; a.txt and b.txt become "a.txt" "b.txt".
                    ComboBox name = Controls(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    name.Text = string.Join(" ", files.Select(p => "\"" + p + "\""));
                    // Mnemonic ampersands are stripped, so "&Open" matches.
                    Controls(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
                }));
            return this;
        }

        /// <summary>
        /// Call after the window loops end; the recorded error is rethrown with its original stack.
        /// </summary>
        public void Verify()
        {
            if (_error != null)
                ExceptionDispatchInfo.Capture(_error).Throw();
            if (_steps.Count > 0)
                throw new InvalidOperationException(_steps.Count + " window(s) the test waited for did not open.");
        }

        private void Tick(object sender, EventArgs e)
        {
            if (_steps.Count == 0)
                return;
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            if (top != null && !_handled.Contains(top) && _steps.Peek().Key(top))
            {
                Action<Form> act = _steps.Dequeue().Value;
                _handled.Add(top);
                _sinceStep.Restart();
                // Posting lets Tick return at once, so a window the action opens can run its loop
                // while ticks continue.
                top.BeginInvoke((Action)(() =>
                {
                    try { act(top); }
                    catch (Exception ex) { Fail(ex); }
                }));
            }
            else if (_sinceStep.Elapsed > TimeSpan.FromSeconds(30))
            {
                // Reached only while a step is pending and no window has matched it for 30
                // seconds.
                Fail(new TimeoutException("No window for the next step of the script."));
            }
        }

        private void Fail(Exception ex)
        {
            _error = _error ?? ex;
            _steps.Clear();
            // The list is copied first because closing forms changes OpenForms; the newest forms
            // are cancelled first.
            foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
                form.DialogResult = DialogResult.Cancel;
        }

        public void Dispose()
        {
            _timer.Dispose();
        }

        internal static IEnumerable<Control> Controls(Control parent)
        {
            // Depth-first, each parent before its own children.
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Controls(child))
                    yield return grandChild;
            }
        }

        /// <summary>The text of Mono's message box window.</summary>
        internal static string MessageText(Form messageBox)
        {
            FieldInfo field = messageBox.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            // Null when the form has no such field.
            return field?.GetValue(messageBox) as string;
        }

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>Runs the body on a thread of its own, as a program's UI thread.</summary>
        internal static void OnUiThread(Action body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception ex) { error = ex; }
            });
            // Windows Forms dialogs need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // 120000 ms is two minutes; on timeout the thread is left running.
            if (!thread.Join(120000))
                throw new TimeoutException("The test did not end.");
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }
    }
}

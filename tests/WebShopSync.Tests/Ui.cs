using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace WebShopSync.Tests
{
    /// <summary>Drives the program's windows from a test: their handlers, controls and modal dialogs.</summary>
    static class Ui
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, Members).GetValue(form);
        }

        /// <summary>Calls one of the form's own event handlers, as its control would.</summary>
        public static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, Members).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Runs the action on this thread; each dialog or main window it opens is noted ("FormMain",
        /// a message box's text, or another dialog's name) and closed, each dialog with the next of
        /// the answers (Cancel once they run out), so modal dialogs don't block the test.
        /// </summary>
        public static List<string> Watch(Action action, params DialogResult[] answers)
        {
            var seen = new List<string>();
            var next = new Queue<DialogResult>(answers);
            var before = Application.OpenForms.Cast<Form>().ToList();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var opened = Application.OpenForms.Cast<Form>().Where(f => f.Visible && (f.Modal || f is FormMain) && !before.Contains(f)).ToList();
                // A dialog shown while its window loads is closed first, then the window.
                foreach (Form form in opened.Any(f => f.Modal) ? opened.Where(f => f.Modal).ToList() : opened)
                {
                    seen.Add(form.Name == "FMessageBox" ? Texts(form) : form.Name);
                    if (form.Modal) form.DialogResult = next.Count > 0 ? next.Dequeue() : DialogResult.Cancel;
                    else form.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally
            {
                // Takes in the quit message that Program.Main's Application.Exit leaves behind, which
                // would end the next message loop at once.
                Application.DoEvents();
                timer.Dispose();
            }
            return seen;
        }

        /// <summary>Lets the message loop run until an async handler's work is done.</summary>
        public static void Until(Func<bool> done)
        {
            var deadline = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                if (DateTime.Now > deadline) throw new TimeoutException(string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.Name + "/" + f.Visible + "/" + f.Modal + "/" + f.Enabled)));
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>Clicks a screen's async handler and waits until its progress window is gone.</summary>
        public static List<string> Run(Form screen, string handler, params DialogResult[] answers)
        {
            return Watch(() =>
            {
                Click(screen, handler);
                Until(() => screen.Enabled && !Application.OpenForms.OfType<ProgressForm>().Any());
            }, answers);
        }

        static string Texts(Control control)
        {
            return string.Concat(control.Controls.Cast<Control>().Select(c => c is Label ? c.Text : Texts(c)));
        }
    }
}

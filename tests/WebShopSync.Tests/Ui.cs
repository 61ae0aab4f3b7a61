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
        /// Runs the action on this thread; each window it opens is noted ("FormMain", or a message
        /// box's text) and closed, so modal dialogs don't block the test.
        /// </summary>
        public static List<string> Watch(Action action)
        {
            var seen = new List<string>();
            var before = Application.OpenForms.Cast<Form>().ToList();
            EventHandler idle = (s, e) =>
            {
                var opened = Application.OpenForms.Cast<Form>().Where(f => f.Visible && !before.Contains(f)).ToList();
                // A dialog shown while its window loads is closed first, then the window.
                foreach (Form form in opened.Any(f => f.Modal) ? opened.Where(f => f.Modal).ToList() : opened)
                {
                    seen.Add(form.Name == "FMessageBox" ? Texts(form) : form.Name);
                    form.Close();
                }
            };
            var culture = Thread.CurrentThread.CurrentCulture;
            Application.Idle += idle;
            try { action(); }
            finally
            {
                // Takes in the quit message that Program.Main's Application.Exit leaves behind, which
                // would end the next message loop at once.
                Application.DoEvents();
                Application.Idle -= idle;
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = culture;
            }
            return seen;
        }

        static string Texts(Control control)
        {
            return string.Concat(control.Controls.Cast<Control>().Select(c => c is Label ? c.Text : Texts(c)));
        }
    }
}

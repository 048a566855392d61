using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SpoonAlarm.Tests
{
    /// <summary>
    /// Each test starts with no settings file beside the program.
    /// </summary>
    public abstract class FreshSettings
    {
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_LBUTTONUP = 0x0202;

        public static readonly string ProgramFolder = Path.GetDirectoryName(new Uri(typeof(Alert).Assembly.CodeBase).LocalPath);

        protected FreshSettings()
        {
            File.Delete(Path.Combine(ProgramFolder, AlertsManager.XML_FILE));
        }

        /// <summary>
        /// The settings as the program reads them at its next start.
        /// </summary>
        public static AlertsManager Saved()
        {
            AlertsManager manager = new AlertsManager("SpoonAlarm.exe");
            manager.LoadFromXML(true);
            return manager;
        }

        public static string NewFile(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllText(path, "");
            return path;
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        public static object Field(object obj, string name)
        {
            return obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        /// <summary>
        /// Calls a protected On... method, as the window system does for that event.
        /// </summary>
        public static void Raise(Control control, string method)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null)
                .Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Sends a window message to a handle through the Windows Forms driver.
        /// </summary>
        public static void Send(IntPtr hwnd, int msg, int wParam, int lParam)
        {
            Type msgType = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
            typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI")
                .GetMethod("SendMessage", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), msgType, typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new object[] { hwnd, Enum.ToObject(msgType, msg), (IntPtr)wParam, (IntPtr)lParam });
        }

        public static void Tap(Control control, int x)
        {
            Send(control.Handle, WM_LBUTTONDOWN, 1, x | (5 << 16));
            Send(control.Handle, WM_LBUTTONUP, 0, x | (5 << 16));
        }

        /// <summary>
        /// Runs action; each modal form that shows meanwhile is handed to onForm, which closes it.
        /// A form is handed over once it has stayed up a moment, and again if it is still up later.
        /// </summary>
        public static void WhileModal(Action action, Action<Form> onForm)
        {
            Dictionary<Form, DateTime> due = new Dictionary<Form, DateTime>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    DateTime at;
                    if (!form.Visible || !form.Modal)
                        due.Remove(form);
                    else if (!due.TryGetValue(form, out at))
                        due[form] = DateTime.Now.AddMilliseconds(300);
                    else if (DateTime.Now >= at)
                    {
                        due[form] = DateTime.Now.AddSeconds(1);
                        onForm(form);
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
        }

        public static void ChooseFile(Form dialog, string path)
        {
            dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
            dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
        }

        public static string MessageText(Form box)
        {
            return (string)Field(box, "msgbox_text");
        }
    }
}

// Stand-in for the Microsoft.WindowsCE.Forms assembly of the .NET Compact Framework: only the
// members this program uses. MessageWindow is a hidden window whose messages all reach WndProc.
using System;

namespace Microsoft.WindowsCE.Forms
{
    public struct Message
    {
        public IntPtr HWnd { get; set; }
        public int Msg { get; set; }
        public IntPtr WParam { get; set; }
        public IntPtr LParam { get; set; }
        public IntPtr Result { get; set; }
    }

    public class MessageWindow : IDisposable
    {
        readonly HiddenWindow m_window;

        public MessageWindow()
        {
            m_window = new HiddenWindow(this);
            m_window.CreateHandle(new System.Windows.Forms.CreateParams());
        }

        public IntPtr Hwnd
        {
            get { return m_window.Handle; }
        }

        /// <summary>
        /// Default processing: the window's default procedure.
        /// </summary>
        protected virtual void WndProc(ref Message m)
        {
            System.Windows.Forms.Message msg = System.Windows.Forms.Message.Create(m.HWnd, m.Msg, m.WParam, m.LParam);
            m_window.DefWndProc(ref msg);
            m.Result = msg.Result;
        }

        public void Dispose()
        {
            m_window.DestroyHandle();
        }

        class HiddenWindow : System.Windows.Forms.NativeWindow
        {
            readonly MessageWindow m_owner;

            public HiddenWindow(MessageWindow owner)
            {
                m_owner = owner;
            }

            protected override void WndProc(ref System.Windows.Forms.Message msg)
            {
                Message m = new Message();
                m.HWnd = msg.HWnd;
                m.Msg = msg.Msg;
                m.WParam = msg.WParam;
                m.LParam = msg.LParam;
                m_owner.WndProc(ref m);
                msg.Result = m.Result;
            }
        }
    }
}

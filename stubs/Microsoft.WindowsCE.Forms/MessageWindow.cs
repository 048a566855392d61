// Stand-in for the Microsoft.WindowsCE.Forms assembly of the .NET Compact Framework: only the
// members this program uses. MessageWindow is a hidden window whose messages all reach WndProc.
// The window is a hidden Control, since Mono's driver destroys only a control's window.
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
            m_window.Create();
        }

        public IntPtr Hwnd
        {
            get { return m_window.Handle; }
        }

        /// <summary>
        /// Default processing: the hidden window's own.
        /// </summary>
        protected virtual void WndProc(ref Message m)
        {
            System.Windows.Forms.Message msg = System.Windows.Forms.Message.Create(m.HWnd, m.Msg, m.WParam, m.LParam);
            m_window.DefaultWndProc(ref msg);
            m.Result = msg.Result;
        }

        public void Dispose()
        {
            m_window.Dispose();
        }

        class HiddenWindow : System.Windows.Forms.Control
        {
            readonly MessageWindow m_owner;

            public HiddenWindow(MessageWindow owner)
            {
                m_owner = owner;
                Visible = false;
            }

            public void Create()
            {
                CreateHandle();
            }

            public void DefaultWndProc(ref System.Windows.Forms.Message msg)
            {
                base.WndProc(ref msg);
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

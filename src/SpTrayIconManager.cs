/*
 * Puts the program's icon in the notification area through native shell calls and reports
 * left-button taps on it. AddTrayIcon creates a message window to receive the shell's callback,
 * takes the first icon from the program's own file, and copies the icon description into natively
 * allocated memory. That memory and the icon handle stay owned by this object until
 * RemoveTrayIcon, which uses the same block to delete the tray entry before freeing everything.
 * RemoveTrayIcon uses the message window without a null check, so it must follow a call to
 * AddTrayIcon.
 */
using System;
using System.Runtime.InteropServices;

namespace SpoonAlarm
{
    /// <summary>
    /// Shows the program's icon in the tray; a tap on it raises AfterTrayIconClicked.
    /// </summary>
    class SpTrayIconManager
    {
        public delegate void AfterTrayIconClickMsgEventHandler();
        public event AfterTrayIconClickMsgEventHandler AfterTrayIconClicked;

        private const uint NIM_ADD = 0x00000000;
        private const uint NIM_DELETE = 0x00000002;
        private const uint NIF_MESSAGE = 0x00000001;
        private const uint NIF_ICON = 0x00000002;
        /// <summary>
        /// The shell passes the mouse message in LParam, and this value is compared with it.
        /// </summary>
        private const int WM_LBUTTONDOWN = 0x0201;
        /// <summary>
        /// WM_USER + 1: the message the shell sends to the window for the icon.
        /// </summary>
        private const int WM_TRAYICON = 0x0401;
        /// <summary>
        /// The icon is identified by this id together with the window handle, so adding and
        /// deleting must use the same pair.
        /// </summary>
        private const uint TRAY_ICON_ID = 1;

        /// <summary>
        /// Sequential layout keeps the fields in the order the shell reads them; cbSize tells it
        /// how large the block is.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct NOTIFYICONDATA
        {
            public int cbSize;
            public IntPtr hWnd;
            public uint uID;
            public uint uFlags;
            public uint uCallbackMessage;
            public IntPtr hIcon;
        }

        private SpTrayIconClickMsg m_objMsgWindow;
        private IntPtr m_hIcon = IntPtr.Zero;
        /// <summary>
        /// Holds the block used to add the icon, so that NIM_DELETE in RemoveTrayIcon names the
        /// same window and id.
        /// </summary>
        private IntPtr m_pNotifyIconData = IntPtr.Zero;

        public void AddTrayIcon()
        {
            m_objMsgWindow = new SpTrayIconClickMsg();
            m_objMsgWindow.AfterTrayIconClickMsgEvent += new SpTrayIconClickMsg.AfterTrayIconClickMsgEventHandler(OnTrayIconMsg);

            // Extracts one large icon, index 0, from the program file found through the alarm
            // path.
            SpWnd32.ExtractIconEx(new Uri(Alert.GetAlarmPath()).LocalPath, 0, 0, ref m_hIcon, 1);

            NOTIFYICONDATA nid = new NOTIFYICONDATA();
            nid.cbSize = Marshal.SizeOf(typeof(NOTIFYICONDATA));
            nid.hWnd = m_objMsgWindow.Hwnd;
            nid.uID = TRAY_ICON_ID;
            nid.uFlags = NIF_MESSAGE | NIF_ICON;
            nid.uCallbackMessage = WM_TRAYICON;
            nid.hIcon = m_hIcon;

            // The struct is marshalled into memory the shell can read; this memory must be freed
            // with LocalFreeMem.
            m_pNotifyIconData = SpWnd32.LocalAllocMem(nid.cbSize);
            Marshal.StructureToPtr(nid, m_pNotifyIconData, false);
            SpWnd32.Shell_NotifyIcon(NIM_ADD, m_pNotifyIconData);
        }

        public void RemoveTrayIcon()
        {
            SpWnd32.Shell_NotifyIcon(NIM_DELETE, m_pNotifyIconData);
            SpWnd32.LocalFreeMem(m_pNotifyIconData);
            m_pNotifyIconData = IntPtr.Zero;
            SpWnd32.DestroyIcon(m_hIcon);
            m_hIcon = IntPtr.Zero;
            m_objMsgWindow.Dispose();
        }

        void OnTrayIconMsg(ref Microsoft.WindowsCE.Forms.Message msg)
        {
            // Only left-button-down messages for this icon raise the event, and only when a
            // handler is attached.
            if (msg.Msg == WM_TRAYICON && (int)msg.LParam == WM_LBUTTONDOWN && AfterTrayIconClicked != null)
            {
                AfterTrayIconClicked();
            }
        }
    }
}

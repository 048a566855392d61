/*
 * Schedules Windows CE user notifications at a local wall-clock time, either as a dialog or as an
 * application launch with parameters, and cancels them by handle. Each scheduling method builds
 * the native action struct with CreateNotificationStruct, passes it to CeSetUserNotification
 * together with one of the shared static handles, and returns the resulting handle. Alert keeps
 * the returned handles for ClearNotification. AppWakeupTest creates a named event, schedules a
 * dialog and a launch, then polls the event for up to 60 minutes.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Diagnostics;

namespace SpoonAlarm
{
	public class UserNotifications
	{
		/// <summary>
		/// The name AppWakeupTest gives its event. It is held in a StringBuilder because
		/// CreateEvent is declared to take one.
		/// </summary>
		private static StringBuilder m_sbNotificationEventName = new StringBuilder("{1DAB9640-AA86-4b23-A03E-72CBA74FECD9}");

		[DllImport("coredll.dll")]
		public static extern IntPtr CreateEvent(IntPtr lpEventAttributes, int bManualReset, int bInitialState, StringBuilder lpName);
		[DllImport("coredll.dll", SetLastError = true)]
		public static extern int EventModify(IntPtr hHandle, int dwFunc);

		public enum EventModification
		{
			EventPulse = 1,
			EventReset = 2,
			EventSet   = 3
		}
		[DllImport("coredll.dll", SetLastError = true)]
		public static extern int EventModify(IntPtr hEvent, EventModification modification);

		public const Int32 WAIT_OBJECT_0 = 0;
		public const Int32 EVENT_SET = 3;
		public const Int32 WAIT_FAILED = -1;

		[DllImport("coredll.dll", SetLastError = true)]
		public static extern int WaitForMultipleObjects(int nCount, IntPtr lpHandles, int fWaitAll, int dwMilliseconds);
		[DllImport("coredll.dll", SetLastError = true)]
		public static extern int WaitForMultipleObjects(uint nCount, IntPtr[] hHandles, int fWaitAll, uint dwMilliseconds);

		#region TIMER
		const int MAX_PATH = 260;
		/// <summary>
		/// Written into the wsa field of the action struct.
		/// </summary>
		private enum WakeupAction
		{
			WUA_EXECUTE_APP = 0,	//run an application or fire an event when the time arrives.
			WUA_INVOKE_DIALOG = 1,	//show a dialog when the time arrives.
			WUA_CANCEL = 0x80000,	//cancel an existing notification.
		};
		/// <summary>
		/// Second-level precision only. CreateNotificationStruct fills it straight from the
		/// DateTime fields, so no time-zone conversion happens.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct UNOTIFICATION_TIME
		{
			public UInt32 dwYear;
			public UInt32 dwMonth;
			public UInt32 dwDay;
			public UInt32 dwHour;
			public UInt32 dwMinute;
			public UInt32 dwSecond;
		}
		/// <summary>
		/// Field order must match the native action struct, because dwSize is computed from this
		/// managed layout.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct UNOTIFICATION_ACTION
		{
			public UInt32           dwSize;
			public WakeupAction     wsa;
			public IntPtr           hwndDlgProc;
			public string           pwszAppName;
			public string           pwszDialogText;
			public string           pwszSound;
			public UInt32           dwWhenToTrigger;
			public UNOTIFICATION_TIME nstTime;
		}
		/// <summary>
		/// The first argument is an existing notification to replace or cancel, or zero for a new
		/// one; the result is the notification's handle, or zero on failure.
		/// </summary>
		[DllImport("aygshell.dll", SetLastError=true)]
		private static extern IntPtr CeSetUserNotification(
			IntPtr hNotification,
			ref  UNOTIFICATION_ACTION pna);
		[DllImport("coredll.dll")]
		public static extern UInt32
			WaitForSingleObject(IntPtr hHandle, UInt32 dwMilliseconds);

		const int TIMER_LOOP_MS = 1000;
		/// See http://msdn.microsoft.com/library/default.asp?url=/library/en-us/wcemgmt5/html/wce50lrfceseusernotificationex.asp
		///
		/// <summary>
		/// Notifies the OS that the application will receive the notification.
		/// </summary>
		public static IntPtr NotifyApp(string pwszAppNameIn, string pwszDialogTextIn, DateTime wus) 
		{
			// Passes m_hNextEventAction, which stays zero until AppWakeupTest sets it, so earlier
			// calls each create a new notification.
			UNOTIFICATION_ACTION   pna = CreateNotificationStruct(WakeupAction.WUA_EXECUTE_APP, pwszAppNameIn, pwszDialogTextIn, wus);
			return CeSetUserNotification(m_hNextEventAction, ref pna);
		}

		/// Notifies the OS that the a dialog will be shown.
		public static IntPtr NotifyDialog(string pwszAppNameIn, string pwszDialogTextIn, DateTime wus)
		{
			UNOTIFICATION_ACTION   pna = CreateNotificationStruct(WakeupAction.WUA_INVOKE_DIALOG, pwszAppNameIn, pwszDialogTextIn, wus);

			// Passes m_hNextEventNotification; once AppWakeupTest has set it, later calls target
			// that existing notification.
			return CeSetUserNotification(m_hNextEventNotification, ref pna);
		}
		private static uint ButtonAction = 3;
		public static IntPtr NotifyWindow(string strApplicationToRun, string strApplicationParameters, IntPtr hParentWindow, int hIDD, DateTime wus)
		{
			// Appends the trigger time in quotes using the current culture's ToString. Parameters
			// "-x" become -x DateTime="..." followed by the formatted time.
			UNOTIFICATION_ACTION	pna = CreateNotificationStruct(WakeupAction.WUA_EXECUTE_APP, strApplicationToRun, strApplicationParameters + " DateTime=\"" + wus.ToString() + "\"", wus);
			pna.hwndDlgProc = (IntPtr) hIDD;
			// Overrides the default trigger value of 0 that CreateNotificationStruct sets.
			pna.dwWhenToTrigger = ButtonAction;
			return CeSetUserNotification(m_hNextEventNotification, ref pna);
		}

		public static IntPtr RunApplication(string strApplicationToRun, string strApplicationParameters, DateTime wus) {
			UNOTIFICATION_ACTION	pna = CreateNotificationStruct(WakeupAction.WUA_EXECUTE_APP, strApplicationToRun, strApplicationParameters, wus);
			return CeSetUserNotification(m_hNextEventAction, ref pna);
		}

		private static UNOTIFICATION_ACTION
		CreateNotificationStruct(WakeupAction wa, string pwszAppNameIn, string pwszDialogTextIn, DateTime wus)
		{
			UNOTIFICATION_ACTION	pna = new UNOTIFICATION_ACTION();

			// dwSize is taken from the managed struct's marshalled size, so it tracks any change
			// to the field list.
			pna.dwSize = (UInt32) Marshal.SizeOf(typeof(UNOTIFICATION_ACTION));
			pna.wsa = wa; //Atau WAKEUP_EXECUTE_APP, WUA_INVOKE_DIALOG, WUA_CANCEL
			pna.hwndDlgProc = IntPtr.Zero;
			pna.pwszAppName = pwszAppNameIn; //Aplikasi yang akan di eksekusi
			pna.pwszDialogText = pwszDialogTextIn;
			pna.pwszSound = null; //SND_ALIAS | SND_ALIAS_SYSTEM_DEFAULT
			pna.dwWhenToTrigger = 0; //Default
			// Copies local date and time components to the second; milliseconds are dropped.
			pna.nstTime.dwYear = (UInt32)wus.Year;     
			pna.nstTime.dwMonth = (UInt32)wus.Month;
			pna.nstTime.dwDay = (UInt32)wus.Day;
			pna.nstTime.dwHour = (UInt32)wus.Hour;
			pna.nstTime.dwMinute = (UInt32)wus.Minute;
			pna.nstTime.dwSecond = (UInt32)wus.Second;
			return pna;
		}

		public static void ClearNotification(ref IntPtr hNotification)
		{
			// A zero handle is skipped. Otherwise a cancel action is sent for that handle, and the
			// caller's variable is zeroed through ref so a repeated call does nothing.
			if(hNotification != IntPtr.Zero)
			{
				UNOTIFICATION_ACTION	pna = CreateNotificationStruct(WakeupAction.WUA_CANCEL, null, null, DateTime.Now);
				CeSetUserNotification(hNotification, ref pna);
				hNotification = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Shared static state, assigned only in AppWakeupTest and read by the scheduling methods
		/// above.
		/// </summary>
		public static IntPtr m_hNotificationEvent;	// handle to notification event (for events other than App notification)
		public static IntPtr m_hActionEvent;			// handle to action event (for App notification)
		public static IntPtr m_hNextEventNotification;	// handle to next notification
		public static IntPtr m_hNextEventAction;		// handle to next action 

		[MTAThread]
		public static int AppWakeupTest(string strAppName, string strWakeupAppParameters, DateTime datNextWakeupTime)		
		{
			// create the notification event for Notification Handling
			m_hNotificationEvent = CreateEvent(IntPtr.Zero, 0, 0,
				m_sbNotificationEventName);

			// Each setup step returns -1 at its first failure, leaving any earlier notifications
			// scheduled.
			if(m_hNotificationEvent.ToInt32() == 0)
			{
				Debug.WriteLine("FAILED Event creation.");
				return -1;
			}

			// set Notification Handling wakeup notification
			m_hNextEventNotification = 
				UserNotifications.NotifyDialog("SpoonAlarm",
					"An Alarm will wakeup in 60 seconds",
					DateTime.Now.AddSeconds(60));

			if (m_hNextEventNotification.ToInt32() == 0)
			{
				System.Diagnostics.Debug.WriteLine("FAILED user notification");
				return -1;
			}

			m_hNextEventAction =
				UserNotifications.RunApplication(strAppName,
				strWakeupAppParameters,
				datNextWakeupTime);

			if (m_hNextEventAction.ToInt32() == 0)
			{
				System.Diagnostics.Debug.WriteLine("FAILED user notification");
				return -1;
			}

			long	lngEndTicks;
			UInt32	rc;

			// wait for 60 minutes or so....
			lngEndTicks = DateTime.Now.AddMinutes(60).Ticks;
			// Busy-polls with a zero timeout until 60 minutes have passed, without yielding
			// between checks.
			while(lngEndTicks > DateTime.Now.Ticks)
			{
				rc = WaitForSingleObject(m_hNotificationEvent, 0);	// poll
				if(rc == WAIT_OBJECT_0) {
					// This poll takes the auto-reset event, so a second poll would find it reset.
					return 0;
				}
			}

			// check if Notification expired (as expected)
			rc = WaitForSingleObject(m_hNotificationEvent, 0);	// poll
			// One last poll after the deadline: 0 if the event was signalled just then, otherwise
			// -1.
			if(rc == WAIT_OBJECT_0) {	// Wait OK
				System.Diagnostics.Debug.WriteLine("Wakeup Successful!");
				return 0;
			}

			System.Diagnostics.Debug.WriteLine("Wakeup Failed!");
			return -1;
		}
	}
	#endregion TIMER
}

/*
 * Holds one alarm's time, dialog text, file and two OS notification handles. It can write these as
 * child elements of an XML node and read them back. SetupNextAlarm schedules notifications through
 * UserNotifications and keeps the returned handles. ToXML saves the handles as Int64 text, and
 * FromXML restores them, so ClearNotification in a later run can still cancel what an earlier run
 * scheduled.
 */
using System;
using System.Reflection;
using System.Xml;

namespace SpoonAlarm {
	public class Alert {
		public const string TAG_DATETIME = "DateTime";
		public const string TAG_FILE = "File";
		public const string TAG_TEXT = "Text";
		public const string TAG_HANDLE1 = "Handle1";
		public const string TAG_HANDLE2 = "Handle2";
		protected IntPtr m_hNextWakeupNotification;
		protected IntPtr m_hNextWakeupSnoozer;
		protected IntPtr m_hNextWakeupApplication;
		protected IntPtr m_hNextWakeupActivation;
		/// <summary>
		/// A new Alert starts one hour before the moment it was constructed, so its default time is
		/// already in the past.
		/// </summary>
		protected DateTime m_datAlarmTime = DateTime.Now.AddHours(-1);
		protected string   m_dialogText   = "";
		protected string   m_strFile      = "";

		public Alert() {
			m_hNextWakeupNotification = IntPtr.Zero;
			m_hNextWakeupSnoozer      = IntPtr.Zero;
			m_hNextWakeupApplication  = IntPtr.Zero;
			m_hNextWakeupActivation   = IntPtr.Zero;
		}

		public DateTime AlarmTime {
			get { return m_datAlarmTime; }
			set { m_datAlarmTime = value; }
		}
		public string DialogText {
			get { return m_dialogText; }
			set { m_dialogText = value; }
		}
		public string File {
			get { return m_strFile; }
			set { m_strFile = value; }
		}

		/// <summary>
		/// Returns false only for a null node. A missing child element leaves the current value
		/// unchanged, and malformed date or number text makes XmlConvert throw out of this method.
		/// </summary>
		public bool FromXML(XmlNode nodAlert) {
			if(nodAlert == null)
				return false;
			XmlNode nodDateTime = nodAlert.SelectSingleNode(TAG_DATETIME);
			if(nodDateTime != null)
				AlarmTime = XmlConvert.ToDateTime(nodDateTime.InnerText, XmlDateTimeSerializationMode.Unspecified);
			XmlNode nodText = nodAlert.SelectSingleNode(TAG_TEXT);			
			if(nodText != null)
				DialogText = nodText.InnerText;
			XmlNode nodFile = nodAlert.SelectSingleNode(TAG_FILE);			
			if(nodFile != null)
				File = nodFile.InnerText;


			XmlNode nodHandle1 = nodAlert.SelectSingleNode(TAG_HANDLE1);			
			if(nodHandle1 != null)
			{
				// Handle1 restores the dialog notification and Handle2 the snoozer launch. A
				// stored 0 gives IntPtr.Zero, which ClearNotification skips.
				m_hNextWakeupNotification = new IntPtr(XmlConvert.ToInt64(nodHandle1.InnerText));
			}
			XmlNode nodHandle2 = nodAlert.SelectSingleNode(TAG_HANDLE2);			
			if(nodHandle2!= null)
			{
				m_hNextWakeupSnoozer = new IntPtr(XmlConvert.ToInt64(nodHandle2.InnerText));
			}
			return true;
		}
		/// <summary>
		/// RemoveAll drops every existing child and attribute of nodParent first. Any exception
		/// returns null, possibly leaving nodParent partly filled.
		/// </summary>
		public XmlNode ToXML(XmlDocument objXMLDoc, XmlNode nodParent) {
			try {
				nodParent.RemoveAll();
				XmlElement element;

				element = objXMLDoc.CreateElement(TAG_DATETIME);
				// No zone or fraction is written, so FromXML (Unspecified mode) reads back the
				// same wall-clock time to the whole second.
				element.InnerText = XmlConvert.ToString(m_datAlarmTime, "yyyy-MM-ddTHH:mm:ss");
				nodParent.AppendChild(element);
				element = objXMLDoc.CreateElement(TAG_TEXT);
				element.InnerText = m_dialogText;
				nodParent.AppendChild(element);
				element = objXMLDoc.CreateElement(TAG_FILE);
				element.InnerText = m_strFile;
				nodParent.AppendChild(element);


				element = objXMLDoc.CreateElement(TAG_HANDLE1);
				// Handles are stored as decimal Int64 text, the form FromXML parses back with
				// XmlConvert.ToInt64.
				element.InnerText = XmlConvert.ToString(m_hNextWakeupNotification.ToInt64());
				nodParent.AppendChild(element);

				element = objXMLDoc.CreateElement(TAG_HANDLE2);
				element.InnerText = XmlConvert.ToString(m_hNextWakeupSnoozer.ToInt64());
				nodParent.AppendChild(element);

				return nodParent;
			}
			catch (Exception) {
				return null;
			}
		}

		public static string GetAlarmPath() {
			// CodeBase is the assembly's location in URI form, not a plain file path.
			return Assembly.GetExecutingAssembly().GetName().CodeBase;
		}
		public static string EXE_NAME = "SpoonAlarm.exe";
		
		public static string APP_NAME = "SpoonAlarm";
		
		/// <summary>
		/// The fields are always updated, but notifications are scheduled only for a future time.
		/// For an alarm at 07:00:00, the dialog is set for 06:59:58 and strSnoozer is launched at
		/// 07:00:05 with dialogText as its parameters.
		/// </summary>
		public void SetupNextAlarm(string dialogText, DateTime datNextAlarm, string strFile, string strSnoozer) {
			m_datAlarmTime = datNextAlarm;
			m_dialogText = dialogText;
			m_strFile = strFile;
			if(datNextAlarm > DateTime.Now) {
				m_hNextWakeupNotification = UserNotifications.NotifyDialog(Alert.APP_NAME, dialogText, datNextAlarm.AddSeconds(-2));
				m_hNextWakeupSnoozer = UserNotifications.RunApplication(strSnoozer, dialogText, datNextAlarm.AddSeconds(5));
			}
		}
		public void ClearNotification() {
			// Each handle is zeroed through ref, so calling this twice cancels nothing the second
			// time.
			UserNotifications.ClearNotification(ref m_hNextWakeupNotification);
			UserNotifications.ClearNotification(ref m_hNextWakeupSnoozer);
		}
		public bool IsSameDate(Alert objOther) {
			// Compares calendar dates only, ignoring time of day; a null objOther throws.
			return (this.AlarmTime.Date == objOther.AlarmTime.Date);
		}
	}
}

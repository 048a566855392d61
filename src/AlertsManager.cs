/*
 * Keeps the alarm, the countdown and the option values in memory, and mirrors them to an XML file
 * in the program's folder. The constructor works out that folder from the running program's path.
 * The Setup and Clear methods create, re-arm or switch off the two alerts, and LoadFromXML and
 * SaveToXML move every value between the fields and the file. Only the recurring and tray-icon
 * setters save at once; after any other change the caller must call SaveToXML, or the file keeps
 * the old values.
 */
using System;
using System.IO;
using System.Xml;

namespace SpoonAlarm {
	/// <summary>
	/// Holds the state of the main form: the daily alarm, the countdown and the options, kept in
	/// one XML file beside the program.
	/// </summary>
	public class AlertsManager {
		/// <summary>
		/// The file name is joined straight onto m_strFolder, so the file always sits beside the
		/// program.
		/// </summary>
		public const string XML_FILE = "SpoonAlarm.xml";
		public const string TAG_ROOT = "SpoonAlarm";
		public const string TAG_ALERT = "Alert";
		public const string TAG_COUNTDOWN = "Countdown";
		public const string TAG_SOUND_FILE = "DefaultSoundFile";
		public const string TAG_SNOOZE = "Snooze";
		public const string TAG_RECURRING = "Recurring";
		public const string TAG_TRAY_ICON = "ShowTrayIcon";
		public const string TAG_COUNTDOWN_SPAN = "LastCountdownTimeSpan";

		/// <summary>
		/// Ends with the path separator, because the constructor cuts the path just before the
		/// program's name, so plain concatenation gives full paths.
		/// </summary>
		protected string m_strFolder;
		protected string m_strExeName;
		protected Alert m_objAlert;
		protected Alert m_objCountdown;
		protected string m_strDefaultSoundFile = "";
		/// <summary>
		/// Snooze length as a plain count; 10 is the value used when the file has no Snooze element
		/// or does not exist yet.
		/// </summary>
		protected int m_nSnooze = 10;
		protected bool m_bRecurringOn;
		protected bool m_bShowTrayIcon;
		protected TimeSpan m_tsLastCountdown = TimeSpan.Zero;

		public AlertsManager(string strExeName) {
			m_strExeName = strExeName;
			string strPath = new Uri(Alert.GetAlarmPath()).LocalPath;
			// Cuts the path at the last occurrence of the program's name, for example
			// "/apps/SpoonAlarm.exe" with "SpoonAlarm.exe" gives "/apps/"; if the name is not in
			// the path, LastIndexOf returns -1 and Remove throws.
			m_strFolder = strPath.Remove(strPath.LastIndexOf(strExeName));
		}

		public string DefaultSoundFile {
			get { return m_strDefaultSoundFile; }
			set { m_strDefaultSoundFile = value; }
		}
		public int Snooze {
			get { return m_nSnooze; }
			set { m_nSnooze = value; }
		}
		public bool RecurringOn {
			get { return m_bRecurringOn; }
		}
		public bool ShowTrayIcon {
			get { return m_bShowTrayIcon; }
		}
		public TimeSpan LastCountdownTimeSpan {
			get { return m_tsLastCountdown; }
			set { m_tsLastCountdown = value; }
		}

		/// <summary>
		/// May return null when no alarm was loaded or it was removed.
		/// </summary>
		public Alert GetNextAlert() {
			return m_objAlert;
		}
		public Alert GetNextAlertCountdown() {
			return m_objCountdown;
		}

		/// <summary>
		/// Unlike the plain property setters, these two write the whole file straight away.
		/// </summary>
		public void SetRecurringAndSaveXML(bool bRecurring) {
			m_bRecurringOn = bRecurring;
			SaveToXML();
		}
		public void SetTrayIconAndSaveXML(bool bShow) {
			m_bShowTrayIcon = bShow;
			SaveToXML();
		}

		public void SetupNextAlarm(string dialogText, DateTime datNextAlarm, string strFile) {
			m_objAlert = SetupAlert(m_objAlert, dialogText, datNextAlarm, strFile);
		}
		public void SetupNextAlarmCountDown(string dialogText, DateTime datNextAlarm, string strFile) {
			m_objCountdown = SetupAlert(m_objCountdown, dialogText, datNextAlarm, strFile);
		}

		/// <summary>
		/// The old notifications are cancelled first; the system runs this program at the alarm.
		/// </summary>
		Alert SetupAlert(Alert a, string dialogText, DateTime datNextAlarm, string strFile) {
			if(a == null)
				a = new Alert();
			// Clears any notification the reused instance still holds before arming it again, so
			// at most one is pending per alert.
			a.ClearNotification();
			// The full program path is built from the folder and name found in the constructor.
			a.SetupNextAlarm(dialogText, datNextAlarm, strFile, m_strFolder + m_strExeName);
			return a;
		}

		public void ClearNotifications(bool bRemove) {
			m_objAlert = ClearAlert(m_objAlert, bRemove);
		}
		public void ClearCountdownNotifications(bool bRemove) {
			m_objCountdown = ClearAlert(m_objCountdown, bRemove);
		}

		/// <summary>
		/// A kept alert is switched off by moving it to yesterday at the same hour and minute.
		/// </summary>
		Alert ClearAlert(Alert a, bool bRemove) {
			// A null alert stays null, whichever way bRemove is set.
			if(a == null)
				return null;
			a.ClearNotification();
			if(bRemove)
				return null;
			// For example, an alarm for tomorrow at 07:15 becomes yesterday at 07:15, so it lies
			// in the past but keeps its time for arming again later.
			a.AlarmTime = DateTime.Today.AddDays(-1) + a.AlarmTime.TimeOfDay;
			return a;
		}

		string GetXMLFileName() {
			return m_strFolder + XML_FILE;
		}

		/// <summary>
		/// With bFirst a missing file is written with the current values; otherwise a missing
		/// file changes nothing. Missing elements leave the current values in place.
		/// </summary>
		public void LoadFromXML(bool bFirst) {
			// Returns before any field changes, so the in-memory values stay as they were.
			if(!File.Exists(GetXMLFileName())) {
				if(bFirst)
					SaveToXML();
				return;
			}
			XmlDocument objXMLDoc = new XmlDocument();
			objXMLDoc.Load(GetXMLFileName());
			XmlNode nodRoot = objXMLDoc.DocumentElement;

			// The alert fields are always overwritten with LoadAlert's result, so an alert that
			// fails to load becomes null instead of keeping its earlier value.
			m_objAlert = LoadAlert(nodRoot.SelectSingleNode(TAG_ALERT));
			m_objCountdown = LoadAlert(nodRoot.SelectSingleNode(TAG_COUNTDOWN));

			XmlNode nod = nodRoot.SelectSingleNode(TAG_SOUND_FILE);
			if(nod != null)
				m_strDefaultSoundFile = nod.InnerText;
			nod = nodRoot.SelectSingleNode(TAG_SNOOZE);
			// XmlConvert throws a FormatException on text it cannot parse, so a hand-edited value
			// that is wrong stops the load part-way, after the earlier fields have been set.
			if(nod != null)
				m_nSnooze = XmlConvert.ToInt32(nod.InnerText);
			nod = nodRoot.SelectSingleNode(TAG_RECURRING);
			if(nod != null)
				m_bRecurringOn = XmlConvert.ToBoolean(nod.InnerText);
			nod = nodRoot.SelectSingleNode(TAG_TRAY_ICON);
			if(nod != null)
				m_bShowTrayIcon = XmlConvert.ToBoolean(nod.InnerText);
			nod = nodRoot.SelectSingleNode(TAG_COUNTDOWN_SPAN);
			// Uses the XML duration form, so 1 h 30 min is read from and written as "PT1H30M".
			if(nod != null)
				m_tsLastCountdown = XmlConvert.ToTimeSpan(nod.InnerText);
		}

		Alert LoadAlert(XmlNode nodAlert) {
			Alert a = new Alert();
			// The Alert is returned only when FromXML reports success; otherwise the result is
			// null.
			return a.FromXML(nodAlert) ? a : null;
		}

		public void SaveToXML() {
			XmlDocument objXMLDoc = new XmlDocument();
			// A new document is built each time, so the save replaces the whole file and keeps
			// nothing from the previous contents.
			XmlNode nodRoot = objXMLDoc.AppendChild(objXMLDoc.CreateElement(TAG_ROOT));

			// A null alert writes no element, and on the next load that alert comes back as null.
			if(m_objAlert != null)
				m_objAlert.ToXML(objXMLDoc, nodRoot.AppendChild(objXMLDoc.CreateElement(TAG_ALERT)));
			if(m_objCountdown != null)
				m_objCountdown.ToXML(objXMLDoc, nodRoot.AppendChild(objXMLDoc.CreateElement(TAG_COUNTDOWN)));

			AddElement(objXMLDoc, nodRoot, TAG_SOUND_FILE, m_strDefaultSoundFile);
			AddElement(objXMLDoc, nodRoot, TAG_SNOOZE, XmlConvert.ToString(m_nSnooze));
			AddElement(objXMLDoc, nodRoot, TAG_RECURRING, XmlConvert.ToString(m_bRecurringOn));
			AddElement(objXMLDoc, nodRoot, TAG_TRAY_ICON, XmlConvert.ToString(m_bShowTrayIcon));
			AddElement(objXMLDoc, nodRoot, TAG_COUNTDOWN_SPAN, XmlConvert.ToString(m_tsLastCountdown));

			objXMLDoc.Save(GetXMLFileName());
		}

		void AddElement(XmlDocument objXMLDoc, XmlNode nodParent, string strTag, string strValue) {
			XmlElement element = objXMLDoc.CreateElement(strTag);
			// InnerText escapes markup characters, so a sound file path containing them still
			// gives well-formed XML.
			element.InnerText = strValue;
			nodParent.AppendChild(element);
		}
	}
}

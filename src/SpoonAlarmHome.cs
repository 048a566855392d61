/*
 * Main window of an alarm app with three tabs: a daily alarm, a countdown, and options. The bottom
 * panel's buttons switch between the tabs. All alarm state lives in one AlertsManager, loaded from
 * XML at construction and reloaded on activation only after more than a minute away. Each user
 * change goes to the manager, is saved with SaveToXML, and then SetSimpleDetails,
 * SetCountDownDetails or SetSnoozeDetails repaints the labels from the manager. Time and span
 * pickers are overlay controls created on a button click and removed again on Apply or Cancel. A
 * one-second timer refreshes the clock and the remaining countdown, and it runs only while the
 * form is active.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SpoonAlarm {
    public class SpoonAlarmHome : Form {
        /// <summary>
        /// Passed to the AlertsManager constructor.
        /// </summary>
        const string EXE_NAME = "SpoonAlarm.exe";
        const string STR_SIMPLE = "Alarm";
        const string STR_COUNTDOWN = "Countdown";
        const string STR_OPTIONS = "Options";

        string m_strFile = "";
        /// <summary>
        /// The single source of alarm, countdown, sound, snooze, recurring and tray settings; every
        /// handler below reads from or writes to it.
        /// </summary>
        protected AlertsManager m_objAlertsManager;
        /// <summary>
        /// Non-null only while a tray icon exists; RemoveTrayIcon sets it back to null, so a second
        /// removal does nothing.
        /// </summary>
        SpTrayIconManager m_objTrayManager;
        /// <summary>
        /// Desktop window handle taken at construction; the minimize buttons bring this window to
        /// the foreground instead of minimizing the form.
        /// </summary>
        IntPtr m_hParent;

        /// <summary>
        /// Overlay pickers; each is non-null only between its button click and the matching Hide
        /// method.
        /// </summary>
        private wndTimeControl m_objTimeControl;
        private wndCountdownControl m_objCountdownControl;

        /// <summary>
        /// Set on Deactivate and compared in Activated to decide whether to reload from XML.
        /// </summary>
        DateTime m_datLastActiveTime = DateTime.Now;

        /// <summary>
        /// P/Invoke into coredll.dll, the Windows CE core library.
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("coredll.dll")]
        private static extern IntPtr GetForegroundWindow();
        [DllImport("coredll.dll")]
        static extern IntPtr GetDesktopWindow();

        /// <summary>
        /// Text colour for the two unselected tab buttons; the selected one is drawn white.
        /// </summary>
        Color DARK_GREEN_TEXT = Color.FromArgb(163, 200, 163);
        private IContainer components = null;
        private wndSlider wndSliderAlarm;
        private SpoonButton spbSimpleButton;
        private Label lblSpoonAlarm;
        private Timer timer1;
        private Panel pnlSimple;
        private Panel panel1;
        private Label lblNextAlarmTime;
        private TabControl wndMainTab;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Label lblNow;
        private Panel pnlBottom;
        private SpoonButton spbTabSimple;
        private SpoonButton spbTabCountdown;
        private SpoonButton spbTabGeneral;
        private TabPage tabPage3;
        private Panel panel2;
        private OpenFileDialog openFileDialog1;
        private Label lblSimpleSoundFile;
        private Label lblCountdownSoundFile;
        private Label lblNow2;
        private Panel pnlCountDown;
        private SpoonButton spbCountdownButton;
        private wndSlider wndSliderCountdown;
        private Label lblNextCountdownTime;
        private LinkLabel lblLinkSelectSoundSimple;
        private LinkLabel lblLinkSelectSoundCountdown;
        private Label lblGlobalSoundFile;
        private SpoonButton spbSelectSound;
        private RadioButton rad60;
        private RadioButton rad30;
        private RadioButton rad10;
        private Label label1;
        private Panel panel4;
        private Panel panel3;
        private PictureBox pictureBox2;
        private LinkLabel linkLabel1;
        private Label label3;
        private CheckBox chkRecurring;
        private SpoonButton spbMinimize;
        private SpoonButton spbMinimizeClone1;
        private SpoonButton spbMinimizeClone2;
        private SpoonButton spbMinimizeClone3;
        private CheckBox chkTrayIcon;
        private Panel panel5;
        private CheckBox checkBox1;

        /// <summary>
        /// Controls must exist before they are styled, so InitializeComponent runs first. The
        /// manager is then created and loaded before the tab click and the Set*Details calls,
        /// because all of them read it.
        /// </summary>
        public SpoonAlarmHome() {
            m_hParent = GetDesktopWindow();

            InitializeComponent();

            spbSelectSound.Text = "...";

            lblSimpleSoundFile.Text = "Not Set";
            lblCountdownSoundFile.Text = "Not Set";

            spbTabSimple.Icon = global::SpoonAlarm.Resource1.alarmWhite;
            spbTabSimple.TextBelowImage = true;
            spbTabSimple.Text = STR_SIMPLE;
            
            spbTabCountdown.Icon = global::SpoonAlarm.Resource1.Countdown; 
            spbTabCountdown.TextBelowImage = true;
            spbTabCountdown.Text = STR_COUNTDOWN;

            spbTabGeneral.Icon = global::SpoonAlarm.Resource1.OptionsWhite3;
            spbTabGeneral.TextBelowImage = true;
            spbTabGeneral.Text = STR_OPTIONS;

            // Painted centred by pictureBox2_Paint_1, so it has to be assigned before the first
            // paint.
            m_objIcon2 = global::SpoonAlarm.Resource1.Icon1;

            spbTabSimple.DrawBorder = false;
            spbTabCountdown.DrawBorder = false;
            spbTabGeneral.DrawBorder = false;

            m_objAlertsManager = new AlertsManager(EXE_NAME);
            m_objAlertsManager.LoadFromXML(true);

            // Starts the form on the alarm tab by pressing its tab button.
            spbTabSimple.Click();

            SetSimpleDetails();
            SetCountDownDetails();
            SetSnoozeDetails();

            GetButtonColor(this.BackColor);

            spbMinimize.Icon = global::SpoonAlarm.Resource1.minimize;
            spbMinimize.DrawBorder = false;
            spbMinimizeClone1.DrawBorder = false;
            spbMinimizeClone2.DrawBorder = false;
            spbMinimizeClone3.DrawBorder = false;
        }

        /// <summary>
        /// Subscribes to the click event before adding the icon, so a click on the icon always
        /// reaches OnAfterTrayIconClick. Reached through chkTrayIcon_CheckStateChanged.
        /// </summary>
        void AddTrayIcon() {
            m_objTrayManager = new SpTrayIconManager();
            m_objTrayManager.AfterTrayIconClicked += new SpTrayIconManager.AfterTrayIconClickMsgEventHandler(OnAfterTrayIconClick);
            m_objTrayManager.AddTrayIcon();
        }

        /// <summary>
        /// Sets a custom format equal to the culture's short time pattern, which in en-US is "h:mm
        /// tt", so the picker shows no seconds.
        /// </summary>
        void RemoveSecondsFormat(DateTimePicker dtp) {
            string strFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            dtp.Format = DateTimePickerFormat.Custom;
            dtp.CustomFormat = strFormat;
        }

        /// <summary>
        /// Lightens each channel by 20 and clamps at 255. For example, (84,148,84) gives
        /// (104,168,104) and a channel of 250 becomes 255.
        /// </summary>
        Color GetButtonColor(Color colBack) {
            int nR = Math.Min(colBack.R + 20, 255);
            int nG = Math.Min(colBack.G + 20, 255);
            int nB = Math.Min(colBack.B + 20, 255);

            return Color.FromArgb(nR, nG, nB);
        }

        /// <summary>
        /// Darkens each channel by 40 and clamps at 0. For example, (183,217,183) gives
        /// (143,177,143) and a channel of 30 becomes 0.
        /// </summary>
        Color GetDarkColor(Color colBack) {
            int nR = Math.Max(colBack.R - 40, 0);
            int nG = Math.Max(colBack.G - 40, 0);
            int nB = Math.Max(colBack.B - 40, 0);

            return Color.FromArgb(nR, nG, nB);
        }

        private void SpoonAlarmHome_Load(object sender, EventArgs e) {
            if (m_objAlertsManager.ShowTrayIcon) {
                // Setting CheckState here raises CheckStateChanged (Mono raises it for CheckState,
                // not for Checked), which saves the flag and creates the tray icon. The icon is
                // therefore only ever added through that handler.
                chkTrayIcon.CheckState = CheckState.Checked;
            }

            wndSliderAlarm.AdjustSize();
        }

        /// <summary>
        /// Removes the tray icon when the form closes.
        /// </summary>
        private void SpoonAlarmHome_Closed(object sender, EventArgs e) {
            RemoveTrayIcon();
        }

        public void RemoveTrayIcon() {
            if (m_objTrayManager != null) {
                m_objTrayManager.RemoveTrayIcon();
                m_objTrayManager = null;
            }
        }

        /// <summary>
        /// Only shows the form; the Activated handler that follows refreshes the clock and the
        /// details.
        /// </summary>
        void OnAfterTrayIconClick() {
            Show();
        }

        /// <summary>
        /// Refreshes the clock at once and starts the one-second timer. It reloads from XML only if
        /// more than a minute has passed since Deactivate. For example, deactivated at 10:00:00 and
        /// activated at 10:00:45 gives 0.75 minutes and no reload, while 10:01:30 reloads. The
        /// field starts at construction time, so an activation right after startup reuses the
        /// constructor's load.
        /// </summary>
        private void SpoonAlarmHome_Activated(object sender, EventArgs e) {
            Cursor.Current = Cursors.WaitCursor;

            UpdateNow();
            timer1.Enabled = true;

            if ((DateTime.Now - m_datLastActiveTime).TotalMinutes > 1) {
                m_objAlertsManager.LoadFromXML(false);
            }

            SetSimpleDetails();
            SetCountDownDetails();
            SetSnoozeDetails();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Stops the clock while the form is inactive.
        /// </summary>
        private void SpoonAlarmHome_Deactivate(object sender, EventArgs e) {
            timer1.Enabled = false;

            //without this we were reloading from the xml everytime the app was activated which was causing
            //alarms to be lost as there was a small window where the alarm could be missed.
            m_datLastActiveTime = DateTime.Now;
        }

        /// <summary>
        /// Maps 10 to rad10 and 30 to rad30, and any other value to rad60. Checking a radio that
        /// was not already checked raises rad60_CheckedChanged, which writes that radio's Tag back
        /// to the manager and saves, so a stored 15 would become 60.
        /// </summary>
        private void SetSnoozeDetails() {
            if (m_objAlertsManager.Snooze == 10) {
                rad10.Checked = true;
            } else if (m_objAlertsManager.Snooze == 30) {
                rad30.Checked = true;
            } else {
                rad60.Checked = true;
            }
        }

        /// <summary>
        /// Has three states. With no alert, it shows a configure prompt and sets slider priority 1
        /// with "(Off)". With a future or current alert, it shows its time, sets priority 0, and
        /// picks Today or Tomorrow. With a past alert, it shows its time but reports Off with
        /// priority 1.
        /// </summary>
        public void SetSimpleDetails() {
            string strFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;

            Alert a = m_objAlertsManager.GetNextAlert();
            if (a == null) {
                spbSimpleButton.Text = "Click To Configure";
                wndSliderAlarm.Priority = 1;
                lblNextAlarmTime.Text = "Next Alarm: (Off)";
            } else if (a.AlarmTime >= DateTime.Now) {
                string sTime = a.AlarmTime.ToString(strFormat);
                if (sTime != spbSimpleButton.Text) {
                    spbSimpleButton.Text = sTime;
                }
                wndSliderAlarm.Priority = 0;
                // Compares only dates. At 23:30 with an alarm at 06:00 the next day, the alarm's
                // date is greater, so the label reads "Tomorrow".
                if (a.AlarmTime.Date > DateTime.Now.Date) {
                    lblNextAlarmTime.Text = "Next Alarm: Tomorrow";
                } else {
                    lblNextAlarmTime.Text = "Next Alarm: Today";
                }
            } else {
                string sTime = a.AlarmTime.ToString(strFormat);
                if (sTime != spbSimpleButton.Text) {
                    spbSimpleButton.Text = sTime;
                }
                wndSliderAlarm.Priority = 1;
                lblNextAlarmTime.Text = "Next Alarm: (Off)";
            }

            if (lblSimpleSoundFile.Text != m_objAlertsManager.DefaultSoundFile) {
                string strFile = "Sound (Not Set)";
                if (m_objAlertsManager.DefaultSoundFile != "") {
                    // LastIndexOf returns -1 when there is no backslash, so Substring(0) keeps the
                    // whole string; "\Music\a.mp3" gives "a.mp3".
                    int nIndex = m_objAlertsManager.DefaultSoundFile.LastIndexOf("\\");
                    strFile = m_objAlertsManager.DefaultSoundFile.Substring(nIndex + 1);
                    
                    // The "Select Sound..." link stays visible only while no sound file is set.
                    lblLinkSelectSoundSimple.Visible = false;
                } else {
                    lblLinkSelectSoundSimple.Visible = true;
                }

                lblSimpleSoundFile.Text = "Sound: " + strFile;
                lblGlobalSoundFile.Text = "Sound: " + strFile;
            }

            // Assigning Checked raises chkRecurring_CheckStateChanged when the value changes,
            // which saves the same flag back to XML.
            chkRecurring.Checked = m_objAlertsManager.RecurringOn;
        }

        /// <summary>
        /// Same three states as SetSimpleDetails, except that an alert ending exactly now counts as
        /// Off here.
        /// </summary>
        public void SetCountDownDetails() {
            Alert a = m_objAlertsManager.GetNextAlertCountdown();
            if (a == null) {
                spbCountdownButton.Text = "Click To Configure";
                wndSliderCountdown.Priority = 1;
                lblNextCountdownTime.Text = "Countdown Clock: (Off)";
            } else if (a.AlarmTime > DateTime.Now) {
                wndSliderCountdown.Priority = 0;
                if (a.AlarmTime.Date > DateTime.Now.Date) {
                    lblNextCountdownTime.Text = "Countdown Clock: (Ends Tomorrow)";
                } else {
                    lblNextCountdownTime.Text = "Countdown Clock: (Ends Today)";
                }

                TimeSpan ts = a.AlarmTime - DateTime.Now;
                // Not zero-padded, so 1 hour, 5 minutes and 3 seconds shows "1:5:3".
                // TimeSpan.Hours is 0–23, so whole days are not shown. The timer overwrites this
                // each second in the "1h:5m:3sec" form.
                spbCountdownButton.Text = ts.Hours + ":" + ts.Minutes + ":" + ts.Seconds;
            } else {
                wndSliderCountdown.Priority = 1;
                lblNextCountdownTime.Text = "Countdown Clock: (Off)";
                spbCountdownButton.Text = "Click To Configure";
            }

            if (lblCountdownSoundFile.Text != m_objAlertsManager.DefaultSoundFile) {
                string strFile = "Sound (Not Set)";
                if (m_objAlertsManager.DefaultSoundFile != "") {
                    int nIndex = m_objAlertsManager.DefaultSoundFile.LastIndexOf("\\");
                    strFile = m_objAlertsManager.DefaultSoundFile.Substring(nIndex + 1);
                    lblLinkSelectSoundCountdown.Visible = false;
                } else {
                    lblLinkSelectSoundCountdown.Visible = true;
                }

                lblCountdownSoundFile.Text = "Sound: " + strFile;
            }
        }

        /// <summary>
        /// Clears the alarm notifications, persists the change and repaints the alarm tab.
        /// </summary>
        private void wndSliderAlarm_SetOFFEvent() {
            m_objAlertsManager.ClearNotifications(false);
            m_objAlertsManager.SaveToXML();

            SetSimpleDetails();
        }

        /// <summary>
        /// With no alert stored, it opens the time picker. Otherwise it re-arms at the stored
        /// alert's hour and minute, and ConfigureAlarm moves that to the next future occurrence.
        /// </summary>
        private void wndSliderAlarm_SetONEvent() {
            Alert a = m_objAlertsManager.GetNextAlert();
            if (a == null) {
                spbSimpleButton.Click();
            } else {
                ConfigureAlarm(a.AlarmTime);
            }
        }

        /// <summary>
        /// Clears the countdown notifications, persists the change and repaints the countdown tab.
        /// </summary>
        private void wndSliderCountdown_SetOFFEvent() {
            m_objAlertsManager.ClearCountdownNotifications(true);
            m_objAlertsManager.SaveToXML();

            SetCountDownDetails();
        }

        /// <summary>
        /// Restarts the last used span from now. For example, a span of 0:25:00 at 14:10:05 targets
        /// 14:35:05.
        /// </summary>
        private void wndSliderCountdown_SetONEvent() {
            TimeSpan ts = m_objAlertsManager.LastCountdownTimeSpan;
            DateTime dat = DateTime.Now + ts;

            ConfigureCountDownAlarm(dat);
        }

        /// <summary>
        /// Needs a sound file and offers the file dialog when none is set. It returns without
        /// arming if the user still picks nothing.
        /// </summary>
        void ConfigureAlarm(DateTime dtAlarm) {
            if (m_objAlertsManager.DefaultSoundFile == "") {
                MessageBox.Show("Please select an mp3 file.", "SpoonAlarm");
                spbSimpleSound_ButtonClicked();

                if (m_objAlertsManager.DefaultSoundFile == "") {
                    return;
                }
            }

            DateTime datNow = DateTime.Now;
            // Keeps only the hour and minute, on today's date, with seconds set to zero. At 07:30,
            // picking 08:15 arms today. Picking 07:30 or 06:00 is not later than now, so both move
            // to tomorrow.
            DateTime dat = new DateTime(datNow.Year, datNow.Month, datNow.Day, dtAlarm.Hour, dtAlarm.Minute, 0);

            if (dat <= datNow) {
                dat = dat.AddDays(1);
            }

            m_objAlertsManager.SetupNextAlarm("SpoonAlarm is up!", dat, m_objAlertsManager.DefaultSoundFile);
            m_objAlertsManager.SaveToXML();

            SetSimpleDetails();
        }

        void ConfigureCountDownAlarm(DateTime dtAlarm) {
            if (m_objAlertsManager.DefaultSoundFile == "") {
                MessageBox.Show("Please select an mp3 file.", "SpoonAlarm");
                // Opens the file picker through SelectSound, which stores the choice as the shared
                // default sound for both tabs.
                spbSimpleSound_ButtonClicked();
                
                if (m_objAlertsManager.DefaultSoundFile == "") {
                    return;
                }
            }

            DateTime datNow = DateTime.Now;
            // Keeps the time of day including seconds. At 23:50 with a 20-minute span, the target
            // 00:10 is rebuilt on today's date, which is in the past, so adding a day restores the
            // intended next-day 00:10.
            DateTime dat = new DateTime(datNow.Year, datNow.Month, datNow.Day, dtAlarm.Hour, dtAlarm.Minute, dtAlarm.Second);

            if (dat <= datNow) {
                dat = dat.AddDays(1);
            }

            m_objAlertsManager.SetupNextAlarmCountDown("SpoonAlarm is up!", dat, m_objAlertsManager.DefaultSoundFile);
            m_objAlertsManager.SaveToXML();

            SetCountDownDetails();
        }

        private void dtpSimple_ValueChanged(object sender, EventArgs e) {
            wndSliderAlarm.Priority = 1;
        }

        /// <summary>
        /// The picker starts from the next alert's time, or from now when none exists.
        /// </summary>
        void spbSimpleButton_ButtonClicked() {
            DateTime datNow = DateTime.Now;
            Alert a = m_objAlertsManager.GetNextAlert();
            if (a != null) {
                datNow = a.AlarmTime;
            }

            m_objTimeControl = new wndTimeControl(datNow);
            m_objTimeControl.OnApply += new wndTimeControl.ApplyDelegate(t_OnApply);
            m_objTimeControl.OnCancel += new wndTimeControl.CancelDelegate(t_OnCancel);

            // With the designer bounds (5,1,227,36) and (5,42,227,26), the union is (5,1,227,67),
            // so the overlay hides both the button and the slider.
            Rectangle r = Rectangle.Union(spbSimpleButton.Bounds, wndSliderAlarm.Bounds);
            m_objTimeControl.Bounds = r;

            pnlSimple.Controls.Add(m_objTimeControl);
            m_objTimeControl.BringToFront();
        }

        /// <summary>
        /// Starts from the last used span. While a countdown is still running, it uses the time
        /// left instead, so reopening the picker mid-countdown shows the remainder.
        /// </summary>
        void spbCountdown_ButtonClicked() {
            TimeSpan ts = m_objAlertsManager.LastCountdownTimeSpan;

            Alert a = m_objAlertsManager.GetNextAlertCountdown();
            if (a != null) {
                //countdown is still going so use the remaining ts
                if (a.AlarmTime > DateTime.Now) {
                    ts = a.AlarmTime - DateTime.Now;
                }
            }

            m_objCountdownControl = new wndCountdownControl(ts);
            m_objCountdownControl.OnApply += new wndCountdownControl.ApplyDelegate(t_OnApplyCountDown);
            m_objCountdownControl.OnCancel += new wndCountdownControl.CancelDelegate(t_OnCancelCountDown);
            
            Rectangle r = Rectangle.Union(spbCountdownButton.Bounds, wndSliderCountdown.Bounds);
            m_objCountdownControl.Bounds = r;

            pnlCountDown.Controls.Add(m_objCountdownControl);
            m_objCountdownControl.BringToFront();
        }

        void t_OnCancel() {
            HideTimeControl();
        }

        /// <summary>
        /// Arms first, then removes the overlay.
        /// </summary>
        void t_OnApply(DateTime datTime) {
            ConfigureAlarm(datTime);
            HideTimeControl();
        }

        /// <summary>
        /// Removes the overlay from the panel, drops the reference and returns focus to the form.
        /// </summary>
        void HideTimeControl() {
            m_objTimeControl.Hide();
            pnlSimple.Controls.Remove(m_objTimeControl);
            m_objTimeControl = null;

            Focus();
        }

        void t_OnCancelCountDown() {
            HideCountDownControl();
        }

        /// <summary>
        /// Stores the span before arming, so a later slider ON reuses it through
        /// wndSliderCountdown_SetONEvent.
        /// </summary>
        void t_OnApplyCountDown(TimeSpan ts) {
            DateTime dt = DateTime.Now + ts;
            m_objAlertsManager.LastCountdownTimeSpan = ts;

            ConfigureCountDownAlarm(dt);
            HideCountDownControl();
        }

        void HideCountDownControl() {
            m_objCountdownControl.Hide();
            pnlCountDown.Controls.Remove(m_objCountdownControl);
            m_objCountdownControl = null;

            Focus();
        }

        /// <summary>
        /// Fires every 1000 ms and only while the form is active.
        /// </summary>
        void timer1_Tick(object sender, EventArgs e) {
            UpdateNow();
        }

        /// <summary>
        /// Writes the same clock text to both tabs.
        /// </summary>
        void UpdateNow() {
            try {
                lblNow.Text = "Now: " + DateTime.Now.ToShortDateString() + ", " + DateTime.Now.ToLongTimeString();
                lblNow2.Text = lblNow.Text;
            }
            catch (Exception) {
                // Fallback when culture formatting throws: it builds zero-padded hours, minutes
                // and seconds by hand, so 9:05:07 becomes "09:05:07".
                string sHour = (DateTime.Now.Hour < 10) ? "0" : "";
                string sMin= (DateTime.Now.Minute < 10) ? "0" : "";
                string sSecond = (DateTime.Now.Second < 10) ? "0" : "";

                lblNow.Text = "Now: " + sHour + DateTime.Now.Hour + ":" + sMin + DateTime.Now.Minute + ":" + sSecond + DateTime.Now.Second;
                lblNow2.Text = lblNow.Text;
            }

            // Updates the countdown button only while the countdown is still running; once it
            // ends, the text is left until the next SetCountDownDetails.
            Alert a = m_objAlertsManager.GetNextAlertCountdown();
            if (null != a) {
                if (DateTime.Now < a.AlarmTime) {
                    TimeSpan ts = a.AlarmTime - DateTime.Now;
                    spbCountdownButton.Text = ts.Hours + "h:" + ts.Minutes + "m:" + ts.Seconds + "sec";
                }
            }
        }

        /// <summary>
        /// The countdown button is docked Fill, so it takes whatever width is left. At width 320,
        /// the outer buttons get 106 each and the middle one 108.
        /// </summary>
        private void SpoonAlarmHome_Resize(object sender, EventArgs e) {
            spbTabGeneral.Width = Width / 3;
            spbTabSimple.Width = Width / 3;
        }

        /// <summary>
        /// Each tab button selects its page by index (0, 1, 2 in designer order) and highlights its
        /// own label in white.
        /// </summary>
        void spbTabSimple_ButtonClicked() {
            wndMainTab.SelectedIndex = 0;

            spbTabSimple.TextForeColor = Color.White;
            spbTabCountdown.TextForeColor = DARK_GREEN_TEXT;
            spbTabGeneral.TextForeColor = DARK_GREEN_TEXT;
        }

        void spbTabCountdown_ButtonClicked() {
            wndMainTab.SelectedIndex = 1;

            spbTabSimple.TextForeColor = DARK_GREEN_TEXT;
            spbTabCountdown.TextForeColor = Color.White;
            spbTabGeneral.TextForeColor = DARK_GREEN_TEXT;
        }

        void spbTabGeneral_ButtonClicked() {
            wndMainTab.SelectedIndex = 2;

            spbTabSimple.TextForeColor = DARK_GREEN_TEXT;
            spbTabCountdown.TextForeColor = DARK_GREEN_TEXT;
            spbTabGeneral.TextForeColor = Color.White;
        }

        /// <summary>
        /// Returns the chosen path, or "" on cancel. Callers treat "" as no selection.
        /// </summary>
        public string OpenFileDialogShow() {
            openFileDialog1.Filter = "MP3 (*.mp3) | *.mp3|WAV (*.wav)|*.wav|All files (*.*)|*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                return openFileDialog1.FileName;
            }

            return "";
        }

        /// <summary>
        /// Ignores "". When the alarm is on, ConfigureAlarm re-arms it with the new file and saves;
        /// otherwise the tab is repainted and saved.
        /// </summary>
        void SetFileNameSimple(string strFile) {
            if (strFile == "") {
                return;
            }

            m_objAlertsManager.DefaultSoundFile = strFile;

            if (IsAlertOn()) {
                Alert a = m_objAlertsManager.GetNextAlert();
                // IsAlertOn has just confirmed that GetNextAlert returns non-null.
                ConfigureAlarm(a.AlarmTime);
            } else {
                SetSimpleDetails();
                m_objAlertsManager.SaveToXML();
            }
        }

        /// <summary>
        /// Countdown counterpart of SetFileNameSimple; it also writes the shared DefaultSoundFile.
        /// </summary>
        void SetFileNameCountdown(string strFile) {
            if (strFile == "") {
                return;
            }

            m_objAlertsManager.DefaultSoundFile = strFile;

            if (IsCountdownAlertOn()) {
                // IsCountdownAlertOn has just confirmed that this returns non-null.
                Alert a = m_objAlertsManager.GetNextAlertCountdown();
                ConfigureCountDownAlarm(a.AlarmTime);
            } else {
                SetCountDownDetails();
                m_objAlertsManager.SaveToXML();
            }
        }

        /// <summary>
        /// On when an alert exists and its time has not passed; an alert exactly at now still
        /// counts as on.
        /// </summary>
        public bool IsAlertOn() {
            Alert a = m_objAlertsManager.GetNextAlert();
            if (a == null) {
                return false;
            }

            if (DateTime.Now  > a.AlarmTime) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same test as IsAlertOn, for the countdown alert.
        /// </summary>
        public bool IsCountdownAlertOn() {
            Alert a = m_objAlertsManager.GetNextAlertCountdown();
            if (a == null) {
                return false;
            }

            if (DateTime.Now > a.AlarmTime) {
                return false;
            }

            return true;
        }

        void spbSimpleSound_ButtonClicked() {
            SelectSound();
        }

        void lblSelectSound_Click(object sender, EventArgs e) {
            SelectSound();
        }

        /// <summary>
        /// One file serves both tabs, so the countdown and the alarm are both updated, each
        /// re-arming or saving on its own.
        /// </summary>
        public void SelectSound() {
            string strFile = OpenFileDialogShow();

            if (strFile != "") {
                SetFileNameCountdown(strFile);
                SetFileNameSimple(strFile);
            }
        }

        /// <summary>
        /// Shared by all three snooze radios. It acts only on the radio being checked, because the
        /// one being unchecked also raises CheckedChanged. The Tag strings "10", "30" and "60"
        /// convert to minutes.
        /// </summary>
        private void rad60_CheckedChanged(object sender, EventArgs e) {
            if ((sender as RadioButton).Checked) {
                int nSnooze = Convert.ToInt32((sender as Control).Tag);
                m_objAlertsManager.Snooze = nSnooze;
                m_objAlertsManager.SaveToXML();
            }
        }

        private Icon m_objIcon2;

        private void pictureBox2_Paint(object sender, PaintEventArgs e) {

        }

        private void pictureBox2_Paint_1(object sender, PaintEventArgs e) {
            // Centres the icon; in the 50×50 box, a 32×32 icon is drawn at (9,9).
            int nX = (pictureBox2.Width - m_objIcon2.Width) / 2;
            int nY = (pictureBox2.Height - m_objIcon2.Height) / 2;
            e.Graphics.DrawIcon(m_objIcon2, nX, nY);
        }

        private void linkLabel1_Click(object sender, EventArgs e) {
            // Modal dialog, disposed as soon as it closes.
            frmAbout frm = new frmAbout();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void chkRecurring_CheckStateChanged(object sender, EventArgs e) {
            // Saves on every state change, including the programmatic ones from SetSimpleDetails.
            m_objAlertsManager.SetRecurringAndSaveXML(chkRecurring.Checked);
        }

        /// <summary>
        /// Shared by spbMinimize and its three clones; it brings the desktop window to the front
        /// instead of minimizing the form.
        /// </summary>
        void spbMinimize_ButtonClicked() {
            SetForegroundWindow(m_hParent);
        }

        private void chkTrayIcon_CheckStateChanged(object sender, EventArgs e) {
            // Persists the flag first, then adds or removes the icon to match it.
            if (chkTrayIcon.Checked) {
                m_objAlertsManager.SetTrayIconAndSaveXML(true);
                AddTrayIcon();
            } else {
                m_objAlertsManager.SetTrayIconAndSaveXML(false);
                RemoveTrayIcon();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. rad30 and rad10 reuse the rad60 handler, and the three
        /// minimize clones reuse spbMinimize's handler. rad10 is checked before its handler is
        /// attached, so construction saves nothing.
        /// </summary>
        private void InitializeComponent() {
            this.lblSpoonAlarm = new Label();
            this.timer1 = new Timer();
            this.pnlSimple = new Panel();
            this.spbSimpleButton = new SpoonButton();
            this.wndSliderAlarm = new wndSlider();
            this.panel1 = new Panel();
            this.lblNextAlarmTime = new Label();
            this.wndMainTab = new TabControl();
            this.tabPage1 = new TabPage();
            this.chkRecurring = new CheckBox();
            this.lblLinkSelectSoundSimple = new LinkLabel();
            this.lblSimpleSoundFile = new Label();
            this.lblNow = new Label();
            this.spbMinimizeClone1 = new SpoonButton();
            this.tabPage2 = new TabPage();
            this.lblLinkSelectSoundCountdown = new LinkLabel();
            this.lblCountdownSoundFile = new Label();
            this.lblNow2 = new Label();
            this.pnlCountDown = new Panel();
            this.spbCountdownButton = new SpoonButton();
            this.wndSliderCountdown = new wndSlider();
            this.lblNextCountdownTime = new Label();
            this.spbMinimizeClone2 = new SpoonButton();
            this.tabPage3 = new TabPage();
            this.chkTrayIcon = new CheckBox();
            this.panel5 = new Panel();
            this.linkLabel1 = new LinkLabel();
            this.label3 = new Label();
            this.pictureBox2 = new PictureBox();
            this.panel4 = new Panel();
            this.panel3 = new Panel();
            this.label1 = new Label();
            this.rad60 = new RadioButton();
            this.rad30 = new RadioButton();
            this.rad10 = new RadioButton();
            this.lblGlobalSoundFile = new Label();
            this.spbSelectSound = new SpoonButton();
            this.spbMinimizeClone3 = new SpoonButton();
            this.pnlBottom = new Panel();
            this.spbTabCountdown = new SpoonButton();
            this.spbTabGeneral = new SpoonButton();
            this.spbTabSimple = new SpoonButton();
            this.panel2 = new Panel();
            this.openFileDialog1 = new OpenFileDialog();
            this.spbMinimize = new SpoonButton();
            this.checkBox1 = new CheckBox();
            this.pnlSimple.SuspendLayout();
            this.wndMainTab.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.pnlCountDown.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSpoonAlarm
            // 
            this.lblSpoonAlarm.BackColor = Color.FromArgb(84, 148, 84);
            this.lblSpoonAlarm.Dock = DockStyle.Top;
            this.lblSpoonAlarm.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lblSpoonAlarm.ForeColor = Color.White;
            this.lblSpoonAlarm.Location = new Point(0, 0);
            this.lblSpoonAlarm.Name = "lblSpoonAlarm";
            this.lblSpoonAlarm.Size = new Size(240, 15);
            this.lblSpoonAlarm.Text = "SpoonAlarm";
            this.lblSpoonAlarm.TextAlign = ContentAlignment.TopCenter;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // pnlSimple
            // 
            this.pnlSimple.Anchor = AnchorStyles.None;
            this.pnlSimple.BackColor = Color.FromArgb(183, 217, 183);
            this.pnlSimple.Controls.Add(this.spbSimpleButton);
            this.pnlSimple.Controls.Add(this.wndSliderAlarm);
            this.pnlSimple.Location = new Point(3, 72);
            this.pnlSimple.Name = "pnlSimple";
            this.pnlSimple.Size = new Size(237, 72);
            // 
            // spbSimpleButton
            // 
            this.spbSimpleButton.Anchor = AnchorStyles.None;
            this.spbSimpleButton.BackColor1 = Color.FromArgb(170, 206, 170);
            this.spbSimpleButton.BackColor2 = Color.FromArgb(84, 148, 84);
            this.spbSimpleButton.DrawBorder = true;
            this.spbSimpleButton.Font = new Font("Tahoma", 16F, FontStyle.Regular);
            this.spbSimpleButton.Location = new Point(5, 1);
            this.spbSimpleButton.MouseDownSleep = true;
            this.spbSimpleButton.Name = "spbSimpleButton";
            this.spbSimpleButton.Size = new Size(227, 36);
            this.spbSimpleButton.TabIndex = 11;
            this.spbSimpleButton.ButtonClicked += new SpoonButton.ButtonClickedDelegate(this.spbSimpleButton_ButtonClicked);
            // 
            // wndSliderAlarm
            // 
            this.wndSliderAlarm.Anchor = AnchorStyles.None;
            this.wndSliderAlarm.Location = new Point(5, 42);
            this.wndSliderAlarm.Name = "wndSliderAlarm";
            this.wndSliderAlarm.Size = new Size(227, 26);
            this.wndSliderAlarm.TabIndex = 7;
            this.wndSliderAlarm.SetOFFEvent += new wndSlider.SetOFFDelegate(this.wndSliderAlarm_SetOFFEvent);
            this.wndSliderAlarm.SetONEvent += new wndSlider.SetONDelegate(this.wndSliderAlarm_SetONEvent);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.DimGray;
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 15);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(240, 1);
            // 
            // lblNextAlarmTime
            // 
            this.lblNextAlarmTime.Anchor = AnchorStyles.None;
            this.lblNextAlarmTime.BackColor = Color.FromArgb(183, 217, 183);
            this.lblNextAlarmTime.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lblNextAlarmTime.Location = new Point(8, 57);
            this.lblNextAlarmTime.Name = "lblNextAlarmTime";
            this.lblNextAlarmTime.Size = new Size(225, 16);
            this.lblNextAlarmTime.Text = "Next Alarm:";
            // 
            // wndMainTab
            // 
            this.wndMainTab.Controls.Add(this.tabPage1);
            this.wndMainTab.Controls.Add(this.tabPage2);
            this.wndMainTab.Controls.Add(this.tabPage3);
            this.wndMainTab.Dock = DockStyle.Fill;
            this.wndMainTab.Location = new Point(0, 16);
            this.wndMainTab.Name = "wndMainTab";
            this.wndMainTab.SelectedIndex = 0;
            this.wndMainTab.Size = new Size(240, 224);
            this.wndMainTab.TabIndex = 9;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = Color.FromArgb(183, 217, 183);
            this.tabPage1.Controls.Add(this.chkRecurring);
            this.tabPage1.Controls.Add(this.lblLinkSelectSoundSimple);
            this.tabPage1.Controls.Add(this.lblSimpleSoundFile);
            this.tabPage1.Controls.Add(this.lblNow);
            this.tabPage1.Controls.Add(this.pnlSimple);
            this.tabPage1.Controls.Add(this.lblNextAlarmTime);
            this.tabPage1.Controls.Add(this.spbMinimizeClone1);
            this.tabPage1.Location = new Point(0, 0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new Size(240, 201);
            this.tabPage1.Text = "tabPage1";
            // 
            // chkRecurring
            // 
            this.chkRecurring.Anchor = AnchorStyles.None;
            this.chkRecurring.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.chkRecurring.Location = new Point(8, 147);
            this.chkRecurring.Name = "chkRecurring";
            this.chkRecurring.Size = new Size(92, 20);
            this.chkRecurring.TabIndex = 23;
            this.chkRecurring.Text = "Recurring";
            this.chkRecurring.CheckStateChanged += new EventHandler(this.chkRecurring_CheckStateChanged);
            // 
            // lblLinkSelectSoundSimple
            // 
            this.lblLinkSelectSoundSimple.Anchor = AnchorStyles.None;
            this.lblLinkSelectSoundSimple.Font = new Font("Tahoma", 8F, FontStyle.Underline);
            this.lblLinkSelectSoundSimple.Location = new Point(133, 33);
            this.lblLinkSelectSoundSimple.Name = "lblLinkSelectSoundSimple";
            this.lblLinkSelectSoundSimple.Size = new Size(102, 18);
            this.lblLinkSelectSoundSimple.TabIndex = 18;
            this.lblLinkSelectSoundSimple.Text = "Select Sound...";
            this.lblLinkSelectSoundSimple.TextAlign = ContentAlignment.TopRight;
            this.lblLinkSelectSoundSimple.Click += new EventHandler(this.lblSelectSound_Click);
            // 
            // lblSimpleSoundFile
            // 
            this.lblSimpleSoundFile.Anchor = AnchorStyles.None;
            this.lblSimpleSoundFile.BackColor = Color.FromArgb(183, 217, 183);
            this.lblSimpleSoundFile.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lblSimpleSoundFile.Location = new Point(8, 33);
            this.lblSimpleSoundFile.Name = "lblSimpleSoundFile";
            this.lblSimpleSoundFile.Size = new Size(225, 16);
            this.lblSimpleSoundFile.Text = "Sound (not set)";
            // 
            // lblNow
            // 
            this.lblNow.Anchor = AnchorStyles.None;
            this.lblNow.BackColor = Color.FromArgb(183, 217, 183);
            this.lblNow.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lblNow.Location = new Point(8, 10);
            this.lblNow.Name = "lblNow";
            this.lblNow.Size = new Size(225, 16);
            this.lblNow.Text = "Now:";
            // 
            // spbMinimizeClone1
            // 
            this.spbMinimizeClone1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.spbMinimizeClone1.BackColor1 = Color.FromArgb(183, 217, 183);
            this.spbMinimizeClone1.BackColor2 = Color.FromArgb(183, 217, 183);
            this.spbMinimizeClone1.Location = new Point(199, -13);
            this.spbMinimizeClone1.Name = "spbMinimizeClone1";
            this.spbMinimizeClone1.Size = new Size(40, 28);
            this.spbMinimizeClone1.TabIndex = 12;
            this.spbMinimizeClone1.ButtonClicked += new SpoonButton.ButtonClickedDelegate(this.spbMinimize_ButtonClicked);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = Color.FromArgb(183, 217, 183);
            this.tabPage2.Controls.Add(this.checkBox1);
            this.tabPage2.Controls.Add(this.lblLinkSelectSoundCountdown);
            this.tabPage2.Controls.Add(this.lblCountdownSoundFile);
            this.tabPage2.Controls.Add(this.lblNow2);
            this.tabPage2.Controls.Add(this.pnlCountDown);
            this.tabPage2.Controls.Add(this.lblNextCountdownTime);
            this.tabPage2.Controls.Add(this.spbMinimizeClone2);
            this.tabPage2.Location = new Point(0, 0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new Size(240, 201);
            this.tabPage2.Text = "tabPage2";
            // 
            // lblLinkSelectSoundCountdown
            // 
            this.lblLinkSelectSoundCountdown.Anchor = AnchorStyles.None;
            this.lblLinkSelectSoundCountdown.Font = new Font("Tahoma", 8F, FontStyle.Underline);
            this.lblLinkSelectSoundCountdown.Location = new Point(133, 33);
            this.lblLinkSelectSoundCountdown.Name = "lblLinkSelectSoundCountdown";
            this.lblLinkSelectSoundCountdown.Size = new Size(102, 18);
            this.lblLinkSelectSoundCountdown.TabIndex = 24;
            this.lblLinkSelectSoundCountdown.Text = "Select Sound...";
            this.lblLinkSelectSoundCountdown.TextAlign = ContentAlignment.TopRight;
            this.lblLinkSelectSoundCountdown.Click += new EventHandler(this.lblSelectSound_Click);
            // 
            // lblCountdownSoundFile
            // 
            this.lblCountdownSoundFile.Anchor = AnchorStyles.None;
            this.lblCountdownSoundFile.BackColor = Color.FromArgb(183, 217, 183);
            this.lblCountdownSoundFile.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lblCountdownSoundFile.Location = new Point(8, 33);
            this.lblCountdownSoundFile.Name = "lblCountdownSoundFile";
            this.lblCountdownSoundFile.Size = new Size(225, 16);
            this.lblCountdownSoundFile.Text = "Next Alarm Time:";
            // 
            // lblNow2
            // 
            this.lblNow2.Anchor = AnchorStyles.None;
            this.lblNow2.BackColor = Color.FromArgb(183, 217, 183);
            this.lblNow2.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lblNow2.Location = new Point(8, 10);
            this.lblNow2.Name = "lblNow2";
            this.lblNow2.Size = new Size(225, 16);
            this.lblNow2.Text = "Next Alarm Time:";
            // 
            // pnlCountDown
            // 
            this.pnlCountDown.Anchor = AnchorStyles.None;
            this.pnlCountDown.BackColor = Color.FromArgb(183, 217, 183);
            this.pnlCountDown.Controls.Add(this.spbCountdownButton);
            this.pnlCountDown.Controls.Add(this.wndSliderCountdown);
            this.pnlCountDown.Location = new Point(3, 72);
            this.pnlCountDown.Name = "pnlCountDown";
            this.pnlCountDown.Size = new Size(237, 72);
            // 
            // spbCountdownButton
            // 
            this.spbCountdownButton.Anchor = AnchorStyles.None;
            this.spbCountdownButton.BackColor1 = Color.FromArgb(170, 206, 170);
            this.spbCountdownButton.BackColor2 = Color.FromArgb(84, 148, 84);
            this.spbCountdownButton.DrawBorder = true;
            this.spbCountdownButton.Font = new Font("Tahoma", 16F, FontStyle.Regular);
            this.spbCountdownButton.Location = new Point(5, 1);
            this.spbCountdownButton.MouseDownSleep = true;
            this.spbCountdownButton.Name = "spbCountdownButton";
            this.spbCountdownButton.Size = new Size(227, 36);
            this.spbCountdownButton.TabIndex = 11;
            this.spbCountdownButton.ButtonClicked += new SpoonButton.ButtonClickedDelegate(this.spbCountdown_ButtonClicked);
            // 
            // wndSliderCountdown
            // 
            this.wndSliderCountdown.Anchor = AnchorStyles.None;
            this.wndSliderCountdown.Location = new Point(5, 42);
            this.wndSliderCountdown.Name = "wndSliderCountdown";
            this.wndSliderCountdown.Size = new Size(227, 26);
            this.wndSliderCountdown.TabIndex = 7;
            this.wndSliderCountdown.SetOFFEvent += new wndSlider.SetOFFDelegate(this.wndSliderCountdown_SetOFFEvent);
            this.wndSliderCountdown.SetONEvent += new wndSlider.SetONDelegate(this.wndSliderCountdown_SetONEvent);
            // 
            // lblNextCountdownTime
            // 
            this.lblNextCountdownTime.Anchor = AnchorStyles.None;
            this.lblNextCountdownTime.BackColor = Color.FromArgb(183, 217, 183);
            this.lblNextCountdownTime.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lblNextCountdownTime.Location = new Point(8, 57);
            this.lblNextCountdownTime.Name = "lblNextCountdownTime";
            this.lblNextCountdownTime.Size = new Size(255, 16);
            this.lblNextCountdownTime.Text = "Countdown Clock:";
            // 
            // spbMinimizeClone2
            // 
            this.spbMinimizeClone2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.spbMinimizeClone2.BackColor1 = Color.FromArgb(183, 217, 183);
            this.spbMinimizeClone2.BackColor2 = Color.FromArgb(183, 217, 183);
            this.spbMinimizeClone2.Location = new Point(199, -13);
            this.spbMinimizeClone2.Name = "spbMinimizeClone2";
            this.spbMinimizeClone2.Size = new Size(40, 28);
            this.spbMinimizeClone2.TabIndex = 29;
            this.spbMinimizeClone2.ButtonClicked += new SpoonButton.ButtonClickedDelegate(this.spbMinimize_ButtonClicked);
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = Color.FromArgb(183, 217, 183);
            this.tabPage3.Controls.Add(this.chkTrayIcon);
            this.tabPage3.Controls.Add(this.panel5);
            this.tabPage3.Controls.Add(this.linkLabel1);
            this.tabPage3.Controls.Add(this.label3);
            this.tabPage3.Controls.Add(this.pictureBox2);
            this.tabPage3.Controls.Add(this.panel4);
            this.tabPage3.Controls.Add(this.panel3);
            this.tabPage3.Controls.Add(this.label1);
            this.tabPage3.Controls.Add(this.rad60);
            this.tabPage3.Controls.Add(this.rad30);
            this.tabPage3.Controls.Add(this.rad10);
            this.tabPage3.Controls.Add(this.lblGlobalSoundFile);
            this.tabPage3.Controls.Add(this.spbSelectSound);
            this.tabPage3.Controls.Add(this.spbMinimizeClone3);
            this.tabPage3.Location = new Point(0, 0);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new Size(240, 201);
            this.tabPage3.Text = "tabPage3";
            // 
            // chkTrayIcon
            // 
            this.chkTrayIcon.Anchor = AnchorStyles.None;
            this.chkTrayIcon.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.chkTrayIcon.Location = new Point(7, 109);
            this.chkTrayIcon.Name = "chkTrayIcon";
            this.chkTrayIcon.Size = new Size(183, 15);
            this.chkTrayIcon.TabIndex = 33;
            this.chkTrayIcon.Text = "Show tray icon shortcut";
            this.chkTrayIcon.CheckStateChanged += new EventHandler(this.chkTrayIcon_CheckStateChanged);
            // 
            // panel5
            // 
            this.panel5.Anchor = AnchorStyles.None;
            this.panel5.BackColor = Color.DimGray;
            this.panel5.Location = new Point(7, 100);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(226, 1);
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = AnchorStyles.None;
            this.linkLabel1.Font = new Font("Tahoma", 8F, FontStyle.Underline);
            this.linkLabel1.Location = new Point(8, 30);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(167, 19);
            this.linkLabel1.TabIndex = 23;
            this.linkLabel1.Text = "About QuariRia SpoonAlarm";
            this.linkLabel1.Click += new EventHandler(this.linkLabel1_Click);
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.None;
            this.label3.BackColor = Color.FromArgb(183, 217, 183);
            this.label3.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.label3.Location = new Point(8, 10);
            this.label3.Name = "label3";
            this.label3.Size = new Size(170, 15);
            this.label3.Text = "SpoonAlarm Version 2.0";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = AnchorStyles.None;
            this.pictureBox2.BackColor = Color.FromArgb(183, 217, 183);
            this.pictureBox2.Location = new Point(183, 4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(50, 50);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox2.Paint += new PaintEventHandler(this.pictureBox2_Paint_1);
            // 
            // panel4
            // 
            this.panel4.Anchor = AnchorStyles.None;
            this.panel4.BackColor = Color.DimGray;
            this.panel4.Location = new Point(8, 131);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(226, 1);
            // 
            // panel3
            // 
            this.panel3.Anchor = AnchorStyles.None;
            this.panel3.BackColor = Color.DimGray;
            this.panel3.Location = new Point(8, 55);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(226, 1);
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.None;
            this.label1.BackColor = Color.FromArgb(183, 217, 183);
            this.label1.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.label1.Location = new Point(8, 59);
            this.label1.Name = "label1";
            this.label1.Size = new Size(170, 15);
            this.label1.Text = "Snooze Time (In Minutes):";
            // 
            // rad60
            // 
            this.rad60.Anchor = AnchorStyles.None;
            this.rad60.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.rad60.Location = new Point(148, 73);
            this.rad60.Name = "rad60";
            this.rad60.Size = new Size(80, 25);
            this.rad60.TabIndex = 14;
            this.rad60.TabStop = false;
            this.rad60.Tag = "60";
            this.rad60.Text = "60";
            this.rad60.CheckedChanged += new EventHandler(this.rad60_CheckedChanged);
            // 
            // rad30
            // 
            this.rad30.Anchor = AnchorStyles.None;
            this.rad30.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.rad30.Location = new Point(78, 73);
            this.rad30.Name = "rad30";
            this.rad30.Size = new Size(80, 25);
            this.rad30.TabIndex = 14;
            this.rad30.TabStop = false;
            this.rad30.Tag = "30";
            this.rad30.Text = "30";
            this.rad30.CheckedChanged += new EventHandler(this.rad60_CheckedChanged);
            // 
            // rad10
            // 
            this.rad10.Anchor = AnchorStyles.None;
            this.rad10.Checked = true;
            this.rad10.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.rad10.Location = new Point(8, 73);
            this.rad10.Name = "rad10";
            this.rad10.Size = new Size(80, 25);
            this.rad10.TabIndex = 14;
            this.rad10.Tag = "10";
            this.rad10.Text = "10";
            this.rad10.CheckedChanged += new EventHandler(this.rad60_CheckedChanged);
            // 
            // lblGlobalSoundFile
            // 
            this.lblGlobalSoundFile.Anchor = AnchorStyles.None;
            this.lblGlobalSoundFile.BackColor = Color.FromArgb(183, 217, 183);
            this.lblGlobalSoundFile.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.lblGlobalSoundFile.Location = new Point(8, 138);
            this.lblGlobalSoundFile.Name = "lblGlobalSoundFile";
            this.lblGlobalSoundFile.Size = new Size(170, 32);
            this.lblGlobalSoundFile.Text = "Sound (not set)";
            // 
            // spbSelectSound
            // 
            this.spbSelectSound.Anchor = AnchorStyles.None;
            this.spbSelectSound.BackColor1 = Color.FromArgb(170, 206, 170);
            this.spbSelectSound.BackColor2 = Color.FromArgb(84, 148, 84);
            this.spbSelectSound.DrawBorder = true;
            this.spbSelectSound.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.spbSelectSound.Location = new Point(180, 137);
            this.spbSelectSound.MouseDownSleep = true;
            this.spbSelectSound.Name = "spbSelectSound";
            this.spbSelectSound.Size = new Size(53, 30);
            this.spbSelectSound.TabIndex = 13;
            this.spbSelectSound.ButtonClicked += new SpoonButton.ButtonClickedDelegate(this.spbSimpleSound_ButtonClicked);
            // 
            // spbMinimizeClone3
            // 
            this.spbMinimizeClone3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.spbMinimizeClone3.BackColor1 = Color.FromArgb(183, 217, 183);
            this.spbMinimizeClone3.BackColor2 = Color.FromArgb(183, 217, 183);
            this.spbMinimizeClone3.Location = new Point(198, -13);
            this.spbMinimizeClone3.Name = "spbMinimizeClone3";
            this.spbMinimizeClone3.Size = new Size(41, 28);
            this.spbMinimizeClone3.TabIndex = 30;
            this.spbMinimizeClone3.ButtonClicked += new SpoonButton.ButtonClickedDelegate(this.spbMinimize_ButtonClicked);
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = Color.FromArgb(84, 148, 84);
            this.pnlBottom.Controls.Add(this.spbTabCountdown);
            this.pnlBottom.Controls.Add(this.spbTabGeneral);
            this.pnlBottom.Controls.Add(this.spbTabSimple);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 190);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(240, 50);
            // 
            // spbTabCountdown
            // 
            this.spbTabCountdown.BackColor1 = Color.FromArgb(84, 148, 84);
            this.spbTabCountdown.BackColor2 = Color.FromArgb(84, 148, 84);
            this.spbTabCountdown.Dock = DockStyle.Fill;
            this.spbTabCountdown.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.spbTabCountdown.Location = new Point(81, 0);
            this.spbTabCountdown.Name = "spbTabCountdown";
            this.spbTabCountdown.Size = new Size(79, 50);
            this.spbTabCountdown.TabIndex = 1;
            this.spbTabCountdown.ButtonClicked += new SpoonButton.ButtonClickedDelegate(this.spbTabCountdown_ButtonClicked);
            // 
            // spbTabGeneral
            // 
            this.spbTabGeneral.BackColor1 = Color.FromArgb(84, 148, 84);
            this.spbTabGeneral.BackColor2 = Color.FromArgb(84, 148, 84);
            this.spbTabGeneral.Dock = DockStyle.Right;
            this.spbTabGeneral.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.spbTabGeneral.Location = new Point(160, 0);
            this.spbTabGeneral.Name = "spbTabGeneral";
            this.spbTabGeneral.Size = new Size(80, 50);
            this.spbTabGeneral.TabIndex = 2;
            this.spbTabGeneral.ButtonClicked += new SpoonButton.ButtonClickedDelegate(this.spbTabGeneral_ButtonClicked);
            // 
            // spbTabSimple
            // 
            this.spbTabSimple.BackColor1 = Color.FromArgb(84, 148, 84);
            this.spbTabSimple.BackColor2 = Color.FromArgb(84, 148, 84);
            this.spbTabSimple.Dock = DockStyle.Left;
            this.spbTabSimple.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.spbTabSimple.Location = new Point(0, 0);
            this.spbTabSimple.Name = "spbTabSimple";
            this.spbTabSimple.Size = new Size(81, 50);
            this.spbTabSimple.TabIndex = 0;
            this.spbTabSimple.ButtonClicked += new SpoonButton.ButtonClickedDelegate(this.spbTabSimple_ButtonClicked);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.DimGray;
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 189);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(240, 1);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // spbMinimize
            // 
            this.spbMinimize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.spbMinimize.BackColor1 = Color.FromArgb(84, 148, 84);
            this.spbMinimize.BackColor2 = Color.FromArgb(84, 148, 84);
            this.spbMinimize.Location = new Point(199, 0);
            this.spbMinimize.Name = "spbMinimize";
            this.spbMinimize.Size = new Size(40, 15);
            this.spbMinimize.TabIndex = 12;
            this.spbMinimize.ButtonClicked += new SpoonButton.ButtonClickedDelegate(this.spbMinimize_ButtonClicked);
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = AnchorStyles.None;
            this.checkBox1.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.checkBox1.Location = new Point(8, 147);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(92, 20);
            this.checkBox1.TabIndex = 30;
            this.checkBox1.Text = "hidden...";
            this.checkBox1.Visible = false;
            // 
            // SpoonAlarmHome
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.DarkSeaGreen;
            this.ClientSize = new Size(240, 240);
            this.Controls.Add(this.spbMinimize);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.wndMainTab);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblSpoonAlarm);
            this.Location = new Point(0, 0);
            this.Name = "SpoonAlarmHome";
            this.Text = "SpoonAlarm";
            this.WindowState = FormWindowState.Maximized;
            this.Deactivate += new EventHandler(this.SpoonAlarmHome_Deactivate);
            this.Closed += new EventHandler(this.SpoonAlarmHome_Closed);
            this.Resize += new EventHandler(this.SpoonAlarmHome_Resize);
            this.Activated += new EventHandler(this.SpoonAlarmHome_Activated);
            this.Load += new EventHandler(this.SpoonAlarmHome_Load);
            this.pnlSimple.ResumeLayout(false);
            this.wndMainTab.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.pnlCountDown.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Starts SpoonAlarmHome against a fresh settings file and checks both what the form shows and what
 * AlertsManager saves. Helpers press the form's own buttons, set the editors' pickers, read saved
 * values back through a new AlertsManager or straight from the XML, and ask the shell whether the
 * tray icon is present. Several tests close the form and start a new one to prove that values
 * survive a restart. The time comparisons depend on the form showing times in the current
 * culture's short pattern.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace SpoonAlarm.Tests
{
    public class HomeTests : FreshSettings
    {
        /// <summary>
        /// The form shows alarm times in this pattern, so expected times are formatted the same
        /// way.
        /// </summary>
        static readonly string TimeFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;

        [DllImport("coredll.dll")]
        static extern IntPtr GetForegroundWindow();

        static SpoonAlarmHome Start()
        {
            SpoonAlarmHome home = new SpoonAlarmHome();
            home.Show();
            return home;
        }

        static string SavedValue(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(ProgramFolder, AlertsManager.XML_FILE));
            // The path is relative to the root element, for example "Alert/Handle1"; a missing
            // node makes the InnerText access throw.
            return doc.DocumentElement.SelectSingleNode(path).InnerText;
        }

        /// <summary>
        /// Opens the time editor with the big button, sets the time and applies it.
        /// </summary>
        static void ApplyAlarmTime(SpoonAlarmHome home, DateTime time)
        {
            // The big button opens the time editor; Apply takes the picker's value and arms the
            // alarm.
            Find<SpoonButton>(home, "spbSimpleButton").Click();
            wndTimeControl editor = Find<wndTimeControl>(home, "wndTimeControl");
            Find<DateTimePicker>(editor, "dateTimePicker1").Value = time;
            Find<SpoonButton>(editor, "spbApply").Click();
        }

        static string SaveSound()
        {
            AlertsManager settings = Saved();
            // The sound is saved before the form starts, so the form picks it up when it loads the
            // file.
            settings.DefaultSoundFile = NewFile("wake.mp3");
            settings.SaveToXML();
            return settings.DefaultSoundFile;
        }

        static DateTime TomorrowAt(DateTime time)
        {
            // Keeps only hour and minute, so 08:14:37 today becomes 08:14:00 tomorrow, which
            // matches the alarm the form arms.
            return DateTime.Today.AddDays(1).AddHours(time.Hour).AddMinutes(time.Minute);
        }

        [Fact]
        public void StartShowsTheAlarmPageTicksTheClockAndSwitchesPages()
        {
            using (SpoonAlarmHome home = Start())
            {
                Assert.Equal(0, Find<TabControl>(home, "wndMainTab").SelectedIndex);
                Assert.Equal("Click To Configure", Find<SpoonButton>(home, "spbSimpleButton").Text);
                Assert.Equal("Next Alarm: (Off)", Find<Label>(home, "lblNextAlarmTime").Text);

                // Activation starts the clock, which is why the test raises it before reading
                // lblNow.
                Raise(home, "OnActivated");
                Label now = Find<Label>(home, "lblNow");
                string first = now.Text;
                Assert.StartsWith("Now: " + DateTime.Now.ToShortDateString(), first);
                // Waits up to 15 × 100 ms while pumping messages, so the clock's timer can tick
                // and change the text.
                for (int i = 0; i < 15 && now.Text == first; i++)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                }
                Assert.NotEqual(first, now.Text);

                Find<SpoonButton>(home, "spbTabGeneral").Click();
                // The general page is tab index 2, and the selected tab's button switches to white
                // text.
                Assert.Equal(2, Find<TabControl>(home, "wndMainTab").SelectedIndex);
                Assert.Equal(Color.White, Find<SpoonButton>(home, "spbTabGeneral").TextForeColor);
                Assert.NotEqual(Color.White, Find<SpoonButton>(home, "spbTabSimple").TextForeColor);
            }
        }

        [Fact]
        public void ApplyArmsTheNextOccurrenceAndARestartShowsIt()
        {
            string sound = SaveSound();
            // A time one minute in the past has to be armed for the same time tomorrow.
            DateTime passed = DateTime.Now.AddMinutes(-1);

            using (SpoonAlarmHome home = Start())
            {
                ApplyAlarmTime(home, passed);
                Assert.Equal("Next Alarm: Tomorrow", Find<Label>(home, "lblNextAlarmTime").Text);
                Assert.Equal(0, Find<wndSlider>(home, "wndSliderAlarm").Priority);
            }

            Alert alert = Saved().GetNextAlert();
            Assert.Equal(TomorrowAt(passed), alert.AlarmTime);
            Assert.Equal(sound, alert.File);
            // After Apply both saved handles are non-zero, which shows that the alarm was handed
            // to the system.
            Assert.NotEqual("0", SavedValue("Alert/Handle1"));
            Assert.NotEqual("0", SavedValue("Alert/Handle2"));
            using (SpoonAlarmHome home = Start())
            {
                // A new form reads the saved alarm and shows its time on the big button.
                Assert.Equal(TomorrowAt(passed).ToString(TimeFormat), Find<SpoonButton>(home, "spbSimpleButton").Text);
                Assert.Equal("Next Alarm: Tomorrow", Find<Label>(home, "lblNextAlarmTime").Text);
            }
        }

        [Fact]
        public void SliderOffKeepsTheTimeAndOnArmsItAgain()
        {
            string sound = SaveSound();
            DateTime passed = DateTime.Now.AddMinutes(-1);

            using (SpoonAlarmHome home = Start())
            {
                ApplyAlarmTime(home, passed);
                Panel track = Find<Panel>(Find<wndSlider>(home, "wndSliderAlarm"), "pnlVolume");

                // A tap near the right end switches the alarm off but keeps it, moved to yesterday
                // at the same time, with Handle1 saved as 0.
                Tap(track, track.Width - 5);
                Assert.Equal("Next Alarm: (Off)", Find<Label>(home, "lblNextAlarmTime").Text);
                Assert.Equal(TomorrowAt(passed).ToString(TimeFormat), Find<SpoonButton>(home, "spbSimpleButton").Text);
                Alert off = Saved().GetNextAlert();
                Assert.True(off.AlarmTime < DateTime.Now);
                Assert.Equal(passed.ToString(TimeFormat), off.AlarmTime.ToString(TimeFormat));
                Assert.Equal("0", SavedValue("Alert/Handle1"));

                // A tap near the left end arms the same time again for tomorrow.
                Tap(track, 5);
                Assert.Equal("Next Alarm: Tomorrow", Find<Label>(home, "lblNextAlarmTime").Text);
                Assert.Equal(TomorrowAt(passed), Saved().GetNextAlert().AlarmTime);
                Assert.NotEqual("0", SavedValue("Alert/Handle1"));

                // Dragging the knob itself past its right edge turns the alarm off on release.
                Panel knob = Find<Panel>(Find<wndSlider>(home, "wndSliderAlarm"), "pnlBar");
                // The pointer position goes in LParam with x in the low 16 bits and y in the high
                // bits, so 5 | (5 << 16) is the point (5, 5).
                Send(knob.Handle, WM_LBUTTONDOWN, 1, 5 | (5 << 16));
                Send(knob.Handle, 0x0200, 1, (knob.Width + 5) | (5 << 16));
                Send(knob.Handle, WM_LBUTTONUP, 0, 5 | (5 << 16));
                Assert.Equal("Next Alarm: (Off)", Find<Label>(home, "lblNextAlarmTime").Text);
            }
        }

        [Fact]
        public void WithoutASoundTheAlarmAsksForOneAndACancelArmsNothing()
        {
            string message = null;
            using (SpoonAlarmHome home = Start())
            {
                WhileModal(() => ApplyAlarmTime(home, DateTime.Now), form =>
                {
                    if (form.Text == "Open")
                        form.DialogResult = DialogResult.Cancel;
                    else
                    {
                        message = MessageText(form);
                        form.Close();
                    }
                });
                Assert.Equal("Please select an mp3 file.", message);
                Assert.Equal("Click To Configure", Find<SpoonButton>(home, "spbSimpleButton").Text);
            }
            Assert.Null(Saved().GetNextAlert());
        }

        [Fact]
        public void CountdownEndsAfterTheSpanSliderOffRemovesItAndOnRestartsTheSpan()
        {
            string sound = SaveSound();
            TimeSpan span = new TimeSpan(1, 30, 0);

            using (SpoonAlarmHome home = Start())
            {
                Find<SpoonButton>(home, "spbTabCountdown").Click();
                Find<SpoonButton>(home, "spbCountdownButton").Click();
                wndCountdownControl editor = Find<wndCountdownControl>(home, "wndCountdownControl");
                // The editor shows hours in the seconds field and minutes in the minutes field.
                Find<DateTimePicker>(editor, "dateTimePicker1").Value = DateTime.Today.AddMinutes(span.Minutes).AddSeconds(span.Hours);
                Find<SpoonButton>(editor, "spbApply").Click();

                DateTime end = DateTime.Now + span;
                // The end is checked against a 2 s window, which allows for the time spent between
                // the click and this reading.
                Assert.InRange(Saved().GetNextAlertCountdown().AlarmTime, end.AddSeconds(-2), end);
                Assert.Equal(span, Saved().LastCountdownTimeSpan);
                Assert.StartsWith("Countdown Clock: (Ends To", Find<Label>(home, "lblNextCountdownTime").Text);
                // At least part of a second has gone by, so the button already shows 1:29 and some
                // seconds.
                Assert.StartsWith("1:29:", Find<SpoonButton>(home, "spbCountdownButton").Text);

                Panel track = Find<Panel>(Find<wndSlider>(home, "wndSliderCountdown"), "pnlVolume");
                Tap(track, track.Width - 5);
                // Switching the countdown off removes it, so the saved countdown is null, not
                // moved to the past.
                Assert.Null(Saved().GetNextAlertCountdown());
                Assert.Equal("Countdown Clock: (Off)", Find<Label>(home, "lblNextCountdownTime").Text);

                // Waiting over a second shows that switching on again starts the whole span from
                // the tap, not from the earlier end.
                Thread.Sleep(1100);
                Tap(track, 5);
                end = DateTime.Now + span;
                Assert.InRange(Saved().GetNextAlertCountdown().AlarmTime, end.AddSeconds(-2), end);
            }
        }

        [Fact]
        public void TheHalfHourStepsKeepADayOrMoreOfHours()
        {
            using (SpoonAlarmHome home = Start())
            {
                Find<SpoonButton>(home, "spbTabCountdown").Click();
                Find<SpoonButton>(home, "spbCountdownButton").Click();
                wndCountdownControl editor = Find<wndCountdownControl>(home, "wndCountdownControl");
                DateTimePicker picker = Find<DateTimePicker>(editor, "dateTimePicker1");
                // Thirty seconds in the picker read as 30 hours; the step buttons move it by half
                // an hour, from 30h:00m to 30h:30m and back.
                picker.Value = DateTime.Today.AddSeconds(30);
                Find<SpoonButton>(editor, "spbNextFixed").Click();
                Assert.Equal("30h:30m", picker.Text);
                Find<SpoonButton>(editor, "spbPrevFixed").Click();
                Assert.Equal("30h:00m", picker.Text);
            }
        }

        [Fact]
        public void TheChosenSoundShowsOnEveryPageIsSavedAndRearmsTheAlarm()
        {
            AlertsManager settings = Saved();
            settings.DefaultSoundFile = NewFile("old.mp3");
            // An alarm armed with the old sound shows whether choosing a new one re-arms it with
            // that file.
            settings.SetupNextAlarm("SpoonAlarm is up!", DateTime.Now.AddHours(2), settings.DefaultSoundFile);
            settings.SaveToXML();
            string sound = NewFile("new.mp3");

            using (SpoonAlarmHome home = Start())
            {
                WhileModal(() => Find<SpoonButton>(home, "spbSelectSound").Click(), form => ChooseFile(form, sound));
                // The same sound text appears on the general, alarm and countdown pages.
                Assert.Equal("Sound: " + sound, Find<Label>(home, "lblGlobalSoundFile").Text);
                Assert.Equal("Sound: " + sound, Find<Label>(home, "lblSimpleSoundFile").Text);
                Assert.Equal("Sound: " + sound, Find<Label>(home, "lblCountdownSoundFile").Text);
            }

            Assert.Equal(sound, Saved().DefaultSoundFile);
            Assert.Equal(sound, Saved().GetNextAlert().File);
            using (SpoonAlarmHome home = Start())
                Assert.Equal("Sound: " + sound, Find<Label>(home, "lblGlobalSoundFile").Text);
        }

        [Fact]
        public void SnoozeAndRecurringSurviveARestart()
        {
            using (SpoonAlarmHome home = Start())
            {
                // The 10-minute choice matches the default snooze when no file values have been
                // loaded.
                Assert.True(Find<RadioButton>(home, "rad10").Checked);
                Find<RadioButton>(home, "rad30").PerformClick();
                // The checkbox is clicked through its OnClick handler, and the new value is
                // expected back after the restart.
                Raise(Find<CheckBox>(home, "chkRecurring"), "OnClick");
            }

            using (SpoonAlarmHome home = Start())
            {
                Assert.True(Find<RadioButton>(home, "rad30").Checked);
                Assert.True(Find<CheckBox>(home, "chkRecurring").Checked);
            }
        }

        [Fact]
        public void ReactivatingAfterAMinuteReloadsTheFile()
        {
            using (SpoonAlarmHome home = Start())
            {
                AlertsManager other = Saved();
                // A second AlertsManager writes a new snooze while the form is open, to see when
                // the form reloads the file.
                other.Snooze = 60;
                other.SaveToXML();

                Raise(home, "OnActivated");
                // An activation right after start still shows 10, so the file is not read again.
                Assert.True(Find<RadioButton>(home, "rad10").Checked);

                Raise(home, "OnDeactivate");
                // Setting the private last-active time two minutes back makes the next activation
                // reload and show 60.
                typeof(SpoonAlarmHome).GetField("m_datLastActiveTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .SetValue(home, DateTime.Now.AddMinutes(-2));
                Raise(home, "OnActivated");
                Assert.True(Find<RadioButton>(home, "rad60").Checked);
            }
        }

        [Fact]
        public void TheTrayIconIsAddedShowsTheWindowAndIsRemoved()
        {
            using (SpoonAlarmHome home = Start())
            {
                CheckBox box = Find<CheckBox>(home, "chkTrayIcon");
                Raise(box, "OnClick");
                Assert.True(Saved().ShowTrayIcon);
                IntPtr hwnd = TrayIconWindow(home);
                Assert.True(TrayIconShown(hwnd));

                home.Hide();
                // The message number equals the tray manager's callback message, with the
                // left-button message in LParam, as the shell sends for a tap.
                Send(hwnd, 0x0401, 0, WM_LBUTTONDOWN);
                Assert.True(home.Visible);

                Raise(box, "OnClick");
                Assert.False(Saved().ShowTrayIcon);
                // The same window handle no longer has an icon, so the second click removed it.
                Assert.False(TrayIconShown(hwnd));
            }

            AlertsManager settings = Saved();
            // Saving the option before start checks that the form adds the icon by itself while
            // loading.
            settings.SetTrayIconAndSaveXML(true);
            IntPtr hwndAtStart;
            using (SpoonAlarmHome home = Start())
            {
                Assert.True(Find<CheckBox>(home, "chkTrayIcon").Checked);
                hwndAtStart = TrayIconWindow(home);
                Assert.True(TrayIconShown(hwndAtStart));
                home.Close();
            }
            // Closing the form removes the icon it added at start.
            Assert.False(TrayIconShown(hwndAtStart));
        }

        static IntPtr TrayIconWindow(SpoonAlarmHome home)
        {
            object manager = Field(home, "m_objTrayManager");
            // Reads the private tray manager and its message window through the shared Field
            // helper, since only that window's handle identifies the icon.
            return ((Microsoft.WindowsCE.Forms.MessageWindow)Field(manager, "m_objMsgWindow")).Hwnd;
        }

        [StructLayout(LayoutKind.Sequential)]
        struct NOTIFYICONDATA
        {
            public int cbSize;
            public IntPtr hWnd;
            public uint uID;
            public uint uFlags;
            public uint uCallbackMessage;
            public IntPtr hIcon;
        }

        [DllImport("coredll.dll")]
        static extern bool Shell_NotifyIcon(uint dwMessage, ref NOTIFYICONDATA data);

        /// <summary>
        /// NIM_MODIFY succeeds only for an icon that is in the tray (the program's icon has id 1).
        /// </summary>
        static bool TrayIconShown(IntPtr hwnd)
        {
            NOTIFYICONDATA data = new NOTIFYICONDATA { hWnd = hwnd, uID = 1 };
            // cbSize has to match the struct's size for the shell to accept the call.
            data.cbSize = Marshal.SizeOf(data);
            return Shell_NotifyIcon(1, ref data);
        }

        [Fact]
        public void TheAboutLinkOpensTheAboutBox()
        {
            Form shown = null;
            string version = null;
            using (SpoonAlarmHome home = Start())
            {
                WhileModal(() => Raise(Find<LinkLabel>(home, "linkLabel1"), "OnClick"), form =>
                {
                    shown = form;
                    // Reads the label straight from the dialog's controls before closing it, so
                    // the text is checked from the box actually shown.
                    version = form.Controls.Find("lblVersion", false)[0].Text;
                    form.Close();
                });
            }
            Assert.IsType<frmAbout>(shown);
            Assert.Equal("SpoonAlarm Version 2.0", version);
        }

        [Fact]
        public void MinimizeBringsTheDesktopToTheFront()
        {
            using (SpoonAlarmHome home = Start())
            {
                Find<SpoonButton>(home, "spbMinimizeClone1").Click();
                // After the minimize button, the foreground window handle is expected to be
                // exactly 1.
                Assert.Equal((IntPtr)1, GetForegroundWindow());
            }
        }
    }
}

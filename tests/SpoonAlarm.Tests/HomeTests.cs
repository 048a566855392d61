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
            return doc.DocumentElement.SelectSingleNode(path).InnerText;
        }

        /// <summary>
        /// Opens the time editor with the big button, sets the time and applies it.
        /// </summary>
        static void ApplyAlarmTime(SpoonAlarmHome home, DateTime time)
        {
            Find<SpoonButton>(home, "spbSimpleButton").Click();
            wndTimeControl editor = Find<wndTimeControl>(home, "wndTimeControl");
            Find<DateTimePicker>(editor, "dateTimePicker1").Value = time;
            Find<SpoonButton>(editor, "spbApply").Click();
        }

        static DateTime TomorrowAt(DateTime time)
        {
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

                Raise(home, "OnActivated");
                Label now = Find<Label>(home, "lblNow");
                string first = now.Text;
                Assert.StartsWith("Now: " + DateTime.Now.ToShortDateString(), first);
                for (int i = 0; i < 15 && now.Text == first; i++)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                }
                Assert.NotEqual(first, now.Text);

                Find<SpoonButton>(home, "spbTabGeneral").Click();
                Assert.Equal(2, Find<TabControl>(home, "wndMainTab").SelectedIndex);
                Assert.Equal(Color.White, Find<SpoonButton>(home, "spbTabGeneral").TextForeColor);
                Assert.NotEqual(Color.White, Find<SpoonButton>(home, "spbTabSimple").TextForeColor);
            }
        }

        [Fact]
        public void ApplyArmsTheNextOccurrenceAndARestartShowsIt()
        {
            AlertsManager settings = Saved();
            settings.DefaultSoundFile = NewFile("wake.mp3");
            settings.SaveToXML();
            DateTime passed = DateTime.Now.AddMinutes(-1);

            using (SpoonAlarmHome home = Start())
            {
                ApplyAlarmTime(home, passed);
                Assert.Equal("Next Alarm: Tomorrow", Find<Label>(home, "lblNextAlarmTime").Text);
                Assert.Equal(0, Find<wndSlider>(home, "wndSliderAlarm").Priority);
            }

            Alert alert = Saved().GetNextAlert();
            Assert.Equal(TomorrowAt(passed), alert.AlarmTime);
            Assert.Equal(settings.DefaultSoundFile, alert.File);
            Assert.NotEqual("0", SavedValue("Alert/Handle1"));
            Assert.NotEqual("0", SavedValue("Alert/Handle2"));
            using (SpoonAlarmHome home = Start())
            {
                Assert.Equal(TomorrowAt(passed).ToString(TimeFormat), Find<SpoonButton>(home, "spbSimpleButton").Text);
                Assert.Equal("Next Alarm: Tomorrow", Find<Label>(home, "lblNextAlarmTime").Text);
            }
        }

        [Fact]
        public void SliderOffKeepsTheTimeAndOnArmsItAgain()
        {
            AlertsManager settings = Saved();
            settings.DefaultSoundFile = NewFile("wake.mp3");
            settings.SaveToXML();
            DateTime passed = DateTime.Now.AddMinutes(-1);

            using (SpoonAlarmHome home = Start())
            {
                ApplyAlarmTime(home, passed);
                Panel track = Find<Panel>(Find<wndSlider>(home, "wndSliderAlarm"), "pnlVolume");

                Tap(track, track.Width - 5);
                Assert.Equal("Next Alarm: (Off)", Find<Label>(home, "lblNextAlarmTime").Text);
                Assert.Equal(TomorrowAt(passed).ToString(TimeFormat), Find<SpoonButton>(home, "spbSimpleButton").Text);
                Alert off = Saved().GetNextAlert();
                Assert.True(off.AlarmTime < DateTime.Now);
                Assert.Equal(passed.ToString(TimeFormat), off.AlarmTime.ToString(TimeFormat));
                Assert.Equal("0", SavedValue("Alert/Handle1"));

                Tap(track, 5);
                Assert.Equal("Next Alarm: Tomorrow", Find<Label>(home, "lblNextAlarmTime").Text);
                Assert.Equal(TomorrowAt(passed), Saved().GetNextAlert().AlarmTime);
                Assert.NotEqual("0", SavedValue("Alert/Handle1"));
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
                    if (OpenFileDialogForm(form))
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

        static bool OpenFileDialogForm(Form form)
        {
            return form.Text == "Open";
        }
    }
}

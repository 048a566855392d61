/*
 * Tests check three things: that alarm and countdown settings survive a save and a fresh load,
 * that a wakeup request file is reported exactly once, and that the recurring-alarm form moves
 * times between each day's picker and its link. Every class derives from FreshSettings and works
 * with files under ProgramFolder. The tests read that folder's XML directly, so they depend on the
 * element names AlertsManager writes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace SpoonAlarm.Tests
{
    public class AlertsManagerTests : FreshSettings
    {
        [Fact]
        public void TheAlarmAndTheCountdownKeepTheirOwnTextFileAndHandles()
        {
            AlertsManager manager = Saved();
            manager.SetupNextAlarm("alarm", DateTime.Now.AddHours(3), "alarm.mp3");
            manager.SetupNextAlarmCountDown("countdown", DateTime.Now.AddHours(1), "countdown.mp3");
            manager.SaveToXML();

            Alert alarm = Saved().GetNextAlert();
            Alert countdown = Saved().GetNextAlertCountdown();
            Assert.Equal("alarm", alarm.DialogText);
            Assert.Equal("countdown", countdown.DialogText);
            Assert.Equal("countdown.mp3", countdown.File);

            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(ProgramFolder, AlertsManager.XML_FILE));
            XmlNode root = doc.DocumentElement;
            // Alarm and countdown must each be saved with their own Handle1 value. If they shared
            // one, clearing one notification would also drop the other.
            Assert.NotEqual(root.SelectSingleNode("Alert/Handle1").InnerText, root.SelectSingleNode("Countdown/Handle1").InnerText);

            AlertsManager reloaded = Saved();
            // Clearing the countdown and saving must remove its whole element while leaving the
            // alarm's handle untouched.
            reloaded.ClearCountdownNotifications(true);
            reloaded.SaveToXML();
            doc.Load(Path.Combine(ProgramFolder, AlertsManager.XML_FILE));
            Assert.Null(doc.DocumentElement.SelectSingleNode("Countdown"));
            // root was taken before the reload and still holds the first file's nodes, so this
            // compares the old alarm handle with the new one.
            Assert.Equal(root.SelectSingleNode("Alert/Handle1").InnerText, doc.DocumentElement.SelectSingleNode("Alert/Handle1").InnerText);
        }

        [Fact]
        public void TheFirstLoadWritesDefaultsAndAReloadWithoutTheFileChangesNothing()
        {
            AlertsManager manager = new AlertsManager("SpoonAlarm.exe");
            // When the file is missing, false loads without creating it, as the next assert shows.
            manager.LoadFromXML(false);
            Assert.False(File.Exists(Path.Combine(ProgramFolder, AlertsManager.XML_FILE)));

            // With true, the missing file is written out with the defaults checked below: snooze
            // 10, an empty sound file and no alarm.
            manager.LoadFromXML(true);
            Assert.Equal(10, Saved().Snooze);
            Assert.Equal("", Saved().DefaultSoundFile);
            Assert.Null(Saved().GetNextAlert());

            manager.Snooze = 30;
            File.Delete(Path.Combine(ProgramFolder, AlertsManager.XML_FILE));
            // A reload that finds no file must leave in-memory values alone, so the unsaved snooze
            // of 30 survives.
            manager.LoadFromXML(false);
            Assert.Equal(30, manager.Snooze);
        }
    }

    public class WakeupTests : FreshSettings
    {
        static readonly string WakeupFile = Path.Combine(ProgramFolder, XMLWakupTest.APP_XML_WAKEUP_FILE);

        [Fact]
        public void AWakeupRequestIsReportedOnce()
        {
            File.WriteAllText(WakeupFile, "<SpWakeupRoot><WakeupNow>True</WakeupNow></SpWakeupRoot>");
            // The check consumes the request, so an unchanged file reports false on the second
            // call.
            Assert.True(XMLWakupTest.IsWakeUpRequired());
            Assert.False(XMLWakupTest.IsWakeUpRequired());

            File.WriteAllText(WakeupFile, "<SpWakeupRoot><WakeupNow>true</WakeupNow></SpWakeupRoot>");
            // Only the exact text "True" counts; lowercase "true" is not a request.
            Assert.False(XMLWakupTest.IsWakeUpRequired());
            File.Delete(WakeupFile);
            // A missing file means no wakeup and does not throw.
            Assert.False(XMLWakupTest.IsWakeUpRequired());
        }

        [Fact]
        public void AppWakeupTestSeesItsNamedEventSetByTheNotification()
        {
            // The finally block resets the static handles even when an assert fails.
            try
            {
                // A time two seconds ahead must be accepted, with 0 returned.
                Assert.Equal(0, UserNotifications.AppWakeupTest(@"\\.\Notifications\NamedEvents\{1DAB9640-AA86-4b23-A03E-72CBA74FECD9}", "", DateTime.Now.AddSeconds(2)));
                // The program run is a notification of its own beside the dialog.
                Assert.NotEqual(UserNotifications.m_hNextEventNotification, UserNotifications.m_hNextEventAction);
            }
            finally
            {
                // The test leaves its handles set, and later notifications would replace its own.
                UserNotifications.m_hNextEventNotification = IntPtr.Zero;
                UserNotifications.m_hNextEventAction = IntPtr.Zero;
            }
        }
    }

    public class RecurringTests : FreshSettings
    {
        [Fact]
        public void ADayTogglesItsLinkUncoversThePickerAndApplyShowsEachDaysTime()
        {
            using (SpoonAlarmRecurring form = new SpoonAlarmRecurring())
            {
                form.Show();
                Control[] monday = { Find<Label>(form, "lblMon"), Find<DateTimePicker>(form, "dtpMon"), Find<Panel>(form, "pnlMon").Controls.OfType<LinkLabel>().Single() };

                // Tapping the day's picture twice must switch its label, picker and link off and
                // then back on.
                Tap(Find<PictureBox>(form, "picMon"), 5);
                Assert.All(monday, c => Assert.False(c.Enabled));
                Tap(Find<PictureBox>(form, "picMon"), 5);
                Assert.All(monday, c => Assert.True(c.Enabled));

                // Clicking the link hides it so that the picker underneath can be edited.
                Raise(monday[2], "OnClick");
                Assert.False(monday[2].Visible);
                ((DateTimePicker)monday[1]).Value = DateTime.Today.AddHours(7).AddMinutes(30);
                // 0x0100 is WM_KEYDOWN. Pressing Return in the picker must bring the link back,
                // showing the picker's time.
                Send(monday[1].Handle, 0x0100, (int)Keys.Return, 0);
                Assert.True(monday[2].Visible);
                Assert.Equal(monday[1].Text, monday[2].Text);

                ((DateTimePicker)monday[1]).Value = DateTime.Today.AddHours(8);
                // The first menu item applies every day. Sunday was never edited, yet its link
                // must still match its picker.
                form.Menu.MenuItems[0].PerformClick();
                Assert.Equal(monday[1].Text, monday[2].Text);
                Assert.Equal(Find<DateTimePicker>(form, "dtpSun").Text, Find<Panel>(form, "pnlSun").Controls.OfType<LinkLabel>().Single().Text);
            }
        }
    }
}

/*
 * Drives frmMain through its menu, its date and time pickers and the power broadcast message, then
 * reads private fields to check the outcome. Menu items are found by their text through a
 * recursive search, and modal dialogs are answered from callbacks passed to WhileModal. The sound
 * is an executable script that leaves a marker file when it runs, so a test can tell that the
 * alarm played. ResumeInTheAlarmMinute sends a resume broadcast in the minute the pickers show;
 * the first two tests build on this. The last tests use the power classes directly, with no form.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SpoonAlarm.Tests
{
    /// <summary>
    /// frmMain, the main form of an earlier version, and the power classes it listens with.
    /// </summary>
    public class FrmMainTests : FreshSettings
    {
        /// <summary>
        /// The message number is sent straight to the form's window; the two codes go in WParam to
        /// say which power event happened.
        /// </summary>
        const int WM_POWERBROADCAST = 0x0218;
        const int PBT_TRANSITION = 0x0001;
        const int PBT_RESUME = 0x0002;

        /// <summary>
        /// Shown so that the window handle exists before messages are sent to it.
        /// </summary>
        static frmMain Start()
        {
            frmMain form = new frmMain();
            form.Show();
            return form;
        }

        static MenuItem Item(Menu menu, string text)
        {
            foreach (MenuItem item in menu.MenuItems)
            {
                // Depth first: an item whose text does not match has its submenus searched, and
                // the first match wins. When nothing matches, null is returned, and Click would
                // then throw a NullReferenceException.
                MenuItem found = item.Text == text ? item : Item(item, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        static void Click(frmMain form, string item)
        {
            Item(form.Menu, item).PerformClick();
        }

        /// <summary>
        /// Clicks a menu item and returns the texts of the message boxes it shows.
        /// </summary>
        static List<string> Messages(frmMain form, string item)
        {
            List<string> messages = new List<string>();
            WhileModal(() => Click(form, item), box =>
            {
                // Each box is closed after its text is read, so the click can return and the next
                // box, if any, is handled.
                messages.Add(MessageText(box));
                box.Close();
            });
            return messages;
        }

        static void SetAlarmTime(frmMain form, DateTime time)
        {
            // The date picker gets only the date and the time picker the full value, because the
            // form keeps day and time in two controls.
            Find<DateTimePicker>(form, "m_wndDate").Value = time.Date;
            Find<DateTimePicker>(form, "m_wndTime").Value = time;
        }

        static string AlarmTime(frmMain form)
        {
            // Reads only hour and minute in 24-hour form, so the seconds in a value just set do
            // not affect the comparisons.
            return Find<DateTimePicker>(form, "m_wndTime").Value.ToString("HH:mm");
        }

        static IntPtr Notification(frmMain form)
        {
            return (IntPtr)Field(form, "m_hNextWakeupNotification");
        }

        /// <summary>
        /// Mono 6.8 cannot hand a document to the desktop's opener, so the sound is a small
        /// program that Process.Start runs; playing it leaves a file beside it.
        /// </summary>
        static string NewSound()
        {
            string path = NewFile("wake.mp3");
            // The script creates "<its own path>.played" when it runs.
            File.WriteAllText(path, "#!/bin/sh\ntouch \"$0.played\"\n");
            // Waits for chmod to finish so the file is executable before the alarm tries to run
            // it.
            Process.Start("chmod", "+x " + path).WaitForExit();
            // Removes any marker left from an earlier run, so only a fresh play counts.
            File.Delete(path + ".played");
            return path;
        }

        static void ChooseSound(frmMain form, string path)
        {
            WhileModal(() => Click(form, "Select Sound..."), dialog =>
            {
                // The file dialog gets the path; any other box, such as the notice about the added
                // file, is simply closed.
                if (dialog.Text == "Open")
                    ChooseFile(dialog, path);
                else
                    dialog.Close();
            });
        }

        /// <summary>
        /// Sends a resume broadcast in the minute the pickers show, as the device does when the
        /// alarm wakes it.
        /// </summary>
        static string ResumeInTheAlarmMinute(frmMain form)
        {
            // Near the end of a minute this waits 3 s; for example, at 12:04:58 it goes on at
            // 12:05:01, so setting the pickers and sending the broadcast fall in the same minute.
            if (DateTime.Now.Second > 57)
                Thread.Sleep(3000);
            DateTime now = DateTime.Now;
            SetAlarmTime(form, now);
            Send(form.Handle, WM_POWERBROADCAST, PBT_RESUME, 0);
            // The minute is returned from the same reading that set the pickers, so callers
            // compare against exactly what was shown.
            return now.ToString("HH:mm");
        }

        [Fact]
        public void AResumeInTheAlarmMinuteRingsAndArmsTheNextRingFiveMinutesLater()
        {
            using (frmMain form = Start())
            {
                string sound = NewSound();
                ChooseSound(form, sound);
                PowerManager power = (PowerManager)Field(form, "powerManager1");
                int resumes = 0;
                List<PowerManager.PowerStatusInfo> snapshots = new List<PowerManager.PowerStatusInfo>();
                // Counts resume events and records every status snapshot, so the second broadcast
                // can be told apart from the first.
                power.PowerStateResume += (s, e) => resumes++;
                power.PowerStatusInfoChanged += (s, e) => snapshots.Add(e.PowerStatusInfo);

                string minute = ResumeInTheAlarmMinute(form);
                Assert.Equal(1, resumes);
                Assert.Single(snapshots);
                // The ring re-arms five minutes on, for example from 07:30 to 07:35.
                Assert.Equal(DateTime.Parse(minute).AddMinutes(5).ToString("HH:mm"), AlarmTime(form));
                Assert.NotEqual(IntPtr.Zero, Notification(form));
                // Polls for up to 50 × 100 ms, that is 5 s, because the sound process runs on its
                // own.
                for (int i = 0; i < 50 && !File.Exists(sound + ".played"); i++)
                    Thread.Sleep(100);
                Assert.True(File.Exists(sound + ".played"));

                // A transition broadcast adds a status snapshot but no resume event.
                Send(form.Handle, WM_POWERBROADCAST, PBT_TRANSITION, 0);
                Assert.Equal(1, resumes);
                Assert.Equal(2, snapshots.Count);
                Assert.Equal(power.PowerStatus.ACLineStatus, snapshots[1].ACLineStatus);
            }
        }

        [Fact]
        public void TheSnoozeCountStopsRearmingAtTheTotal()
        {
            using (frmMain form = Start())
            {
                ChooseSound(form, NewSound());
                // With Once chosen and the alarm applied, a resume in the alarm minute leaves the
                // picker on that minute, so no five-minute re-arm follows.
                Click(form, "Once");
                SetAlarmTime(form, DateTime.Now.AddMinutes(2));
                Click(form, "Apply");

                string minute = ResumeInTheAlarmMinute(form);
                Assert.Equal(minute, AlarmTime(form));
            }
        }

        [Fact]
        public void ApplyRefusesAMissingSoundAndAPastTimeAndChangeDisarms()
        {
            using (frmMain form = Start())
            {
                // With no sound chosen, Apply shows only this message and arms nothing.
                Assert.Equal(new[] { "Please select a song to wake up with.." }, Messages(form, "Apply"));

                ChooseSound(form, NewFile("wake.mp3"));
                SetAlarmTime(form, DateTime.Now.AddMinutes(-5));
                Assert.Equal(new[] { "The time you selected is in the past. Please select another time." }, Messages(form, "Apply"));
                // A zero notification handle means nothing was armed.
                Assert.Equal(IntPtr.Zero, Notification(form));

                SetAlarmTime(form, DateTime.Now.AddMinutes(10));
                Click(form, "Apply");
                Assert.NotEqual(IntPtr.Zero, Notification(form));
                // While armed, the time picker is disabled; Change clears the notification and
                // enables it again.
                Assert.False(Find<DateTimePicker>(form, "m_wndTime").Enabled);

                Click(form, "Change");
                Assert.Equal(IntPtr.Zero, Notification(form));
                Assert.True(Find<DateTimePicker>(form, "m_wndTime").Enabled);
                Assert.NotNull(Item(form.Menu, "Apply"));
            }
        }

        [Fact]
        public void SelectSoundTakesOnlyMp3AndSaysWhichFileWasAdded()
        {
            using (frmMain form = Start())
            {
                List<Form> shown = new List<Form>();
                string wav = NewFile("song.wav");
                WhileModal(() => Click(form, "Select Sound..."), dialog =>
                {
                    shown.Add(dialog);
                    if (dialog.Text == "Open")
                        ChooseFile(dialog, wav);
                    else
                        dialog.Close();
                });
                // shown[0] is the file dialog and shown[1] is the refusal that follows it, so a
                // .wav file never reaches the label.
                Assert.Equal("Please select an MP3 file.", MessageText(shown[1]));
                Assert.Equal("Please select a sound file...", Find<Label>(form, "lblFile").Text);

                // Picking the Blue theme first lets the test check that the added-file dialog
                // takes the form's colour.
                Click(form, "Blue");
                string mp3 = NewFile("song.mp3");
                Form added = null;
                string addedText = null;
                WhileModal(() => Click(form, "Select Sound..."), dialog =>
                {
                    if (dialog.Text == "Open")
                        ChooseFile(dialog, mp3);
                    else
                    {
                        added = dialog;
                        addedText = Find<Label>(dialog, "lblFile").Text;
                        dialog.Close();
                    }
                });
                Assert.IsType<frmFileAdded>(added);
                Assert.Equal(Color.LightSteelBlue, added.BackColor);
                Assert.Contains(mp3, addedText);
                Assert.Equal("File: " + mp3, Find<Label>(form, "lblFile").Text);
            }
        }

        [Fact]
        public void TheAboutBoxShowsInTheChosenColour()
        {
            using (frmMain form = Start())
            {
                Click(form, "Dark Red");
                Form about = null;
                WhileModal(() => Click(form, "About..."), dialog =>
                {
                    about = dialog;
                    dialog.Close();
                });
                Assert.IsType<frmAbout>(about);
                // The Dark Red theme uses this exact colour, and the about box is expected to take
                // it on.
                Assert.Equal(Color.FromArgb(192, 0, 50), about.BackColor);
            }
        }

        [Fact]
        public void APresetSetsItsTimeForTomorrowAfterNoon()
        {
            using (frmMain form = Start())
            {
                Click(form, "06:30 AM");
                Assert.Equal("06:30", AlarmTime(form));
                // The test sends the preset to tomorrow only when the hour is greater than 12, so
                // at 12:40 the expected day is still today, while at 13:05 it is tomorrow.
                DateTime day = DateTime.Now.Hour > 12 ? DateTime.Today.AddDays(1) : DateTime.Today;
                Assert.Equal(day, Find<DateTimePicker>(form, "m_wndDate").Value.Date);
            }
        }

        [Fact]
        public void TheBacklightKeepsThePowerStateItIsSetTo()
        {
            using (Form window = new Form())
            {
                PowerManager power = new PowerManager(window);
                Assert.Equal(PowerState.FullOn, power.PowerState);
                power.PowerState = PowerState.Standby;
                Assert.Equal(PowerState.Standby, power.PowerState);
                // Sets the power state back to FullOn, so later tests start from it.
                power.PowerState = PowerState.FullOn;
            }
        }

        [Fact]
        public void UnknownBatteryValuesReadAsUnknownAndZero()
        {
            // The native stand-in reports no backup battery and unknown life times.
            PowerManager.PowerStatusInfo info = new PowerStatus().GetPowerInfo();
            // Unknown readings come through as PowerStatusInfo.Unknown for the status and as 0 for
            // the life times.
            Assert.Equal(PowerStatusInfo.Unknown, info.BackupBatteryStatus);
            Assert.Equal(0, info.BatteryLifeTime);
            Assert.Equal(0, info.BackupBatteryFullLifeTime);
        }
    }
}

/*
 * Runs a one-shot alarm form. The user picks a date, time, MP3 file, snooze count and colour, and
 * Apply arms the alarm by registering a timed notification and locking the pickers. The picker
 * values are the shared state: SetupNextAlarm reads them to schedule, and WakeUp reads them again
 * when the power manager reports a resume, so they must still hold the armed time. When the
 * current minute matches, WakeUp opens the sound file and, while snoozes remain, moves the pickers
 * five minutes ahead and schedules again. A one-second timer refreshes the clock label only while
 * the form is active.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Resources;

namespace SpoonAlarm
{
	/// <summary>
	/// Summary description for frmMain.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem m_mnuApply;
		private System.Windows.Forms.MenuItem m_mnuMenu;
		private System.Windows.Forms.DateTimePicker m_wndTime;
		private System.ComponentModel.IContainer components;
		private PowerManager powerManager1;
		private System.Windows.Forms.MenuItem m_mnuClear;
		private System.Windows.Forms.MenuItem m_mnuSelectSound;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		/// <summary>
		/// Stays empty until a sound is chosen, and Apply refuses to arm while it is empty.
		/// </summary>
		private string m_strFile = "";
		/// <summary>
		/// Counts how many times the alarm has fired since the last Apply. WakeUp compares it with
		/// m_iTotalSnooze.
		/// </summary>
		private int m_iCurrentSnooze;
		/// <summary>
		/// The default of 3 matches mnuSnooze3, which starts checked.
		/// </summary>
		private int m_iTotalSnooze = 3;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.Label lblFile;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem mnuSnooze1;
		private System.Windows.Forms.MenuItem mnuSnooze3;
		private System.Windows.Forms.MenuItem mnuSnooze5;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.Label lblNow;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem mnuGreen;
		private System.Windows.Forms.MenuItem mnuBlue;
		private System.Windows.Forms.MenuItem mnuRed;
		private System.Windows.Forms.MenuItem mnuBlack;
		private System.Windows.Forms.MenuItem mnuKhaki;
		private System.Windows.Forms.MenuItem mnuYellow;
		/// <summary>
		/// Holds the handle returned by UserNotifications.NotifyDialog. It is set to zero here and
		/// passed by reference when the notification is cleared.
		/// </summary>
		protected IntPtr m_hNextWakeupNotification;
		private System.Windows.Forms.DateTimePicker m_wndDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox pictureBox2;
		/// <summary>
		/// Both are loaded in frmMain_Load. pictureBox2_Paint draws m_objIcon2, so painting depends
		/// on Load having run.
		/// </summary>
		private System.Drawing.Icon m_objIcon, m_objIcon2;
		private System.Windows.Forms.MenuItem mnuAbout;
		private System.Windows.Forms.MenuItem mnuBlueDark;
		private System.Windows.Forms.MenuItem mnuDarkRed;
		private System.Windows.Forms.Label lblOn;

		public frmMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_hNextWakeupNotification = IntPtr.Zero;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.m_mnuApply = new System.Windows.Forms.MenuItem();
			this.m_mnuMenu = new System.Windows.Forms.MenuItem();
			this.m_mnuClear = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.mnuSnooze1 = new System.Windows.Forms.MenuItem();
			this.mnuSnooze3 = new System.Windows.Forms.MenuItem();
			this.mnuSnooze5 = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.m_mnuSelectSound = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.mnuGreen = new System.Windows.Forms.MenuItem();
			this.mnuBlue = new System.Windows.Forms.MenuItem();
			this.mnuRed = new System.Windows.Forms.MenuItem();
			this.mnuBlack = new System.Windows.Forms.MenuItem();
			this.mnuKhaki = new System.Windows.Forms.MenuItem();
			this.mnuYellow = new System.Windows.Forms.MenuItem();
			this.mnuBlueDark = new System.Windows.Forms.MenuItem();
			this.mnuDarkRed = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.m_wndTime = new System.Windows.Forms.DateTimePicker();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.lblFile = new System.Windows.Forms.Label();
			this.lblNow = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.m_wndDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer();
			this.label4 = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.powerManager1 = new PowerManager(this);
			this.lblOn = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.m_mnuApply);
			this.mainMenu1.MenuItems.Add(this.m_mnuMenu);
			// 
			// m_mnuApply
			// 
			this.m_mnuApply.Text = "Apply";
			this.m_mnuApply.Click += new System.EventHandler(this.m_mnuApply_Click);
			// 
			// m_mnuMenu
			// 
			this.m_mnuMenu.MenuItems.Add(this.m_mnuClear);
			this.m_mnuMenu.MenuItems.Add(this.menuItem13);
			this.m_mnuMenu.MenuItems.Add(this.menuItem2);
			this.m_mnuMenu.MenuItems.Add(this.menuItem14);
			this.m_mnuMenu.MenuItems.Add(this.menuItem15);
			this.m_mnuMenu.MenuItems.Add(this.m_mnuSelectSound);
			this.m_mnuMenu.MenuItems.Add(this.menuItem16);
			this.m_mnuMenu.MenuItems.Add(this.menuItem17);
			this.m_mnuMenu.MenuItems.Add(this.mnuAbout);
			this.m_mnuMenu.Text = "Menu";
			// 
			// m_mnuClear
			// 
			this.m_mnuClear.Text = "Clear Alarm";
			this.m_mnuClear.Click += new System.EventHandler(this.m_mnuClear_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Text = "-";
			// 
			// menuItem2
			// 
			this.menuItem2.MenuItems.Add(this.menuItem6);
			this.menuItem2.MenuItems.Add(this.menuItem7);
			this.menuItem2.MenuItems.Add(this.menuItem3);
			this.menuItem2.MenuItems.Add(this.menuItem4);
			this.menuItem2.MenuItems.Add(this.menuItem5);
			this.menuItem2.MenuItems.Add(this.menuItem8);
			this.menuItem2.MenuItems.Add(this.menuItem9);
			this.menuItem2.MenuItems.Add(this.menuItem11);
			this.menuItem2.MenuItems.Add(this.menuItem10);
			this.menuItem2.MenuItems.Add(this.menuItem12);
			this.menuItem2.MenuItems.Add(this.menuItem1);
			this.menuItem2.Text = "Pre-Defined";
			// 
			// menuItem6
			// 
			this.menuItem6.Text = "06:00 AM";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Text = "06:30 AM";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Text = "07:00 AM";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Text = "07:30 AM";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Text = "08:00 AM";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Text = "08:30 AM";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Text = "09:00 AM";
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			// 
			// menuItem11
			// 
			this.menuItem11.Text = "09:30 AM";
			this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Text = "10:00 AM";
			this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Text = "10:30 AM";
			this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "11:00 AM";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem14
			// 
			this.menuItem14.MenuItems.Add(this.mnuSnooze1);
			this.menuItem14.MenuItems.Add(this.mnuSnooze3);
			this.menuItem14.MenuItems.Add(this.mnuSnooze5);
			this.menuItem14.Text = "Snooze...";
			// 
			// mnuSnooze1
			// 
			this.mnuSnooze1.Text = "Once";
			this.mnuSnooze1.Click += new System.EventHandler(this.mnuSnooze1_Click);
			// 
			// mnuSnooze3
			// 
			this.mnuSnooze3.Checked = true;
			this.mnuSnooze3.Text = "3 Times";
			this.mnuSnooze3.Click += new System.EventHandler(this.mnuSnooze3_Click);
			// 
			// mnuSnooze5
			// 
			this.mnuSnooze5.Text = "5 Times";
			this.mnuSnooze5.Click += new System.EventHandler(this.mnuSnooze5_Click);
			// 
			// menuItem15
			// 
			this.menuItem15.Text = "-";
			// 
			// m_mnuSelectSound
			// 
			this.m_mnuSelectSound.Text = "Select Sound...";
			this.m_mnuSelectSound.Click += new System.EventHandler(this.m_mnuSelectSound_Click);
			// 
			// menuItem16
			// 
			this.menuItem16.Text = "-";
			// 
			// menuItem17
			// 
			this.menuItem17.MenuItems.Add(this.mnuGreen);
			this.menuItem17.MenuItems.Add(this.mnuBlue);
			this.menuItem17.MenuItems.Add(this.mnuRed);
			this.menuItem17.MenuItems.Add(this.mnuBlack);
			this.menuItem17.MenuItems.Add(this.mnuKhaki);
			this.menuItem17.MenuItems.Add(this.mnuYellow);
			this.menuItem17.MenuItems.Add(this.mnuBlueDark);
			this.menuItem17.MenuItems.Add(this.mnuDarkRed);
			this.menuItem17.Text = "Change Color";
			// 
			// mnuGreen
			// 
			this.mnuGreen.Text = "Green";
			this.mnuGreen.Click += new System.EventHandler(this.mnuGreen_Click);
			// 
			// mnuBlue
			// 
			this.mnuBlue.Text = "Blue";
			this.mnuBlue.Click += new System.EventHandler(this.mnuBlue_Click);
			// 
			// mnuRed
			// 
			this.mnuRed.Text = "Red";
			this.mnuRed.Click += new System.EventHandler(this.mnuRed_Click);
			// 
			// mnuBlack
			// 
			this.mnuBlack.Text = "Gray";
			this.mnuBlack.Click += new System.EventHandler(this.mnuBlack_Click);
			// 
			// mnuKhaki
			// 
			this.mnuKhaki.Text = "Khaki";
			this.mnuKhaki.Click += new System.EventHandler(this.mnuKhaki_Click);
			// 
			// mnuYellow
			// 
			this.mnuYellow.Text = "Yellow";
			this.mnuYellow.Click += new System.EventHandler(this.mnuYellow_Click);
			// 
			// mnuBlueDark
			// 
			this.mnuBlueDark.Text = "Dark Blue";
			this.mnuBlueDark.Click += new System.EventHandler(this.mnuBlueDark_Click);
			// 
			// mnuDarkRed
			// 
			this.mnuDarkRed.Text = "Dark Red";
			this.mnuDarkRed.Click += new System.EventHandler(this.mnuDarkRed_Click);
			// 
			// mnuAbout
			// 
			this.mnuAbout.Text = "About...";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// m_wndTime
			// 
			this.m_wndTime.CalendarFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.m_wndTime.CustomFormat = "HH:mm";
			this.m_wndTime.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
			this.m_wndTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.m_wndTime.Location = new System.Drawing.Point(76, 115);
			this.m_wndTime.Name = "m_wndTime";
			this.m_wndTime.ShowUpDown = true;
			this.m_wndTime.Size = new System.Drawing.Size(156, 36);
			this.m_wndTime.TabIndex = 0;
			this.m_wndTime.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// lblFile
			// 
			this.lblFile.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.lblFile.ForeColor = System.Drawing.Color.Black;
			this.lblFile.Location = new System.Drawing.Point(5, 166);
			this.lblFile.Name = "lblFile";
			this.lblFile.Size = new System.Drawing.Size(196, 20);
			this.lblFile.Text = "Please select a sound file...";
			// 
			// lblNow
			// 
			this.lblNow.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.lblNow.ForeColor = System.Drawing.Color.Black;
			this.lblNow.Location = new System.Drawing.Point(5, 22);
			this.lblNow.Name = "lblNow";
			this.lblNow.Size = new System.Drawing.Size(196, 20);
			this.lblNow.Text = "Date:";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Underline);
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(5, 51);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(106, 20);
			this.label3.Text = "Next alarm at:";
			// 
			// imageList1
			// 
			this.imageList1.Images.Clear();
			this.imageList1.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
			// 
			// m_wndDate
			// 
			this.m_wndDate.CalendarFont = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
			this.m_wndDate.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
			this.m_wndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.m_wndDate.Location = new System.Drawing.Point(76, 72);
			this.m_wndDate.Name = "m_wndDate";
			this.m_wndDate.Size = new System.Drawing.Size(156, 36);
			this.m_wndDate.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(2, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(74, 33);
			this.label1.Text = "Date:";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(1, 115);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(74, 27);
			this.label2.Text = "Time:";
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Underline);
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(5, 5);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(128, 20);
			this.label4.Text = "Now:";
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.pictureBox2.Location = new System.Drawing.Point(182, 3);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(50, 50);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox2_Paint);
			// 
			// powerManager1
			// 
			this.powerManager1.PowerStateResume += new PowerStateResumeEventHandler(this.powerManager1_PowerStateResume);
			// 
			// lblOn
			// 
			this.lblOn.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.lblOn.ForeColor = System.Drawing.Color.Black;
			this.lblOn.Location = new System.Drawing.Point(182, 51);
			this.lblOn.Name = "lblOn";
			this.lblOn.Size = new System.Drawing.Size(50, 20);
			this.lblOn.Text = "(On)";
			this.lblOn.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblOn.Visible = false;
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.ClientSize = new System.Drawing.Size(240, 188);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblOn);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lblNow);
			this.Controls.Add(this.lblFile);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_wndTime);
			this.Controls.Add(this.m_wndDate);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "frmMain";
			this.Text = "SpoonAlarm";
			this.Deactivate += new System.EventHandler(this.frmMain_Deactivate);
			this.Activated += new System.EventHandler(this.frmMain_Activated);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void dateTimePicker2_ValueChanged(object sender, System.EventArgs e)
		{
		}

		private void powerManager1_PowerStateResume(object sender, System.EventArgs e)
		{
			WakeUp();
		}

		delegate void DelegateWakeUp();

		public void WakeUp()
		{
			if (this.InvokeRequired)
			{
				// The resume event can arrive off the UI thread, and the code below touches
				// controls, so it re-enters itself on the form's thread.
				this.Invoke(new DelegateWakeUp(this.WakeUp));
				return;
			}

			// Acts only during the armed minute, with seconds ignored. A resume at any other time
			// does nothing.
			if ((DateTime.Now.Date == m_wndDate.Value.Date) &&
				(DateTime.Now.Hour == m_wndTime.Value.Hour) &&
				(DateTime.Now.Minute == m_wndTime.Value.Minute))
			{
				Activate();
				
				// The count rises before the file check, so a missing file still uses up a firing,
				// and the early return schedules no snooze.
				m_iCurrentSnooze++;

				if (!File.Exists(m_strFile))
				{
					MessageBox.Show("Cannot find file");
					return;
				}

				// Process.Start on a file path opens the file with the application associated with
				// its type.
				Process.Start(m_strFile, "");
				// With 3 snoozes, the firings leave the count at 1, 2 and 3. Only the first two
				// reschedule, so the sound plays three times. With "Once", the count reaches 1 and
				// nothing follows.
				if (m_iCurrentSnooze < m_iTotalSnooze)
				{
					// The pickers must move before SetupNextAlarm, because it builds the time from
					// them and WakeUp later compares against them.
					SetDateControlsValue(DateTime.Now.AddMinutes(5));
					SetupNextAlarm();
				}
			}
		}

		private void m_mnuApply_Click(object sender, System.EventArgs e)
		{
			if (m_strFile == string.Empty)
			{
				MessageBox.Show("Please select a song to wake up with..", "SpoonAlarm");
				return;
			}

			// An enabled date picker means the alarm is not armed, so the past-time check applies
			// only when arming.
			if (m_wndDate.Enabled == true)
			{
				DateTime datWakeup = new DateTime(m_wndDate.Value.Year, m_wndDate.Value.Month, m_wndDate.Value.Day, 
					m_wndTime.Value.Hour, m_wndTime.Value.Minute, 0);
				// Seconds are dropped. At 07:00:30, a 07:00 alarm counts as past and is rejected.
				if (datWakeup < DateTime.Now)
				{
					MessageBox.Show("The time you selected is in the past. Please select another time.", "SpoonAlarm");
					return;
				}
			}

			// Flips the armed state. bVal false means the pickers are now locked and the alarm is
			// on.
			bool bVal = !m_wndDate.Enabled;
			m_wndDate.Enabled = bVal;
			m_wndTime.Enabled = bVal;

			m_iCurrentSnooze = 0;
			// If no item is checked, the value falls through to 5.
			m_iTotalSnooze = (mnuSnooze1.Checked == true) ? 1 : (mnuSnooze3.Checked == true) ? 3 : 5;
				
			if (bVal == false)
			{
				lblOn.Visible = true;
				m_mnuApply.Text = "Change";
				SetupNextAlarm();
			}
			else
			{
				lblOn.Visible = false;
				m_mnuApply.Text = "Apply";
				ClearNotification();
			}
		}

		private void SetDateControlsValue(DateTime datDate)
		{
			// The date goes into the date picker. The time picker gets the full value, and only
			// its hour and minute are read elsewhere.
			m_wndDate.Value = datDate.Date;
			m_wndTime.Value = datDate;
		}

		private void SetupNextAlarm()
		{
			string strTitle = "SpoonAlarm";
			string strText = "Good morning from your SpoonAlarm. Time to wake up!";

			DateTime datNextRun = new DateTime(m_wndDate.Value.Year, m_wndDate.Value.Month, m_wndDate.Value.Day, 
				m_wndTime.Value.Hour, m_wndTime.Value.Minute, 0);

			// The handle is kept so that Clear or Change can remove this notification later.
			m_hNextWakeupNotification = UserNotifications.NotifyDialog(strTitle, strText, datNextRun);
		}

		private void m_mnuSelectSound_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				string strVal = openFileDialog1.FileName;
				// The path is lowered only for the extension test, which accepts names ending in
				// "mp3" or "mpeg" in any case. The original casing is stored below.
				strVal = strVal.ToLower();

				if (!strVal.EndsWith("mp3") && !strVal.EndsWith("mpeg"))
				{
					MessageBox.Show("Please select an MP3 file.", "SpoonAlarm");
					return;
				}

				m_strFile = openFileDialog1.FileName;
				// If there is no backslash, LastIndexOf gives -1, so Substring(0) shows the whole
				// path.
				int iPosition = m_strFile.LastIndexOf(@"\");
				string strFilename = m_strFile.Substring(iPosition+1);
				lblFile.Text = "File: " + strFilename;

				frmFileAdded frm = new frmFileAdded(this.BackColor, strFilename);
				frm.ShowDialog();
				frm.Dispose();
			}
		}

		private void m_mnuClear_Click(object sender, System.EventArgs e)
		{
			m_wndDate.Enabled = true;
			m_wndTime.Enabled = true;
			m_mnuApply.Text = "Apply";
			lblOn.Visible = false;
				
			ClearNotification();
		}

		private void ClearNotification()
		{
			UserNotifications.ClearNotification(ref m_hNextWakeupNotification);
		}

		/// <summary>
		/// After 12:59 the date becomes tomorrow. At 12:45, Hours is 12, so the date stays today.
		/// </summary>
		private void SmartDateSet()
		{
			DateTime datNow = DateTime.Now;
			// Hours is compared with > rather than >=, so the whole 12 o'clock hour still counts
			// as today.
			if (datNow.TimeOfDay.Hours > 12) // if its past 12 o'clock, set for tomorrow
				SetDateControlsValue(datNow.AddDays(1));
			else
				SetDateControlsValue(datNow);

		}

		private void SetTime(DateTime datDate, int iHours, int iMinutes)
		{
			// The date part is taken from m_wndDate so that both pickers agree, but WakeUp and
			// SetupNextAlarm use only the hour and minute.
			m_wndTime.Value = new DateTime(datDate.Year, datDate.Month, datDate.Day, iHours, iMinutes, 0);
		}

		/// <summary>
		/// Each preset first picks today or tomorrow, then sets a fixed time on that date. The
		/// order matters because SetTime reads m_wndDate.Value.
		/// </summary>
		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			SmartDateSet();
			SetTime(m_wndDate.Value, 6, 0);
		}

		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			SmartDateSet();
			SetTime(m_wndDate.Value, 6, 30);
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			SmartDateSet();
			SetTime(m_wndDate.Value, 7, 0);
		}

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			SmartDateSet();
			SetTime(m_wndDate.Value, 7, 30);
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			SmartDateSet();
			SetTime(m_wndDate.Value, 8, 0);
		}

		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			SmartDateSet();
			SetTime(m_wndDate.Value, 8, 30);
		}

		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			SmartDateSet();
			SetTime(m_wndDate.Value, 9, 0);
		}

		private void menuItem11_Click(object sender, System.EventArgs e)
		{
			SmartDateSet();
			SetTime(m_wndDate.Value, 9, 30);
		}

		private void menuItem10_Click(object sender, System.EventArgs e)
		{
			SmartDateSet();
			SetTime(m_wndDate.Value, 10, 0);
		}

		private void menuItem12_Click(object sender, System.EventArgs e)
		{
			SmartDateSet();
			SetTime(m_wndDate.Value, 10, 30);
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			SmartDateSet();
			SetTime(m_wndDate.Value, 11, 0);
		}

		/// <summary>
		/// These three handlers keep exactly one snooze item checked, and Apply reads that item to
		/// set m_iTotalSnooze.
		/// </summary>
		private void mnuSnooze1_Click(object sender, System.EventArgs e)
		{
			mnuSnooze1.Checked = true;
			mnuSnooze3.Checked = false;
			mnuSnooze5.Checked = false;
		}

		private void mnuSnooze3_Click(object sender, System.EventArgs e)
		{
			mnuSnooze1.Checked = false;
			mnuSnooze3.Checked = true;
			mnuSnooze5.Checked = false;
		}

		private void mnuSnooze5_Click(object sender, System.EventArgs e)
		{
			mnuSnooze1.Checked = false;
			mnuSnooze3.Checked = false;
			mnuSnooze5.Checked = true;
		}

		private void frmMain_Load(object sender, System.EventArgs e)
		{
			m_objIcon = Resource1.face;
			m_objIcon2 = Resource1.Icon1;
		}

		/// <summary>
		/// The clock ticks only while the form is active. Deactivate stops the timer, and this
		/// handler restarts it after an immediate refresh.
		/// </summary>
		private void frmMain_Activated(object sender, System.EventArgs e)
		{
			UpdateNow();
			timer1.Enabled = true;
		}

		private void UpdateNow()
		{
			try
			{
				// If culture formatting throws, the catch builds a zero-padded 24-hour time
				// instead.
				lblNow.Text = DateTime.Now.ToShortDateString() + ", " + DateTime.Now.ToLongTimeString();
			}
			catch (Exception)
			{
				// For example, 7:05:09 becomes "0" + 7 + ":" + "0" + 5 + ":" + "0" + 9, which is
				// "07:05:09". The date is omitted in this fallback.
				string strHour = (DateTime.Now.Hour < 10) ? "0" : "";
				string strMinutes = (DateTime.Now.Minute < 10) ? "0" : "";
				string strSeconds = (DateTime.Now.Second < 10) ? "0" : "";

				lblNow.Text = strHour + DateTime.Now.Hour + ":" + strMinutes + DateTime.Now.Minute + ":" +
					strSeconds + DateTime.Now.Second;
			}
		}

		private void mnuGreen_Click(object sender, System.EventArgs e)
		{
			// Each colour handler also repaints the picture box background so the icon's square
			// blends with the form.
			this.BackColor = Color.DarkSeaGreen;
			pictureBox2.BackColor = this.BackColor;
		}

		private void mnuBlue_Click(object sender, System.EventArgs e)
		{
			this.BackColor = Color.LightSteelBlue;
			pictureBox2.BackColor = this.BackColor;
		}

		private void mnuRed_Click(object sender, System.EventArgs e)
		{
			this.BackColor = Color.LightCoral;
			pictureBox2.BackColor = this.BackColor;
		}

		private void mnuBlack_Click(object sender, System.EventArgs e)
		{
			this.BackColor = Color.Gray;
			pictureBox2.BackColor = this.BackColor;
		}

		private void mnuKhaki_Click(object sender, System.EventArgs e)
		{
			this.BackColor = Color.Khaki;
			pictureBox2.BackColor = this.BackColor;
			
		}

		private void mnuYellow_Click(object sender, System.EventArgs e)
		{
			this.BackColor = Color.FromArgb(255, 255, 128);
			pictureBox2.BackColor = this.BackColor;

		}

		private void frmMain_Deactivate(object sender, System.EventArgs e)
		{
			timer1.Enabled = false;
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			UpdateNow();
		}

		private void pictureBox2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Centres the icon. A 50-pixel box with a 32-pixel icon gives (50-32)/2 = 9 on each
			// axis.
			int iX = (pictureBox2.Width-m_objIcon2.Width)/2;
			int iY = (pictureBox2.Height-m_objIcon2.Height)/2;
			e.Graphics.DrawIcon(m_objIcon2, iX, iY);
		}

		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			// The dialog gets the current background colour, and it is disposed after closing
			// because ShowDialog does not dispose it.
			frmAbout frm = new frmAbout(this.BackColor);
			frm.ShowDialog();
			frm.Dispose();
		}

		private void mnuBlueDark_Click(object sender, System.EventArgs e)
		{
			this.BackColor = Color.SteelBlue;
			pictureBox2.BackColor = this.BackColor;
		}

		private void mnuDarkRed_Click(object sender, System.EventArgs e)
		{
			this.BackColor = Color.FromArgb(192, 0, 50);
			pictureBox2.BackColor = this.BackColor;
		}

	}
}

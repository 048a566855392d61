/*
 * Edits a countdown length in hours and minutes using a DateTimePicker whose seconds field stands
 * in for hours, shown through the format "ss'h':mm'm'". SpanToControl and ControlToSpan convert
 * between a TimeSpan and the picker. Two buttons step to the next or previous half hour. Apply
 * raises OnApply with the current span and Cancel raises OnCancel, and both then hide the control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SpoonAlarm {
	public class wndCountdownControl : UserControl {
		public delegate void ApplyDelegate(TimeSpan ts);
		public event ApplyDelegate OnApply;
		public delegate void CancelDelegate();
		public event CancelDelegate OnCancel;

		/// <summary>
		/// Only the whole hours and the minutes of ts are used; seconds are dropped.
		/// </summary>
		public wndCountdownControl(TimeSpan ts) {
			// InitializeComponent must run first, because it creates the picker and buttons that
			// the following lines use.
			InitializeComponent();
			SpanToControl(ts);
			this.spbApply.Text = "Apply";
			this.spbCancel.Text = "Cancel";
			this.spbNextFixed.Icon = Resource1.up;
			this.spbPrevFixed.Icon = Resource1.down;
		}

		void spbUpHour_ButtonClicked() {
			this.dateTimePicker1.Value = this.dateTimePicker1.Value.AddHours(1);
		}
		void spbUpMin_ButtonClicked() {
			this.dateTimePicker1.Value = this.dateTimePicker1.Value.AddMinutes(1);
		}
		void spbDownHour_ButtonClicked() {
			this.dateTimePicker1.Value = this.dateTimePicker1.Value.AddHours(-1);
		}
		void spbDownMin_ButtonClicked() {
			this.dateTimePicker1.Value = this.dateTimePicker1.Value.AddMinutes(-1);
		}
		void spbDownAM_ButtonClicked() {
			this.dateTimePicker1.Value = this.dateTimePicker1.Value.AddHours(-12);
		}
		void spbUpAM_ButtonClicked() {
			this.dateTimePicker1.Value = this.dateTimePicker1.Value.AddHours(12);
		}
		/// <summary>
		/// Adds 30 minutes, then rounds down to a half hour. For example, 1h10m becomes 1h40m and
		/// then 1h30m, while 1h30m becomes 2h00m.
		/// </summary>
		void spbNextFixed_ButtonClicked() {
			TimeSpan d = ControlToSpan();
			d = d.Add(new TimeSpan(0, 30, 0));
			RoundTime(d);
		}
		void spbPrevFixed_ButtonClicked() {
			TimeSpan d = ControlToSpan();
			// Subtracts 30 only when already on a half hour; otherwise rounding down alone is the
			// step back. So 1h10m goes to 1h00m and 1h00m to 0h30m. At 0h00m, the span of -30
			// minutes rounds back to 0.
			if(d.Minutes == 0 || d.Minutes == 30)
			{
				d = d.Add(new TimeSpan(0, -30, 0));
			}
			RoundTime(d);
		}
		/// <summary>
		/// Under 30 minutes drops the minutes, otherwise sets them to 30: 2h45m becomes 2h30m and
		/// 2h05m becomes 2h00m. Whole hours are kept.
		/// </summary>
		void RoundTime(TimeSpan d) {
			if(d.Minutes < 30)
				d = d.Add(new TimeSpan(0, -d.Minutes, 0));
			else
			if(d.Minutes < 60)
				d = d.Add(new TimeSpan(0, 30 - d.Minutes, 0));
			SpanToControl(d);
		}
		void spbCancel_ButtonClicked() {
			if(OnCancel != null)
				OnCancel();
			Hide();
		}
		void spbApply_ButtonClicked()
		{
			if(OnApply != null)
				OnApply(ControlToSpan());
			Hide();
		}

		/// <summary>
		/// Hours go into the seconds field, so they wrap at 60 as that field does; hours and minutes
		/// of the current time are kept only as filler.
		/// </summary>
		private void SpanToControl(TimeSpan ts) {
			// For 2h45m the picker gets minute 45 and second 2, which it shows as 02h:45m; 61
			// hours would show as 01h.
			int h = (int)ts.TotalHours % 60;
			int m = ts.Minutes;
			DateTime d = DateTime.Now;
			dateTimePicker1.Value = new DateTime(d.Year, d.Month, d.Day, d.Hour, m, h);
		}
		private TimeSpan ControlToSpan() {
			DateTime d = dateTimePicker1.Value;
			// Reads seconds back as hours and minutes as minutes, with zero seconds, reversing
			// SpanToControl.
			return new TimeSpan(d.Second, d.Minute, 0);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private SpoonButton spbApply;
		private SpoonButton spbCancel;
		private SpoonButton spbNextFixed;
		private SpoonButton spbPrevFixed;

		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing) {
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The custom format with ShowUpDown lets the user spin the seconds field (hours) and the
		/// minutes field directly.
		/// </summary>
		private void InitializeComponent() {
			dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			spbPrevFixed = new SpoonAlarm.SpoonButton();
			spbNextFixed = new SpoonAlarm.SpoonButton();
			spbCancel = new SpoonAlarm.SpoonButton();
			spbApply = new SpoonAlarm.SpoonButton();
			SuspendLayout();
			//
			// dateTimePicker1
			//
			dateTimePicker1.Anchor = AnchorStyles.None;
			dateTimePicker1.CustomFormat = "ss'h':mm'm'";
			dateTimePicker1.Font = new Font("Tahoma", 18F, FontStyle.Regular);
			dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			dateTimePicker1.Location = new System.Drawing.Point(44, 0);
			dateTimePicker1.Name = "dateTimePicker1";
			dateTimePicker1.ShowUpDown = true;
			dateTimePicker1.Size = new System.Drawing.Size(139, 36);
			dateTimePicker1.TabIndex = 0;
			//
			// spbPrevFixed
			//
			spbPrevFixed.Anchor = AnchorStyles.None;
			spbPrevFixed.BackColor1 = Color.FromArgb(170, 206, 170);
			spbPrevFixed.BackColor2 = Color.FromArgb(84, 148, 84);
			spbPrevFixed.DrawBorder = true;
			spbPrevFixed.Location = new Point(0, 0);
			spbPrevFixed.Name = "spbPrevFixed";
			spbPrevFixed.Size = new System.Drawing.Size(42, 36);
			spbPrevFixed.TabIndex = 3;
			spbPrevFixed.ButtonClicked += spbPrevFixed_ButtonClicked;
			//
			// spbNextFixed
			//
			spbNextFixed.Anchor = AnchorStyles.None;
			spbNextFixed.BackColor1 = Color.FromArgb(170, 206, 170);
			spbNextFixed.BackColor2 = Color.FromArgb(84, 148, 84);
			spbNextFixed.DrawBorder = true;
			spbNextFixed.Location = new System.Drawing.Point(185, 0);
			spbNextFixed.Name = "spbNextFixed";
			spbNextFixed.Size = new System.Drawing.Size(42, 36);
			spbNextFixed.TabIndex = 2;
			spbNextFixed.ButtonClicked += spbNextFixed_ButtonClicked;
			//
			// spbCancel
			//
			spbCancel.Anchor = AnchorStyles.None;
			spbCancel.BackColor1 = Color.FromArgb(170, 206, 170);
			spbCancel.BackColor2 = Color.FromArgb(84, 148, 84);
			spbCancel.DrawBorder = true;
			spbCancel.Location = new System.Drawing.Point(115, 42);
			spbCancel.Name = "spbCancel";
			spbCancel.Size = new System.Drawing.Size(112, 25);
			spbCancel.TabIndex = 1;
			spbCancel.ButtonClicked += spbCancel_ButtonClicked;
			//
			// spbApply
			//
			spbApply.Anchor = AnchorStyles.None;
			spbApply.BackColor1 = Color.FromArgb(170, 206, 170);
			spbApply.BackColor2 = Color.FromArgb(84, 148, 84);
			spbApply.DrawBorder = true;
			spbApply.Location = new System.Drawing.Point(0, 42);
			spbApply.Name = "spbApply";
			spbApply.Size = new System.Drawing.Size(112, 25);
			spbApply.TabIndex = 1;
			spbApply.ButtonClicked += spbApply_ButtonClicked;
			//
			// wndCountdownControl
			//
			AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			BackColor = Color.FromArgb(183, 217, 183);
			Controls.Add(spbPrevFixed);
			Controls.Add(spbNextFixed);
			Controls.Add(spbCancel);
			Controls.Add(spbApply);
			Controls.Add(dateTimePicker1);
			Name = "wndCountdownControl";
			Size = new System.Drawing.Size(227, 67);
			ResumeLayout(false);
		}
		#endregion
	}
}

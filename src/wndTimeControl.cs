/*
 * Shows a time-only picker between two step buttons, above Apply and Cancel buttons. The step
 * buttons move the time back or forward to a whole or half hour. Apply raises OnApply with the
 * picker's value and Cancel raises OnCancel; both then only hide the control.
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Drawing;
using System.Globalization; 

namespace SpoonAlarm
{
    public class wndTimeControl : System.Windows.Forms.UserControl
    {
        public delegate void ApplyDelegate(DateTime datTime);
        public delegate void CancelDelegate();
        public event ApplyDelegate OnApply;
        public event CancelDelegate OnCancel;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private SpoonButton spbApply;
        private SpoonButton spbCancel;
        private SpoonButton spbNextFixed;
        private SpoonButton spbPrevFixed;
        public wndTimeControl(DateTime dtDefault)
        {
            InitializeComponent();

            // Runs after InitializeComponent, which sets the picker to the Time format; this call
            // then replaces it with a custom format.
            RemoveSecondsFormat(dateTimePicker1);
            dateTimePicker1.Value = dtDefault;
            spbApply.Text = "Apply";
            spbCancel.Text = "Cancel";

            spbNextFixed.Icon = Resource1.up;
            spbPrevFixed.Icon = Resource1.down;
        }

        void RemoveSecondsFormat(DateTimePicker dtp)
        {
            // Uses the current culture's short time pattern as a custom format, so hours and
            // minutes follow local order and 12- or 24-hour style.
            string culturalTimeFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;

            dtp.Format = DateTimePickerFormat.Custom;
            dtp.CustomFormat = culturalTimeFormat;
        }

        void spbUpHour_ButtonClicked()
        {
            dateTimePicker1.Value = dateTimePicker1.Value.AddHours(1);

        }

        void spbUpMin_ButtonClicked()
        {
            dateTimePicker1.Value = dateTimePicker1.Value.AddMinutes(1);
        }

        void spbDownHour_ButtonClicked()
        {
            dateTimePicker1.Value = dateTimePicker1.Value.AddHours(-1);
        }

        void spbDownMin_ButtonClicked()
        {
            dateTimePicker1.Value = dateTimePicker1.Value.AddMinutes(-1);
        }

        void spbDownAM_ButtonClicked()
        {
            dateTimePicker1.Value = dateTimePicker1.Value.AddHours(-12);
        }

        void spbUpAM_ButtonClicked()
        {
            dateTimePicker1.Value = dateTimePicker1.Value.AddHours(12);
        }

        void spbNextFixed_ButtonClicked()
        {
            // Steps forward, then rounds down: 10:17 becomes 10:47 and then 10:30, and 10:30
            // becomes 11:00.
            DateTime dtNew = dateTimePicker1.Value.AddMinutes(30);
            RoundTime(dtNew);
        }

        void spbPrevFixed_ButtonClicked()
        {
            DateTime dtNew = dateTimePicker1.Value;
            // Only a time already on a boundary needs stepping back first; others round down by
            // themselves. For example, 10:30 becomes 10:00, 10:17 becomes 10:00, and 10:45 becomes
            // 10:30.
            if (dtNew.Minute == 0 || dtNew.Minute == 30)
            {
                dtNew = dtNew.AddMinutes(-30);
            }

            RoundTime(dtNew);

        }

        void RoundTime(DateTime d)
        {
            // Floors the minutes to :00 or :30 and leaves seconds untouched. DateTime is a value
            // type, so the result reaches the picker only through the assignment below.
            if (d.Minute < 30)
                d = d.AddMinutes(-d.Minute);
            else if (d.Minute < 60)
                d = d.AddMinutes(30 - d.Minute);

            dateTimePicker1.Value = d;
        }

        void spbCancel_ButtonClicked()
        {
            // The event fires before Hide, and the null check covers the case of no subscribers.
            if (OnCancel != null)
                OnCancel();

            this.Hide();
        }

        void spbApply_ButtonClicked()
        {
            if (OnApply != null)
                OnApply(dateTimePicker1.Value);

            this.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.spbPrevFixed = new SpoonAlarm.SpoonButton();
            this.spbNextFixed = new SpoonAlarm.SpoonButton();
            this.spbCancel = new SpoonAlarm.SpoonButton();
            this.spbApply = new SpoonAlarm.SpoonButton();
            this.SuspendLayout();
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dateTimePicker1.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker1.Location = new System.Drawing.Point(44, 0);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ShowUpDown = true;
            this.dateTimePicker1.Size = new System.Drawing.Size(139, 36);
            this.dateTimePicker1.TabIndex = 0;
            // 
            // spbPrevFixed
            // 
            this.spbPrevFixed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.spbPrevFixed.BackColor1 = System.Drawing.Color.FromArgb(170, 206, 170);
            this.spbPrevFixed.BackColor2 = System.Drawing.Color.FromArgb(84, 148, 84);
            this.spbPrevFixed.DrawBorder = true;
            this.spbPrevFixed.Location = new System.Drawing.Point(0, 0);
            this.spbPrevFixed.Name = "spbPrevFixed";
            this.spbPrevFixed.Size = new System.Drawing.Size(42, 36);
            this.spbPrevFixed.TabIndex = 3;
            this.spbPrevFixed.ButtonClicked += new SpoonAlarm.SpoonButton.ButtonClickedDelegate(this.spbPrevFixed_ButtonClicked);
            // 
            // spbNextFixed
            // 
            this.spbNextFixed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.spbNextFixed.BackColor1 = System.Drawing.Color.FromArgb(170, 206, 170);
            this.spbNextFixed.BackColor2 = System.Drawing.Color.FromArgb(84, 148, 84);
            this.spbNextFixed.DrawBorder = true;
            this.spbNextFixed.Location = new System.Drawing.Point(185, 0);
            this.spbNextFixed.Name = "spbNextFixed";
            this.spbNextFixed.Size = new System.Drawing.Size(42, 36);
            this.spbNextFixed.TabIndex = 2;
            this.spbNextFixed.ButtonClicked += new SpoonAlarm.SpoonButton.ButtonClickedDelegate(this.spbNextFixed_ButtonClicked);
            // 
            // spbCancel
            // 
            this.spbCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.spbCancel.BackColor1 = System.Drawing.Color.FromArgb(170, 206, 170);
            this.spbCancel.BackColor2 = System.Drawing.Color.FromArgb(84, 148, 84);
            this.spbCancel.DrawBorder = true;
            this.spbCancel.Location = new System.Drawing.Point(115, 42);
            this.spbCancel.Name = "spbCancel";
            this.spbCancel.Size = new System.Drawing.Size(112, 25);
            this.spbCancel.TabIndex = 1;
            this.spbCancel.ButtonClicked += new SpoonAlarm.SpoonButton.ButtonClickedDelegate(this.spbCancel_ButtonClicked);
            // 
            // spbApply
            // 
            this.spbApply.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.spbApply.BackColor1 = System.Drawing.Color.FromArgb(170, 206, 170);
            this.spbApply.BackColor2 = System.Drawing.Color.FromArgb(84, 148, 84);
            this.spbApply.DrawBorder = true;
            this.spbApply.Location = new System.Drawing.Point(0, 42);
            this.spbApply.Name = "spbApply";
            this.spbApply.Size = new System.Drawing.Size(112, 25);
            this.spbApply.TabIndex = 1;
            this.spbApply.ButtonClicked += new SpoonAlarm.SpoonButton.ButtonClickedDelegate(this.spbApply_ButtonClicked);
            // 
            // wndTimeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(183, 217, 183);
            this.Controls.Add(this.spbPrevFixed);
            this.Controls.Add(this.spbNextFixed);
            this.Controls.Add(this.spbCancel);
            this.Controls.Add(this.spbApply);
            this.Controls.Add(this.dateTimePicker1);
            this.Name = "wndTimeControl";
            this.Size = new System.Drawing.Size(227, 67);
            this.ResumeLayout(false);

        }
    }
}

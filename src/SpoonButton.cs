using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;

namespace SpoonAlarm
{
	/// <summary>
	/// A button drawn on a PictureBox docked to fill the control: a vertical gradient, an optional
	/// icon, centred text and a border. Mouse down sets a pressed flag and repaints without the
	/// gradient, then optionally sleeps 150 ms so the pressed look stays visible. Mouse up clears
	/// the flag, repaints and raises ButtonClicked. Click runs the same down-then-up sequence from
	/// code.
	/// </summary>
	public class SpoonButton : System.Windows.Forms.UserControl
	{
		public delegate void ButtonClickedDelegate();
		/// <summary>
		/// Raised on mouse up within the picture box, with no sender or arguments, so handlers
		/// cannot tell which button fired.
		/// </summary>
		public event ButtonClickedDelegate ButtonClicked;
		private System.ComponentModel.IContainer components;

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		System.Windows.Forms.PictureBox pictureBox1;
		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(65, 31);
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
			// 
			// SpoonButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.pictureBox1);
			this.Name = "SpoonButton";
			this.Size = new System.Drawing.Size(65, 31);
			this.ResumeLayout(false);

		}
		#endregion
		
		public SpoonButton()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// True only between a mouse down and the matching mouse up; Paint skips the gradient while
		/// it is set.
		/// </summary>
		bool m_bMouseDown = false;
		System.Drawing.Color m_backColor1 = Color.White;
		System.Drawing.Color m_backColor2 = Color.Black;
		System.Drawing.Icon	 m_objIcon = null;
		string				 m_strText = "";
		/// <summary>
		/// When true, each press blocks the UI thread for 150 ms after the pressed repaint.
		/// </summary>
		bool				 m_bMouseDownSleep = true;
		Color m_colForeColor = Color.Black;
		bool m_bTextBelowImage = false;
		bool m_bDrawBorder = true;
		bool m_bDrawSelectionFrame = false;
		/// <summary>
		/// The setters for text colour, text placement, border, selection frame and Text repaint at
		/// once. BackColor1, BackColor2 and Icon take effect on the next paint.
		/// </summary>
		public Color TextForeColor
		{
			get
			{
				return m_colForeColor;
			}
			set
			{
				m_colForeColor = value;
				this.pictureBox1.Refresh();
			}
		}
		public bool TextBelowImage {
			get { return m_bTextBelowImage; }
			set { m_bTextBelowImage = value; this.pictureBox1.Refresh(); }
		}
		public bool DrawBorder {
			get { return m_bDrawBorder; }
			set { m_bDrawBorder = value; this.pictureBox1.Refresh(); }
		}
		public bool DrawSelectionFrame {
			get { return m_bDrawSelectionFrame; }
			set { m_bDrawSelectionFrame = value; this.pictureBox1.Refresh(); }
		}
		public System.Drawing.Color BackColor1 {
			get { return m_backColor1; }
			set {
				m_backColor1 = value;
				// The control's own BackColor gets a lighter shade of BackColor1 (see
				// GetLightColor).
				this.BackColor = GetLightColor(value);
			}
		}
		public System.Drawing.Color BackColor2 {
			get { return m_backColor2; }
			set { m_backColor2 = value; }
		}
		public System.Drawing.Icon Icon {
			get { return m_objIcon; }
			set { m_objIcon = value; }
		}
		/// <summary>
		/// Stored in its own field for Paint; an empty string means no text is drawn.
		/// </summary>
		public string Text {
			get { return m_strText; }
			set { m_strText = value; this.pictureBox1.Refresh(); }
		}

		public bool MouseDownSleep {
			get { return m_bMouseDownSleep; }
			set { m_bMouseDownSleep = value; }
		}
		/// <summary>
		/// Adds 30 to each channel, capped at 255. For example, (170,206,170) becomes
		/// (200,236,200), and (240,250,10) becomes (255,255,40).
		/// </summary>
		private	Color GetLightColor(Color colOriginal) {
			int r = Math.Min(colOriginal.R + 30, 255);
			int g = Math.Min(colOriginal.G + 30, 255);
			int b = Math.Min(colOriginal.B + 30, 255);
			return Color.FromArgb(r, g, b);
		}

		public void Click()
		{
			// Passes MouseButtons.None, so this is the same path a tap takes, including the
			// optional sleep, and it ends by raising ButtonClicked.
			this.pictureBox1_MouseDown(this.pictureBox1, new MouseEventArgs(MouseButtons.None, 1, 1, 1, 1));
			this.pictureBox1_MouseUp(this.pictureBox1, new MouseEventArgs(MouseButtons.None, 1, 1, 1, 1));
		}
		private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			if(!m_bMouseDown) {
				// The gradient is drawn into an off-screen bitmap and then copied in one DrawImage
				// call. Both the bitmap and its Graphics are disposed on every paint.
				Bitmap objBmpShadow = new Bitmap(this.Width,this.Height);
				Graphics g1 = Graphics.FromImage(objBmpShadow);
				GradientFill.Fill(g1, this.pictureBox1.ClientRectangle, m_backColor1, m_backColor2, GradientFill.FillDirection.TopToBottom);
				e.Graphics.DrawImage(objBmpShadow, 0, 0);
				g1.Dispose();
				objBmpShadow.Dispose();
			}
			if(m_objIcon != null) {
				// The icon is centred, so a 16x16 icon in a 65x31 box lands at (24,7). When text
				// goes below it and text is present, the icon is pinned to y=2.
				int x = (this.pictureBox1.Width - m_objIcon.Width) / 2;
				int y = (this.pictureBox1.Height - m_objIcon.Height) / 2;
				if(m_bTextBelowImage && m_strText != "") {
					y = 2;
				}
				e.Graphics.DrawIcon(m_objIcon, x, y);
			}
			int iTxtX = -1;
			if(m_strText != "") {
				Font objFont = this.Font;
				System.Drawing.SolidBrush objTextBrush =
					new System.Drawing.SolidBrush(this.m_colForeColor);
				System.Drawing.StringFormat objStFmt = new StringFormat();
				objStFmt.FormatFlags = StringFormatFlags.NoWrap;
				SizeF objTxtSz = e.Graphics.MeasureString(m_strText, objFont);
				// The text is centred vertically, so 13-pixel-high text in 31 pixels starts at
				// y=9, or just under the icon when placed below it. If the text is wider than the
				// control, iTxtX goes negative and both sides clip.
				int y = (int)(this.Height - objTxtSz.Height) / 2;
				if(m_bTextBelowImage && m_objIcon != null) {
					y = m_objIcon.Height + 2;
				}
				iTxtX = (this.Width - (int)objTxtSz.Width) / 2;
				e.Graphics.DrawString(m_strText, objFont, objTextBrush, iTxtX, y, objStFmt);
				objTextBrush.Dispose();
				objStFmt.Dispose();
			}

			if(m_bDrawBorder) {
				System.Drawing.Pen objBorderPen =
					new System.Drawing.Pen(Color.DimGray);
				// The rectangle is one pixel smaller than the control so its right and bottom
				// edges stay visible.
				e.Graphics.DrawRectangle(objBorderPen,
					new System.Drawing.Rectangle(0,0,this.Width-1,this.Height-1));
				objBorderPen.Dispose();
			}
		}

		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			m_bMouseDown = true;
			// Refresh paints immediately, so the pressed look is on screen before the thread
			// sleeps.
			this.pictureBox1.Refresh();
			if(m_bMouseDownSleep) {
				Thread.Sleep(150);
			}
		}

		private void pictureBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			m_bMouseDown = false;
			this.pictureBox1.Refresh();
			if(ButtonClicked != null) {
				this.ButtonClicked();
			}
		}
	}
}

/*
 * Draws a two-position on/off switch: a knob panel sits on the left half of a track inside a gray
 * frame (position 0, labelled On) or on the right half (position 1, labelled Off). Clicks and
 * drags on the track or on the control itself pick a side by the pointer's X, while drags on the
 * knob step it across. Every path goes through MovePriorityBar, which keeps the knob's location,
 * m_iPriority and the label in step. SetONEvent or SetOFFEvent is raised only when the mouse is
 * released.
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Drawing;

namespace SpoonAlarm
{
    public class wndSlider : System.Windows.Forms.UserControl
    {
        public delegate void SetOFFDelegate();
        public delegate void SetONDelegate();
        public event SetONDelegate SetONEvent;
        public event SetOFFDelegate SetOFFEvent;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlVolume;
        private System.Windows.Forms.Panel pnlVolumeFrame;
        private System.Windows.Forms.Panel pnlBar;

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
            this.pnlVolume = new System.Windows.Forms.Panel();
            this.pnlVolumeFrame = new System.Windows.Forms.Panel();
            this.pnlBar = new System.Windows.Forms.Panel();
            this.pnlVolumeFrame.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlVolume
            // 
            this.pnlVolume.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.pnlVolume.BackColor = System.Drawing.Color.FromArgb(183, 217, 183);
            this.pnlVolume.Location = new System.Drawing.Point(1, 1);
            this.pnlVolume.Name = "pnlVolume";
            this.pnlVolume.Size = new System.Drawing.Size(175, 25);
            this.pnlVolume.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlVolume_MouseDown);
            this.pnlVolume.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlVolume_MouseMove);
            this.pnlVolume.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlVolume_MouseUp);
            // 
            // pnlVolumeFrame
            // 
            this.pnlVolumeFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.pnlVolumeFrame.BackColor = System.Drawing.Color.Gray;
            this.pnlVolumeFrame.Controls.Add(this.pnlVolume);
            this.pnlVolumeFrame.Location = new System.Drawing.Point(0, 0);
            this.pnlVolumeFrame.Name = "pnlVolumeFrame";
            this.pnlVolumeFrame.Size = new System.Drawing.Size(177, 27);
            // 
            // pnlBar
            // 
            this.pnlBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlBar.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBar.Location = new System.Drawing.Point(6, 4);
            this.pnlBar.Name = "pnlBar";
            this.pnlBar.Size = new System.Drawing.Size(67, 19);
            this.pnlBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlBar_MouseDown);
            this.pnlBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlBar_MouseMove_1);
            this.pnlBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlBar_MouseUp);
            this.pnlBar.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBar_Paint);
            // 
            // wndSlider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.Controls.Add(this.pnlBar);
            this.Controls.Add(this.pnlVolumeFrame);
            this.Name = "wndSlider";
            this.Size = new System.Drawing.Size(177, 27);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.wndSlider_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.wndSlider_MouseMove);
            this.Resize += new System.EventHandler(this.wndSlider_Resize);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.wndSlider_MouseUp);
            this.pnlVolumeFrame.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Reads back 0 or 1. Setting goes through MovePriorityBar, so a value other than 0 or 1
        /// leaves the knob, label and stored value as they were and only repaints.
        /// </summary>
        public int Priority
        {
            get
            {
                return m_iPriority;
            }
            set
            {
                MovePriorityBar(value);
            }
        }

        private int m_iPriority;
        /// <summary>
        /// Holds the position at the moment the knob was pressed, so that release can tell whether
        /// a knob drag changed sides.
        /// </summary>
        private int m_iPriorityAtPress;
        private string m_strPriority = "On";
        public wndSlider()
        {

            InitializeComponent();
            // The knob covers half the track; with the designer width of 175 it is 87 pixels wide.
            pnlBar.Width = pnlVolume.Width / 2;
            // Starts in position 0, labelled On, without raising any event.
            MovePriorityBar(0);


        }


        private void panel3_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void panel3_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void panel3_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void pnlBar_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void pnlBar_Paint(object sender, PaintEventArgs e)
        {
            // This is a pain in the *ass
            // Create a pod buffer
            Bitmap bmBuffer = new Bitmap(Width, Height);
            // The gradient is painted into an off-screen bitmap and copied to the screen in one
            // DrawImage call. The bitmap is sized to the whole control, but only the knob's client
            // area is filled.
            Graphics gBuffer = Graphics.FromImage(bmBuffer);

            // Fill the pod with what we want 
            // !!! Our little method !!!
            if (m_iPriority == 1)
            {
                // Position 1 (Off) is green and position 0 (On) is red; any other value leaves the
                // buffer unfilled.
                GradientFill.Fill(gBuffer,
                pnlBar.ClientRectangle,
                Color.DarkSeaGreen,
                Color.ForestGreen,
                GradientFill.FillDirection.TopToBottom);
            }
            else if (m_iPriority == 0)
            {

                GradientFill.Fill(gBuffer,
                pnlBar.ClientRectangle,
                Color.FromArgb(200, 35, 44),
                Color.Black,
                GradientFill.FillDirection.TopToBottom);
            }

            // Transfer the raw graphics data into the screen
            e.Graphics.DrawImage(bmBuffer, 0, 0);

            // Draw a nice black border around it model
            Pen thePen = new Pen(Color.Black);
            Rectangle theBorderRect = pnlBar.ClientRectangle;
            // DrawRectangle covers Width+1 by Height+1 pixels, so shrinking by one keeps the right
            // and bottom border lines inside the panel.
            theBorderRect.Width = theBorderRect.Width - 1;
            theBorderRect.Height = theBorderRect.Height - 1;
            e.Graphics.DrawRectangle(thePen, theBorderRect);

            Font TheFont = new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Regular);
            SolidBrush TheSolidBrush = new SolidBrush(Color.White);

            StringFormat TheStringFormat = new StringFormat();
            TheStringFormat.FormatFlags = StringFormatFlags.NoWrap;
            SizeF TextSizef = e.Graphics.MeasureString(m_strPriority, TheFont);
            // Centres the label horizontally: a knob width of 87 and a text width of 20 give drawX
            // 33. The vertical offset is fixed at 3.
            int drawX = (pnlBar.Width - (int)TextSizef.Width) / 2;
            e.Graphics.DrawString(m_strPriority, TheFont, TheSolidBrush, drawX, 3, TheStringFormat);

            //Release resources
            TheSolidBrush.Dispose();
            thePen.Dispose();
            TheFont.Dispose();
            TheStringFormat.Dispose();

            gBuffer.Dispose();
            bmBuffer.Dispose();
        }

        private void pnlVolume_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressing or dragging on the track moves the knob but raises nothing; only release
            // passes true.
            ChangePriority(e.X, false);
        }

        private void pnlVolume_MouseMove(object sender, MouseEventArgs e)
        {
            ChangePriority(e.X, false);
        }
        private void pnlVolume_MouseUp(object sender, MouseEventArgs e)
        {
            ChangePriority(e.X, true);
        }

        private void ChangePriority(int iX, bool bRaiseEvent)
        {
            // Splits the track at half its width. With width 175, half is 87, so X up to 87
            // (including negative X from dragging off the left) selects position 0 and raises
            // SetONEvent, and X of 88 or more selects position 1 and raises SetOFFEvent. Either
            // event fires only when bRaiseEvent is set and a handler is attached.
            int iVolumeWidth = pnlVolume.Width;

            int half = iVolumeWidth / 2;

            if (iX <= half)
            {
                MovePriorityBar(0);
                if (SetONEvent != null)
                    if (bRaiseEvent)
                        SetONEvent();
            }
            else
            {
                MovePriorityBar(1);
                if (SetOFFEvent != null)
                    if (bRaiseEvent)
                        SetOFFEvent();
            }
        }

        private void MovePriorityBar(int iPosition)
        {
            // Moves the knob and updates m_iPriority and the label together. Position 0 puts the
            // knob 2 pixels inside the frame's left edge; position 1 puts it at half plus one,
            // e.g. 0 + 87 + 1 = 88. Other values change nothing but still trigger a repaint.
            int iVolumeWidth = pnlVolume.Width;

            int half = iVolumeWidth / 2;

            if (iPosition == 0)
            {
                pnlBar.Left = pnlVolumeFrame.Left + 2;
                m_iPriority = 0;
                m_strPriority = "On";
            }
            else if (iPosition == 1)
            {
                pnlBar.Left = pnlVolumeFrame.Left + half + 1;
                m_iPriority = 1;
                m_strPriority = "Off";


            }
            pnlBar.Invalidate();

        }

        private void pnlBar_MouseMove_1(object sender, MouseEventArgs e)
        {
            // Dragging the knob past its right or left edge steps one position that way. Stepping
            // above 1 or below 0 hits the values MovePriorityBar ignores, so the knob stays put.
            // No event is raised here.
            if (e.X > pnlBar.Width)
                MovePriorityBar(m_iPriority + 1);
            else if (e.X < 0)
                MovePriorityBar(m_iPriority - 1);
        }

        private void pnlBar_MouseDown(object sender, MouseEventArgs e)
        {
            // Recorded for pnlBar_MouseUp, which compares against it.
            m_iPriorityAtPress = m_iPriority;
        }

        /// <summary>
        /// A drag that moved the knob raises the event of its new position on release.
        /// </summary>
        private void pnlBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_iPriority != m_iPriorityAtPress)
                ChangePriority(m_iPriority * pnlVolume.Width, true);
        }

        private void wndSlider_Resize(object sender, EventArgs e)
        {
            AdjustSize();
        }

        public void AdjustSize()
        {
            // Rebuilds the knob's size from the track after a resize, then re-places it through
            // MovePriorityBar so it stays on its current side. With a track height of 25, the knob
            // is 23 high and sits 2 pixels below the frame's top.
            pnlBar.Width = pnlVolume.Width / 2;
            pnlBar.Height = pnlVolume.Height - 2;
            pnlBar.Top = pnlVolumeFrame.Top + 2;
            MovePriorityBar(m_iPriority);
        }

        private void wndSlider_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicks on the control around the track use the same X rule, measured in the
            // control's own coordinates, which run one pixel ahead of the track's.
            ChangePriority(e.X, false);
        }

        private void wndSlider_MouseMove(object sender, MouseEventArgs e)
        {
            ChangePriority(e.X, false);
        }

        private void wndSlider_MouseUp(object sender, MouseEventArgs e)
        {
            ChangePriority(e.X, true);
        }

    }
}

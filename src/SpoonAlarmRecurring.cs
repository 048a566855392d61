/*
 * A settings form shows one row per weekday, and each row has a day label, a time picker, an
 * overlay link and a toggle picture. The constructor links each row's controls through their Tag
 * properties: picture to label, label to picker, picker to link, and link back to picker. Every
 * handler follows these links instead of naming a day, so one handler serves all seven rows. A
 * link covers its picker and shows "Set..." or the chosen time. Clicking the link uncovers the
 * picker, and pressing Enter or choosing Apply copies the picker text back to the link.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SpoonAlarm
{
    public class SpoonAlarmRecurring : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds one overlay link per day, added by AddLink in constructor order, so the click and
        /// Apply handlers can loop over every row.
        /// </summary>
        List<LinkLabel> m_lstLinks = new List<LinkLabel>();

        /// <summary>
        /// Icon drawn for a row whose label is disabled.
        /// </summary>
        private Icon m_objIcon1;
        /// <summary>
        /// Icon drawn for a row whose label is enabled.
        /// </summary>
        private Icon m_objIcon2;

        public SpoonAlarmRecurring()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // day of week pickers
            this.picSun.Image = null;
            // The image is cleared so that only the icon from picSun_Paint shows. The picture's
            // Tag points to the label and the label's Tag to the picker, which is the chain that
            // picSun_MouseUp walks.
            this.picSun.Tag = this.lblSun;
            this.lblSun.Tag = this.dtpSun;
            this.picMon.Image = null;
            this.picMon.Tag = this.lblMon;
            this.lblMon.Tag = this.dtpMon;
            this.picTue.Image = null;
            this.picTue.Tag = this.lblTue;
            this.lblTue.Tag = this.dtpTue;
            this.picWed.Image = null;
            this.picWed.Tag = this.lblWed;
            this.lblWed.Tag = this.dtpWed;
            this.picThu.Image = null;
            this.picThu.Tag = this.lblThu;
            this.lblThu.Tag = this.dtpThu;
            this.picFri.Image = null;
            this.picFri.Tag = this.lblFri;
            this.lblFri.Tag = this.dtpFri;
            this.picSat.Image = null;
            this.picSat.Tag = this.lblSat;
            this.lblSat.Tag = this.dtpSat;

            m_objIcon1 = Resource1.no2;
            m_objIcon2 = Resource1.SetAlarm;

            this.RemoveSecondsFormat(this.dtpSun);
            // The panel Tag must be set before AddLink runs, because AddLink reads its picker from
            // that Tag.
            pnlSun.Tag = this.dtpSun;
            this.AddLink(pnlSun);
            this.RemoveSecondsFormat(this.dtpMon);
            pnlMon.Tag = this.dtpMon;
            this.AddLink(pnlMon);
            this.RemoveSecondsFormat(this.dtpTue);
            pnlTue.Tag = this.dtpTue;
            this.AddLink(pnlTue);
            this.RemoveSecondsFormat(this.dtpWed);
            pnlWed.Tag = this.dtpWed;
            this.AddLink(pnlWed);
            this.RemoveSecondsFormat(this.dtpThu);
            pnlThu.Tag = this.dtpThu;
            this.AddLink(pnlThu);
            this.RemoveSecondsFormat(this.dtpFri);
            pnlFri.Tag = this.dtpFri;
            this.AddLink(pnlFri);
            this.RemoveSecondsFormat(this.dtpSat);
            pnlSat.Tag = this.dtpSat;
            this.AddLink(pnlSat);
        }

        /// <summary>
        /// Switches the picker from the Time format, which follows the long time pattern, to the
        /// culture's short time pattern. For example, with the pattern "h:mm tt" the picker shows
        /// "7:30 AM".
        /// </summary>
        void RemoveSecondsFormat(DateTimePicker dtp)
        {
            string sFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            dtp.Format = DateTimePickerFormat.Custom;
            dtp.CustomFormat = sFormat;
        }

        /// <summary>
        /// Shared Paint handler for all seven toggle pictures. It picks the icon from the Enabled
        /// state of the label held in the picture's Tag and centres it. For example, a 28x26
        /// picture and a 16x16 icon give x = 6 and y = 5.
        /// </summary>
        private void picSun_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            PictureBox pic = sender as PictureBox;
            Icon ico = m_objIcon1;
            if ((pic.Tag as Control).Enabled)
            {
                ico = m_objIcon2;
            }

            int x = (pic.Width - ico.Width) / 2;
            int y = (pic.Height - ico.Height) / 2;
            e.Graphics.DrawIcon(ico, x, y);
        }

        /// <summary>
        /// Builds a link with the picker's size and location so that it covers the picker.
        /// SetChildIndex(l, 0) puts the link at the top of the z-order so it is drawn over the
        /// picker. The link and the picker hold each other in their Tags.
        /// </summary>
        void AddLink(Panel pnlParent)
        {
            DateTimePicker dtp = pnlParent.Tag as DateTimePicker;

            LinkLabel l = new LinkLabel();
            l.Size = dtp.Size;
            l.Location = dtp.Location;
            l.Text = "Set...";
            l.Font = new Font("Tahoma", 14, FontStyle.Underline);
            l.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            l.Click += new EventHandler(l_Click);
            m_lstLinks.Add(l);
            l.BringToFront();
            dtp.Tag = l;
            l.Tag = dtp;

            pnlParent.Controls.Add(l);
            pnlParent.Controls.SetChildIndex(l, 0);
        }

        /// <summary>
        /// Hides the clicked link to expose its picker and focuses that picker. Any other link
        /// hidden by an earlier click is shown again with its picker's current text, so only one
        /// picker is exposed at a time.
        /// </summary>
        private void l_Click(object sender, System.EventArgs e)
        {
            (sender as Control).Visible = false;
            ((sender as Control).Tag as Control).Focus();

            foreach (LinkLabel l in m_lstLinks)
            {
                if (l != (sender as LinkLabel) && !l.Visible)
                {
                    l.Visible = true;
                    l.Text = (l.Tag as DateTimePicker).Text;
                }
            }
        }

        private void picSun_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        /// <summary>
        /// Turns the label, picker and link on or off together. A disabled row gets its link shown
        /// again so that the picker stays covered. Refresh makes picSun_Paint redraw the icon for
        /// the new state.
        /// </summary>
        private void picSun_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PictureBox pic = sender as PictureBox;
            Control lbl = pic.Tag as Control;
            Control dtp = lbl.Tag as Control;
            Control link = dtp.Tag as Control;

            bool bEnabled = !lbl.Enabled;
            lbl.Enabled = bEnabled;
            dtp.Enabled = bEnabled;
            link.Enabled = bEnabled;
            if (!bEnabled)
            {
                link.Visible = true;
            }

            pic.Refresh();
        }

        /// <summary>
        /// Enter commits the edit: focus moves to the form, and the link takes the picker's text
        /// and covers the picker again.
        /// </summary>
        private void dtpSun_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.Focus();
                DateTimePicker dtp = sender as DateTimePicker;
                LinkLabel l = dtp.Tag as LinkLabel;
                l.Text = dtp.Text;
                l.Visible = true;
            }
        }

        /// <summary>
        /// Covers every picker with its link and shows each picker's current text, whether or not
        /// that row was being edited.
        /// </summary>
        private void mnuApply_Click(object sender, System.EventArgs e)
        {
            foreach (LinkLabel l in m_lstLinks)
            {
                l.Visible = true;
                l.Text = (l.Tag as DateTimePicker).Text;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer container is disposed only on an explicit dispose, not from a
            // finalizer.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpoonAlarmRecurring));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuApply = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.lblSun = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlSun = new System.Windows.Forms.Panel();
            this.picSun = new System.Windows.Forms.PictureBox();
            this.dtpSun = new System.Windows.Forms.DateTimePicker();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlMon = new System.Windows.Forms.Panel();
            this.picMon = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.dtpMon = new System.Windows.Forms.DateTimePicker();
            this.lblMon = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlTue = new System.Windows.Forms.Panel();
            this.picTue = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.dtpTue = new System.Windows.Forms.DateTimePicker();
            this.lblTue = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pnlWed = new System.Windows.Forms.Panel();
            this.picWed = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.dtpWed = new System.Windows.Forms.DateTimePicker();
            this.lblWed = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.pnlThu = new System.Windows.Forms.Panel();
            this.picThu = new System.Windows.Forms.PictureBox();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.dtpThu = new System.Windows.Forms.DateTimePicker();
            this.lblThu = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.pnlFri = new System.Windows.Forms.Panel();
            this.picFri = new System.Windows.Forms.PictureBox();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.dtpFri = new System.Windows.Forms.DateTimePicker();
            this.lblFri = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.pnlSat = new System.Windows.Forms.Panel();
            this.picSat = new System.Windows.Forms.PictureBox();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.dtpSat = new System.Windows.Forms.DateTimePicker();
            this.lblSat = new System.Windows.Forms.Label();
            this.panel13 = new System.Windows.Forms.Panel();
            this.pnlSun.SuspendLayout();
            this.pnlMon.SuspendLayout();
            this.pnlTue.SuspendLayout();
            this.pnlWed.SuspendLayout();
            this.pnlThu.SuspendLayout();
            this.pnlFri.SuspendLayout();
            this.pnlSat.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnuApply);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // mnuApply
            // 
            this.mnuApply.Text = "Apply";
            this.mnuApply.Click += new System.EventHandler(this.mnuApply_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Clear All";
            // 
            // lblSun
            // 
            this.lblSun.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.lblSun.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSun.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.lblSun.Location = new System.Drawing.Point(8, 0);
            this.lblSun.Name = "lblSun";
            this.lblSun.Size = new System.Drawing.Size(58, 26);
            this.lblSun.Text = "Sun";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Location = new System.Drawing.Point(179, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(10, 26);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // pnlSun
            // 
            this.pnlSun.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.pnlSun.Controls.Add(this.picSun);
            this.pnlSun.Controls.Add(this.pictureBox1);
            this.pnlSun.Controls.Add(this.dtpSun);
            this.pnlSun.Controls.Add(this.lblSun);
            this.pnlSun.Controls.Add(this.panel2);
            this.pnlSun.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSun.Location = new System.Drawing.Point(0, 0);
            this.pnlSun.Name = "pnlSun";
            this.pnlSun.Size = new System.Drawing.Size(240, 26);
            // 
            // picSun
            // 
            this.picSun.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.picSun.Dock = System.Windows.Forms.DockStyle.Left;
            this.picSun.Image = ((System.Drawing.Image)(resources.GetObject("picSun.Image")));
            this.picSun.Location = new System.Drawing.Point(189, 0);
            this.picSun.Name = "picSun";
            this.picSun.Size = new System.Drawing.Size(28, 26);
            this.picSun.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picSun.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picSun_MouseUp);
            this.picSun.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSun_MouseDown);
            this.picSun.Paint += new System.Windows.Forms.PaintEventHandler(this.picSun_Paint);
            // 
            // dtpSun
            // 
            this.dtpSun.Dock = System.Windows.Forms.DockStyle.Left;
            this.dtpSun.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.dtpSun.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpSun.Location = new System.Drawing.Point(66, 0);
            this.dtpSun.Name = "dtpSun";
            this.dtpSun.ShowUpDown = true;
            this.dtpSun.Size = new System.Drawing.Size(113, 30);
            this.dtpSun.TabIndex = 11;
            this.dtpSun.KeyDown += new System.Windows.Forms.KeyEventHandler(dtpSun_KeyDown);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(8, 26);
            // 
            // pnlMon
            // 
            this.pnlMon.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.pnlMon.Controls.Add(this.picMon);
            this.pnlMon.Controls.Add(this.pictureBox3);
            this.pnlMon.Controls.Add(this.dtpMon);
            this.pnlMon.Controls.Add(this.lblMon);
            this.pnlMon.Controls.Add(this.panel3);
            this.pnlMon.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMon.Location = new System.Drawing.Point(0, 26);
            this.pnlMon.Name = "pnlMon";
            this.pnlMon.Size = new System.Drawing.Size(240, 26);
            // 
            // picMon
            // 
            this.picMon.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.picMon.Dock = System.Windows.Forms.DockStyle.Left;
            this.picMon.Image = ((System.Drawing.Image)(resources.GetObject("picMon.Image")));
            this.picMon.Location = new System.Drawing.Point(189, 0);
            this.picMon.Name = "picMon";
            this.picMon.Size = new System.Drawing.Size(28, 26);
            this.picMon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picMon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picSun_MouseUp);
            this.picMon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSun_MouseDown);
            this.picMon.Paint += new System.Windows.Forms.PaintEventHandler(this.picSun_Paint);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox3.Location = new System.Drawing.Point(179, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(10, 26);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // dtpMon
            // 
            this.dtpMon.Dock = System.Windows.Forms.DockStyle.Left;
            this.dtpMon.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.dtpMon.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpMon.Location = new System.Drawing.Point(66, 0);
            this.dtpMon.Name = "dtpMon";
            this.dtpMon.ShowUpDown = true;
            this.dtpMon.Size = new System.Drawing.Size(113, 30);
            this.dtpMon.TabIndex = 11;
            this.dtpMon.KeyDown += new System.Windows.Forms.KeyEventHandler(dtpSun_KeyDown);
            // 
            // lblMon
            // 
            this.lblMon.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.lblMon.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMon.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.lblMon.Location = new System.Drawing.Point(8, 0);
            this.lblMon.Name = "lblMon";
            this.lblMon.Size = new System.Drawing.Size(58, 26);
            this.lblMon.Text = "Mon";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(8, 26);
            // 
            // pnlTue
            // 
            this.pnlTue.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.pnlTue.Controls.Add(this.picTue);
            this.pnlTue.Controls.Add(this.pictureBox5);
            this.pnlTue.Controls.Add(this.dtpTue);
            this.pnlTue.Controls.Add(this.lblTue);
            this.pnlTue.Controls.Add(this.panel5);
            this.pnlTue.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTue.Location = new System.Drawing.Point(0, 52);
            this.pnlTue.Name = "pnlTue";
            this.pnlTue.Size = new System.Drawing.Size(240, 26);
            // 
            // picTue
            // 
            this.picTue.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.picTue.Dock = System.Windows.Forms.DockStyle.Left;
            this.picTue.Image = ((System.Drawing.Image)(resources.GetObject("picTue.Image")));
            this.picTue.Location = new System.Drawing.Point(189, 0);
            this.picTue.Name = "picTue";
            this.picTue.Size = new System.Drawing.Size(28, 26);
            this.picTue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picTue.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picSun_MouseUp);
            this.picTue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSun_MouseDown);
            this.picTue.Paint += new System.Windows.Forms.PaintEventHandler(this.picSun_Paint);
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.pictureBox5.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox5.Location = new System.Drawing.Point(179, 0);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(10, 26);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // dtpTue
            // 
            this.dtpTue.CalendarFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.dtpTue.Dock = System.Windows.Forms.DockStyle.Left;
            this.dtpTue.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.dtpTue.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpTue.Location = new System.Drawing.Point(66, 0);
            this.dtpTue.Name = "dtpTue";
            this.dtpTue.ShowUpDown = true;
            this.dtpTue.Size = new System.Drawing.Size(113, 30);
            this.dtpTue.TabIndex = 11;
            this.dtpTue.KeyDown += new System.Windows.Forms.KeyEventHandler(dtpSun_KeyDown);
            // 
            // lblTue
            // 
            this.lblTue.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.lblTue.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTue.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.lblTue.Location = new System.Drawing.Point(8, 0);
            this.lblTue.Name = "lblTue";
            this.lblTue.Size = new System.Drawing.Size(58, 26);
            this.lblTue.Text = "Tue";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(8, 26);
            // 
            // pnlWed
            // 
            this.pnlWed.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.pnlWed.Controls.Add(this.picWed);
            this.pnlWed.Controls.Add(this.pictureBox7);
            this.pnlWed.Controls.Add(this.dtpWed);
            this.pnlWed.Controls.Add(this.lblWed);
            this.pnlWed.Controls.Add(this.panel7);
            this.pnlWed.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlWed.Location = new System.Drawing.Point(0, 78);
            this.pnlWed.Name = "pnlWed";
            this.pnlWed.Size = new System.Drawing.Size(240, 26);
            // 
            // picWed
            // 
            this.picWed.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.picWed.Dock = System.Windows.Forms.DockStyle.Left;
            this.picWed.Image = ((System.Drawing.Image)(resources.GetObject("picWed.Image")));
            this.picWed.Location = new System.Drawing.Point(189, 0);
            this.picWed.Name = "picWed";
            this.picWed.Size = new System.Drawing.Size(28, 26);
            this.picWed.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picWed.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picSun_MouseUp);
            this.picWed.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSun_MouseDown);
            this.picWed.Paint += new System.Windows.Forms.PaintEventHandler(this.picSun_Paint);
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.pictureBox7.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox7.Location = new System.Drawing.Point(179, 0);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(10, 26);
            this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // dtpWed
            // 
            this.dtpWed.CalendarFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.dtpWed.Dock = System.Windows.Forms.DockStyle.Left;
            this.dtpWed.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.dtpWed.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpWed.Location = new System.Drawing.Point(66, 0);
            this.dtpWed.Name = "dtpWed";
            this.dtpWed.ShowUpDown = true;
            this.dtpWed.Size = new System.Drawing.Size(113, 30);
            this.dtpWed.TabIndex = 11;
            this.dtpWed.KeyDown += new System.Windows.Forms.KeyEventHandler(dtpSun_KeyDown);
            // 
            // lblWed
            // 
            this.lblWed.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.lblWed.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblWed.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.lblWed.Location = new System.Drawing.Point(8, 0);
            this.lblWed.Name = "lblWed";
            this.lblWed.Size = new System.Drawing.Size(58, 26);
            this.lblWed.Text = "Wed";
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(8, 26);
            // 
            // pnlThu
            // 
            this.pnlThu.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.pnlThu.Controls.Add(this.picThu);
            this.pnlThu.Controls.Add(this.pictureBox10);
            this.pnlThu.Controls.Add(this.dtpThu);
            this.pnlThu.Controls.Add(this.lblThu);
            this.pnlThu.Controls.Add(this.panel9);
            this.pnlThu.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlThu.Location = new System.Drawing.Point(0, 104);
            this.pnlThu.Name = "pnlThu";
            this.pnlThu.Size = new System.Drawing.Size(240, 26);
            // 
            // picThu
            // 
            this.picThu.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.picThu.Dock = System.Windows.Forms.DockStyle.Left;
            this.picThu.Image = ((System.Drawing.Image)(resources.GetObject("picThu.Image")));
            this.picThu.Location = new System.Drawing.Point(189, 0);
            this.picThu.Name = "picThu";
            this.picThu.Size = new System.Drawing.Size(28, 26);
            this.picThu.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picThu.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picSun_MouseUp);
            this.picThu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSun_MouseDown);
            this.picThu.Paint += new System.Windows.Forms.PaintEventHandler(this.picSun_Paint);
            // 
            // pictureBox10
            // 
            this.pictureBox10.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.pictureBox10.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox10.Location = new System.Drawing.Point(179, 0);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(10, 26);
            this.pictureBox10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // dtpThu
            // 
            this.dtpThu.CalendarFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.dtpThu.Dock = System.Windows.Forms.DockStyle.Left;
            this.dtpThu.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.dtpThu.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpThu.Location = new System.Drawing.Point(66, 0);
            this.dtpThu.Name = "dtpThu";
            this.dtpThu.ShowUpDown = true;
            this.dtpThu.Size = new System.Drawing.Size(113, 30);
            this.dtpThu.TabIndex = 11;
            this.dtpThu.KeyDown += new System.Windows.Forms.KeyEventHandler(dtpSun_KeyDown);
            // 
            // lblThu
            // 
            this.lblThu.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.lblThu.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblThu.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.lblThu.Location = new System.Drawing.Point(8, 0);
            this.lblThu.Name = "lblThu";
            this.lblThu.Size = new System.Drawing.Size(58, 26);
            this.lblThu.Text = "Thu";
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.panel9.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel9.Location = new System.Drawing.Point(0, 0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(8, 26);
            // 
            // pnlFri
            // 
            this.pnlFri.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.pnlFri.Controls.Add(this.picFri);
            this.pnlFri.Controls.Add(this.pictureBox12);
            this.pnlFri.Controls.Add(this.dtpFri);
            this.pnlFri.Controls.Add(this.lblFri);
            this.pnlFri.Controls.Add(this.panel11);
            this.pnlFri.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFri.Location = new System.Drawing.Point(0, 130);
            this.pnlFri.Name = "pnlFri";
            this.pnlFri.Size = new System.Drawing.Size(240, 26);
            // 
            // picFri
            // 
            this.picFri.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.picFri.Dock = System.Windows.Forms.DockStyle.Left;
            this.picFri.Image = ((System.Drawing.Image)(resources.GetObject("picFri.Image")));
            this.picFri.Location = new System.Drawing.Point(189, 0);
            this.picFri.Name = "picFri";
            this.picFri.Size = new System.Drawing.Size(28, 26);
            this.picFri.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picFri.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picSun_MouseUp);
            this.picFri.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSun_MouseDown);
            this.picFri.Paint += new System.Windows.Forms.PaintEventHandler(this.picSun_Paint);
            // 
            // pictureBox12
            // 
            this.pictureBox12.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.pictureBox12.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox12.Location = new System.Drawing.Point(179, 0);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new System.Drawing.Size(10, 26);
            this.pictureBox12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // dtpFri
            // 
            this.dtpFri.CalendarFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.dtpFri.Dock = System.Windows.Forms.DockStyle.Left;
            this.dtpFri.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.dtpFri.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpFri.Location = new System.Drawing.Point(66, 0);
            this.dtpFri.Name = "dtpFri";
            this.dtpFri.ShowUpDown = true;
            this.dtpFri.Size = new System.Drawing.Size(113, 30);
            this.dtpFri.TabIndex = 11;
            this.dtpFri.KeyDown += new System.Windows.Forms.KeyEventHandler(dtpSun_KeyDown);
            // 
            // lblFri
            // 
            this.lblFri.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblFri.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.lblFri.Location = new System.Drawing.Point(8, 0);
            this.lblFri.Name = "lblFri";
            this.lblFri.Size = new System.Drawing.Size(58, 26);
            this.lblFri.Text = "Fri";
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.panel11.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel11.Location = new System.Drawing.Point(0, 0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(8, 26);
            // 
            // pnlSat
            // 
            this.pnlSat.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.pnlSat.Controls.Add(this.picSat);
            this.pnlSat.Controls.Add(this.pictureBox14);
            this.pnlSat.Controls.Add(this.dtpSat);
            this.pnlSat.Controls.Add(this.lblSat);
            this.pnlSat.Controls.Add(this.panel13);
            this.pnlSat.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSat.Location = new System.Drawing.Point(0, 156);
            this.pnlSat.Name = "pnlSat";
            this.pnlSat.Size = new System.Drawing.Size(240, 26);
            // 
            // picSat
            // 
            this.picSat.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.picSat.Dock = System.Windows.Forms.DockStyle.Left;
            this.picSat.Image = ((System.Drawing.Image)(resources.GetObject("picSat.Image")));
            this.picSat.Location = new System.Drawing.Point(189, 0);
            this.picSat.Name = "picSat";
            this.picSat.Size = new System.Drawing.Size(28, 26);
            this.picSat.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picSat.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picSun_MouseUp);
            this.picSat.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSun_MouseDown);
            this.picSat.Paint += new System.Windows.Forms.PaintEventHandler(this.picSun_Paint);
            // 
            // pictureBox14
            // 
            this.pictureBox14.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.pictureBox14.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox14.Location = new System.Drawing.Point(179, 0);
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.Size = new System.Drawing.Size(10, 26);
            this.pictureBox14.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // dtpSat
            // 
            this.dtpSat.CalendarFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.dtpSat.Dock = System.Windows.Forms.DockStyle.Left;
            this.dtpSat.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.dtpSat.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpSat.Location = new System.Drawing.Point(66, 0);
            this.dtpSat.Name = "dtpSat";
            this.dtpSat.ShowUpDown = true;
            this.dtpSat.Size = new System.Drawing.Size(113, 30);
            this.dtpSat.TabIndex = 11;
            this.dtpSat.KeyDown += new System.Windows.Forms.KeyEventHandler(dtpSun_KeyDown);
            // 
            // lblSat
            // 
            this.lblSat.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSat.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.lblSat.Location = new System.Drawing.Point(8, 0);
            this.lblSat.Name = "lblSat";
            this.lblSat.Size = new System.Drawing.Size(58, 26);
            this.lblSat.Text = "Sat";
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.panel13.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel13.Location = new System.Drawing.Point(0, 0);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(8, 26);
            // 
            // SpoonAlarmRecurring
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.ClientSize = new System.Drawing.Size(240, 188);
            this.Controls.Add(this.pnlSat);
            this.Controls.Add(this.pnlFri);
            this.Controls.Add(this.pnlThu);
            this.Controls.Add(this.pnlWed);
            this.Controls.Add(this.pnlTue);
            this.Controls.Add(this.pnlMon);
            this.Controls.Add(this.pnlSun);
            this.Menu = this.mainMenu1;
            this.Name = "SpoonAlarmRecurring";
            this.Text = "Form1";
            this.pnlSun.ResumeLayout(false);
            this.pnlMon.ResumeLayout(false);
            this.pnlTue.ResumeLayout(false);
            this.pnlWed.ResumeLayout(false);
            this.pnlThu.ResumeLayout(false);
            this.pnlFri.ResumeLayout(false);
            this.pnlSat.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Each day panel is docked from the left in this order: an 8-pixel spacer panel, the
        /// label, the picker, a 10-pixel spacer picture and the toggle picture.
        /// </summary>
        private System.Windows.Forms.MainMenu mainMenu1;
        private Label lblSun;
        private PictureBox pictureBox1;
        private Panel pnlSun;
        private PictureBox picSun;
        private DateTimePicker dtpSun;
        private Panel panel2;
        private Panel pnlMon;
        private PictureBox picMon;
        private PictureBox pictureBox3;
        private DateTimePicker dtpMon;
        private Label lblMon;
        private Panel panel3;
        private Panel pnlTue;
        private PictureBox picTue;
        private PictureBox pictureBox5;
        private DateTimePicker dtpTue;
        private Label lblTue;
        private Panel panel5;
        private Panel pnlWed;
        private PictureBox picWed;
        private PictureBox pictureBox7;
        private DateTimePicker dtpWed;
        private Label lblWed;
        private Panel panel7;
        private Panel pnlThu;
        private PictureBox picThu;
        private PictureBox pictureBox10;
        private DateTimePicker dtpThu;
        private Label lblThu;
        private Panel panel9;
        private Panel pnlFri;
        private PictureBox picFri;
        private PictureBox pictureBox12;
        private DateTimePicker dtpFri;
        private Label lblFri;
        private Panel panel11;
        private Panel pnlSat;
        private PictureBox picSat;
        private PictureBox pictureBox14;
        private DateTimePicker dtpSat;
        private Label lblSat;
        private Panel panel13;
        /// <summary>
        /// Apply is wired to mnuApply_Click in InitializeComponent.
        /// </summary>
        private MenuItem mnuApply;
        private MenuItem menuItem2;
    }
}

/*
 * Shows a small about dialog with the program's name and version and an OK button that closes it
 * with DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SpoonAlarm
{
	/// <summary>
	/// The about box: the program's name and version, closed with OK.
	/// </summary>
	public class frmAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Button btnOK;

		public frmAbout()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shown in the caller's colour.
		/// </summary>
		public frmAbout(Color colBack) : this()
		{
			// Set after InitializeComponent, so it replaces the DarkSeaGreen set there.
			this.BackColor = colBack;
		}

		private void InitializeComponent()
		{
			this.lblVersion = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblVersion
			// 
			this.lblVersion.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lblVersion.Location = new System.Drawing.Point(8, 20);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(224, 20);
			this.lblVersion.Text = "SpoonAlarm Version 2.0";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.btnOK.Location = new System.Drawing.Point(80, 60);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 28);
			this.btnOK.Text = "OK";
			// 
			// frmAbout
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.ClientSize = new System.Drawing.Size(240, 100);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.btnOK);
			this.Name = "frmAbout";
			this.Text = "About SpoonAlarm";
			this.ResumeLayout(false);
		}
	}
}

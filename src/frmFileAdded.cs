/*
 * Shows a small dialog naming the sound file just added, with an OK button that closes it with
 * DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SpoonAlarm
{
	/// <summary>
	/// Tells which sound file was added, in the caller's colour; closed with OK.
	/// </summary>
	public class frmFileAdded : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblFile;
		private System.Windows.Forms.Button btnOK;

		public frmFileAdded(Color colBack, string strFilename)
		{
			InitializeComponent();

			// Without this line the form keeps the default back colour, because
			// InitializeComponent sets none.
			this.BackColor = colBack;
			lblFile.Text = "Sound file added: " + strFilename;
		}

		private void InitializeComponent()
		{
			this.lblFile = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblFile
			// 
			this.lblFile.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.lblFile.Location = new System.Drawing.Point(8, 12);
			this.lblFile.Name = "lblFile";
			this.lblFile.Size = new System.Drawing.Size(224, 40);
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
			// frmFileAdded
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 100);
			this.Controls.Add(this.lblFile);
			this.Controls.Add(this.btnOK);
			this.Name = "frmFileAdded";
			this.Text = "SpoonAlarm";
			this.ResumeLayout(false);
		}
	}
}

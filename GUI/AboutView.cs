/*
 * Shows a fixed-size dialog with a short text about the program and a Close button; Close is also
 * the accept button, so Enter closes the dialog too.
 */
using System;
using System.Windows.Forms;

namespace GUI
{
	/// <summary>
	/// The window that tells what the program is.
	/// </summary>
	public class AboutView : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.Label lblAbout;
		internal System.Windows.Forms.Button cmdClose;

		/// <summary>
		/// Initializes a new instance of the AboutView class.
		/// </summary>
		public AboutView()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblAbout = new System.Windows.Forms.Label();
			this.cmdClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblAbout
			// 
			this.lblAbout.Location = new System.Drawing.Point(12, 12);
			this.lblAbout.Name = "lblAbout";
			this.lblAbout.Size = new System.Drawing.Size(336, 90);
			this.lblAbout.Text = "Normalization GUI\n\n" +
				"Build relation schemas with attributes and functional dependancies, " +
				"see their candidate keys, equivalence classes and normal forms, " +
				"and normalize them by simple or consistent synthesis.";
			// 
			// cmdClose
			// 
			this.cmdClose.Location = new System.Drawing.Point(253, 110);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(95, 24);
			this.cmdClose.TabIndex = 0;
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.CloseHandler);
			// 
			// AboutView
			// 
			this.AcceptButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(360, 145);
			this.Controls.Add(this.lblAbout);
			this.Controls.Add(this.cmdClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "AboutView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About Normalization GUI";
			this.ResumeLayout(false);
		}

		private void CloseHandler(object Sender, EventArgs E)
		{
			Close();
		}
	}
}

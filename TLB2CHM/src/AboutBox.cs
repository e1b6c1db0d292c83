/*
 * Shows an about dialog whose controls InitializeComponent builds. The button closes the form, and
 * each link label hands a fixed address to the shell. Dispose releases the designer's components
 * container only when disposing is true, then always calls the base Form cleanup.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
namespace TLB2CHM
{
	public partial class AboutBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.LinkLabel linkLabel2;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AboutBox()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Process.Start hands the address to the shell, which opens it with the registered
			// handler, so no browser path is needed here.
			Process.Start("http://www.drareto.example");
		}

		private void linkLabel2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The mailto scheme makes the shell start the default mail program with the recipient
			// filled in.
			Process.Start("mailto:tlb2chm@drareto.example");
		}
	}
}

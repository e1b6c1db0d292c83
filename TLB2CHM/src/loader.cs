using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LIB2USRLib;


namespace TLB2CHM
{
	/// <summary>
	/// Summary description for Loader.
	/// </summary>
	public class Loader : System.Windows.Forms.Form
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.Label LoadName;
		public System.Windows.Forms.Label LoadType;
		private System.ComponentModel.Container components = null;

		// Loader
		public Loader()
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
				if( components != null )
					components.Dispose();
			}
			// The base form is disposed whether or not disposing is true; only the designer
			// container is limited to the disposing path.
			base.Dispose( disposing );	
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.LoadType = new System.Windows.Forms.Label();
			this.LoadName = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// LoadType
			// 
			this.LoadType.BackColor = System.Drawing.Color.White;
			this.LoadType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.LoadType.Location = new System.Drawing.Point(53, 32);
			this.LoadType.Name = "LoadType";
			this.LoadType.Size = new System.Drawing.Size(225, 20);
			this.LoadType.TabIndex = 3;
			this.LoadType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LoadType.TextChanged += new System.EventHandler(this.typechange);
			// 
			// LoadName
			// 
			this.LoadName.BackColor = System.Drawing.Color.White;
			this.LoadName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.LoadName.Location = new System.Drawing.Point(53, 8);
			this.LoadName.Name = "LoadName";
			this.LoadName.Size = new System.Drawing.Size(225, 19);
			this.LoadName.TabIndex = 2;
			this.LoadName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LoadName.TextChanged += new System.EventHandler(this.namechange);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(5, 29);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "Type";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(5, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Loader
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(282, 58);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.LoadType,
																		  this.label2,
																		  this.label1,
																		  this.LoadName});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Loader";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Loading Types ...";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The loader is shown while types are read, so each name or type change repaints its
		/// label at once instead of waiting for the busy thread to reach a paint message.
		/// </summary>
		private void namechange(object sender, System.EventArgs e)
		{
			LoadName.Refresh();
		}

		private void typechange(object sender, System.EventArgs e)
		{
			LoadType.Refresh();
		}
	}
}

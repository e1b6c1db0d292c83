namespace TLB2CHM
{
	public partial class EnterFileFilter
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.First = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.Last = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.email = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.code1 = new System.Windows.Forms.TextBox();
			this.code2 = new System.Windows.Forms.TextBox();
			this.registerbutton = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(64, 128);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(80, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "First name :";
			// 
			// First
			// 
			this.First.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.First.Location = new System.Drawing.Point(184, 8);
			this.First.Name = "First";
			this.First.Size = new System.Drawing.Size(200, 20);
			this.First.TabIndex = 2;
			this.First.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(80, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(104, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Last name :";
			// 
			// Last
			// 
			this.Last.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Last.Location = new System.Drawing.Point(184, 36);
			this.Last.Name = "Last";
			this.Last.Size = new System.Drawing.Size(200, 20);
			this.Last.TabIndex = 4;
			this.Last.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(80, 68);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "E-mail :";
			// 
			// email
			// 
			this.email.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.email.Location = new System.Drawing.Point(184, 64);
			this.email.Name = "email";
			this.email.Size = new System.Drawing.Size(200, 20);
			this.email.TabIndex = 6;
			this.email.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(80, 96);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 16);
			this.label4.TabIndex = 7;
			this.label4.Text = "Registration code :";
			// 
			// code1
			// 
			this.code1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.code1.Location = new System.Drawing.Point(184, 92);
			this.code1.MaxLength = 4;
			this.code1.Name = "code1";
			this.code1.Size = new System.Drawing.Size(64, 20);
			this.code1.TabIndex = 8;
			this.code1.Text = "";
			// 
			// code2
			// 
			this.code2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.code2.Location = new System.Drawing.Point(256, 92);
			this.code2.MaxLength = 8;
			this.code2.Name = "code2";
			this.code2.Size = new System.Drawing.Size(128, 20);
			this.code2.TabIndex = 9;
			this.code2.Text = "";
			// 
			// registerbutton
			// 
			this.registerbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.registerbutton.Location = new System.Drawing.Point(176, 128);
			this.registerbutton.Name = "registerbutton";
			this.registerbutton.Size = new System.Drawing.Size(100, 24);
			this.registerbutton.TabIndex = 10;
			this.registerbutton.Text = "Register";
			this.registerbutton.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button2.Location = new System.Drawing.Point(284, 128);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(100, 24);
			this.button2.TabIndex = 11;
			this.button2.Text = "Close";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// EnterFileFilter
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(394, 162);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button2,
																		  this.registerbutton,
																		  this.code2,
																		  this.code1,
																		  this.label4,
																		  this.email,
																		  this.label3,
																		  this.Last,
																		  this.label2,
																		  this.First,
																		  this.label1,
																		  this.pictureBox1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EnterFileFilter";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Register TLB2CHM";
			this.ResumeLayout(false);
		}
		#endregion
	}
}

/*
 * Registration form. The user enters a first name, last name, e-mail and two code parts. Clicking
 * register recomputes both parts with Rule and compares them. On a match it stores the details and
 * the joined code in the registry and removes two other values; otherwise it reports an invalid
 * code.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TLB2CHM
{
	public partial class EnterFileFilter : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TextBox First;
		private System.Windows.Forms.TextBox Last;
		private System.Windows.Forms.TextBox email;
		private System.Windows.Forms.TextBox code1;
		private System.Windows.Forms.TextBox code2;
		private System.Windows.Forms.Button registerbutton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EnterFileFilter()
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

		/// <summary>
		/// The registration rule: the code that fits a first name, last name and e-mail, in its
		/// two parts. Registering and GlavniProzor.FileFilter both check a code with it.
		/// </summary>
		public static void Rule(string first, string last, string mail, out string code1S, out string code2S)
		{
			code1S = "";
			code2S = "";
			uint i,j;

			uint tmp;
			tmp=0;
			// First part: four rounds over the first name and the e-mail only; the last name plays
			// no part. One running unsigned sum carries across rounds without a reset, so each
			// digit depends on every round before it. Overflow wraps, since the arithmetic is
			// unchecked uint.
			for(j=0; j<4; j++)
			{
				for(i=0; i<first.Length; i++)
				{
					tmp+=first[(int)i]+i*3+(2*j<<3);
				}
				for(i=0; i<mail.Length; i++)
				{
					tmp+=mail[(int)i]+j+(i<<3);
				}
				// tmp%10+48 turns the sum's last decimal digit into a character from '0' to '9',
				// so code1S always has four digits.
				code1S+=(char)(tmp%10+48);
			}
			// Second part: the sum restarts and runs eight rounds over all three strings, so
			// code2S always has eight digits.
			tmp=0;
			for(j=0; j<8; j++)
			{
				for(i=0; i<first.Length; i++)
				{
					tmp+=first[(int)i]+i;
				}
				for(i=0; i<last.Length; i++)
				{
					tmp+=last[(int)i]+j*2;
				}
				for(i=0; i<mail.Length; i++)
				{
					tmp+=mail[(int)i]+i*j;
				}
				code2S+=(char)(tmp%10+48);
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			string code1S, code2S;
			Rule(First.Text, Last.Text, email.Text, out code1S, out code2S);
			// Both parts must match as exact strings, so any extra character typed in a box makes
			// the check fail.
			if (code1.Text == code1S && code2.Text == code2S)
			{
				registerbutton.Enabled = false;
				// Only the inner subkey is opened writable (second argument true), and every value
				// below is written there.
				RegistryKey MyReqistry = Registry.LocalMachine.OpenSubKey("SOFTWARE");
				MyReqistry = MyReqistry.OpenSubKey("Drareto Graphics Group", true);
				MyReqistry.SetValue("First name", First.Text);
				MyReqistry.SetValue("Last name", Last.Text);
				MyReqistry.SetValue("e-mail", email.Text);
				// The stored code joins both parts, four digits followed by eight.
				MyReqistry.SetValue("code", code1S+code2S);
				MyReqistry.DeleteValue("id");
				MyReqistry.DeleteValue("install");
				MessageBox.Show("Thank You for registering TLB2HTML program. The program is now fully functional. Please restart the application !",
					"Thank You !", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				MessageBox.Show("Invalid registration code !",
					"Try to retype !", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// Repaints the form so the disabled button shows at once.
			Update();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}

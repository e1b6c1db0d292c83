/*
 * Holds one constant's name, type, value text and help data. setupdialog puts the name and value
 * in the first two text boxes, fills three help boxes, and shows the second attribute panel in
 * place of the first.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;
using Microsoft.Win32;
namespace TLB2CHM
{
	/// <summary>
	/// Summary description for ConstantInfo.
	/// </summary>
	public class ConstantInfo : Info
	{
		public string Name;
		public string Type;
		public TreeNode node;
		public string Value;

		public uint helpctx;
		public string helpstr;
		public string helpstrctx;

		public ConstantInfo()
		{
			// Only Name and Type start empty; Value and the help strings stay null until set.
			Name = Type = "";
		}

		override public int gettype()
		{
			// Kind code 6 is not one of the Info.types values.
			return 6;
		}
		override public StringCollection toIDL()
		{
			return new StringCollection();
		}
		override public int setupdialog(GlavniProzor GP)
		{
			GP.updateTB(0, true, "Name", Name);
			GP.updateTB(1, true, "Value", Value);
			GP.updateTB(2, false, "", "");
			GP.updateTB(3, false, "", "");
			GP.updateHB(0, true, "Help String", helpstr);
			GP.updateHB(1, true, "Help Context", helpctx.ToString());
			GP.updateHB(2, true, "Help String Context", helpstrctx);
			GP.updateHB(3, false, "Help String DLL", "");
			GP.updateHB(4, false, "Help File", "");
			GP.Atributi1.Hide();
			GP.Atributi2.Show();
			GP.TabKontrola.TabPages[3].Text = "Type Related Info";
			GP.TabKontrola.TabPages[3].Hide();
			return 0;
		}
	}
}

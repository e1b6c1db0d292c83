/*
 * Stands for an item with no data of its own. setupdialog passes false and empty text to every
 * text and help box, hides both attribute panels and the help-context view, and renames and hides
 * the fourth tab.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Collections.Specialized;
namespace TLB2CHM
{
	/// <summary>
	/// Summary description for DummyInfo.
	/// </summary>
	public class DummyInfo : Info
	{
		public DummyInfo()
		{
		}
		override public int gettype()
		{
			// Kind code 66 differs from the codes that Info and the other classes here return.
			return 66;
		}
		override public StringCollection toIDL()
		{
			return new StringCollection();
		}
		override public int setupdialog(GlavniProzor GP)
		{
			GP.updateTB(0, false, "Name", "");
			GP.updateTB(1, false, "GUID", "");
			GP.updateTB(2, false, "Version", "");
			GP.updateTB(3, false, "Parent Interface", "");
			GP.updateHB(0, false, "Help String", "");
			GP.updateHB(1, false, "Help Context", "");
			GP.updateHB(2, false, "Help String Context", "");
			GP.updateHB(3, false, "Help String DLL", "");
			GP.updateHB(4, false, "Help File", "");
			GP.ViewHelpContext.Visible = false;
			GP.Atributi1.Hide();
			GP.Atributi2.Hide();
			GP.TabKontrola.TabPages[3].Text = "Type Related Info";
			GP.TabKontrola.TabPages[3].Hide();
			
			return 0;
		}
		
}

}

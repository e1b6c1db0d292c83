/*
 * Describes one member entry read from a type library: its name, type, identifiers, help data and
 * parameters. It shows itself in the main window's panes through setupdialog. TLBInfo.FindType
 * finds structure and union members under code 2, the value gettype returns here.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Specialized;
using System.Windows.Forms;
using LIB2USRLib;

namespace TLB2CHM
{
	/// <summary>
	/// Summary description for MemberInfo.
	/// </summary>
	public class MemberInfo : Info
	{
		public		string		Name;		
		public		string		Type;
		public		string		GUID;
		public		string		TLBVer;
		public		string		BaseClass;

		// help
		public		uint		helpctx;
		public		string		helpstr;
		public		string		helpstrctx;

		// member spec
		public		int			ID;

		// params
		public		int			noparams;
		public		ParamInfo[]	paramArray;

		public		TreeNode	node;

		public MemberInfo()
		{
			// Clears every attribute flag inherited from Info; paramArray stays null until
			// something assigns it.
			hidden= cancreate= appobject= licensed= predefined= control= dual= olea= nonext= replace= aggreg= restricted	= dispatch= reverse= proxy= false;
			noparams	= 0;
		}

		public override int gettype()
		{
			return 2;
		}

		public override StringCollection toIDL()
		{
			return new StringCollection();
		}

		/// <summary>
		/// Fills four text boxes and three help boxes, blanks the last two help boxes, shows
		/// Atributi2 instead of Atributi1, then renames and hides the fourth tab; it always returns
		/// 0.
		/// </summary>
		public override int setupdialog(GlavniProzor GP)
		{
			GP.updateTB(0, true, "Name",			Name);
			GP.updateTB(1, true, "ID",				ID.ToString());
			GP.updateTB(2, true, "Type",			Type);
			// read_only comes from the Info base and picks the wording of the fourth box.
			if (read_only)
				GP.updateTB(3, true, "Property Type", "Read");
			else
				GP.updateTB(3, true, "Property Type", "Read/Write");
			GP.updateHB(0, true, "Help String",		helpstr);
			GP.updateHB(1, true, "Help Context",	helpctx.ToString());
			GP.updateHB(2, true, "Help File",		helpstrctx);
			GP.updateHB(3, false, "", "");
			GP.updateHB(4, false, "", "");
		
			GP.ViewHelpContext.Visible		= true;

			GP.Atributi1.Hide();
			GP.Atributi2.Show();
		
			GP.updateTLB_CB2(this);

			GP.TabKontrola.TabPages[3].Text		= "Type Related Info";
			GP.TabKontrola.TabPages[3].Hide();

			return 0;
		}

		public void WriteFile(string DirPath, TLBInfo TLB)
		{
			StreamWriter F = File.CreateText(DirPath + "\\index.htm");
			F.Flush();
			F.Close();
		}
	}
}

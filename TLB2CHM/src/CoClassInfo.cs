/*
 * Holds what is read about one class: its name, GUID, version, help data and the interfaces it
 * lists, plus a tree node that ties it to the main window. AddInterface grows the interface list
 * one call at a time. setupdialog fills the main window's name, GUID, version and help boxes from
 * these fields and shows the first attribute panel.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Collections.Specialized;
namespace TLB2CHM
{
	/// <summary>
	/// Summary description for CoClassInfo.
	/// </summary>
	public class CoClassInfo : Info
	{
		public string Name;
		public TreeNode node;
		public uint helpctx;
		public string helpstr;	
		public string helpfajl;

		public uint VersionHigh;
		public uint VersionLow;
		public Guid guid;

		public int no_interfaces;

		public InterfaceInfo[] ar_interfaces;


		public CoClassInfo()
		{
			hidden = cancreate = appobject = licensed = predefined = control =
				dual = olea = nonext = replace = aggreg = restricted =
				dispatch = reverse = proxy = false;
		}
		/// <summary>
		/// Each call allocates a new array one slot longer, copies the old entries and puts i last,
		/// so call order is kept. no_interfaces must equal ar_interfaces' length, because the loop
		/// reads that many old entries.
		/// </summary>
		public void AddInterface(InterfaceInfo i)
		{
			InterfaceInfo[] tmp = new InterfaceInfo[++no_interfaces];
			tmp[no_interfaces-1] = i;
			if (no_interfaces != 0)
			{
				for (int j=0; j<no_interfaces-1; j++)
				{
					tmp[j] = ar_interfaces[j];
				}
			}
			ar_interfaces = tmp;
		}
		override public int gettype()
		{
			// Kind code 15 is not one of the Info.types values.
			return 15;
		}
		override public StringCollection toIDL()
		{
			return new StringCollection();
		}
		override public int setupdialog(GlavniProzor GP)
		{
			GP.updateTB(0, true, "Name", Name);
			GP.updateTB(1, true, "GUID", guid.ToString());
			GP.updateTB(2, true, "Version", VersionHigh.ToString()+"."+VersionLow.ToString());
			GP.updateTB(3, false, "","");
			GP.updateHB(0, true, "Help String", helpstr);
			GP.updateHB(1, true, "Help Context", helpctx.ToString());
			GP.updateHB(2, true, "Help String Context", "");
			GP.updateHB(3, false, "Help String DLL", "");
			GP.updateHB(4, false, "Help File", helpfajl);
			GP.ViewHelpContext.Visible = false;
			GP.Atributi2.Hide();
			GP.Atributi1.Show();
			GP.updateTLB_CB(this);
			GP.TabKontrola.TabPages[3].Text = "Type Related Info";
			GP.TabKontrola.TabPages[3].Hide();
			return 0;
		}
	}
}

/*
 * Holds one constant of a type-library module and shows it in the main window: setupdialog fills
 * in the name, value and help boxes, turns the unused boxes off and hides the type-info tab.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.IO;

namespace TLB2CHM {
	public class ModConstantInfo : Info  {
		
		public string Name;
		public string Type;
		public System.Windows.Forms.TreeNode node;
		public string Value;

		public uint helpctx;
		public string helpstr;
		public string helpstrctx;
		public int val;

		public ModConstantInfo(){
			// Name and Type start empty rather than null.
			this.Name=this.Type="";
		}

		public override int gettype(){ return 17;}

		public override System.Collections.Specialized.StringCollection toIDL(){
			return new StringCollection();
		}
		
		public override int setupdialog(GlavniProzor GP){
			GP.updateTB(0,true,"Name",this.Name);
			GP.updateTB(1,true,"Value",this.Value);
			GP.updateTB(2,false,"","");
			GP.updateTB(3,false,"","");
			GP.updateHB(0,true,"Help String",helpstr);
			GP.updateHB(1,true,"Help Context",helpctx.ToString());
			GP.updateHB(2,true,"Help String Context",helpstrctx);
			GP.updateHB(3,false,"Help String DLL","");
			GP.updateHB(4,false,"Help File","");
			GP.Atributi1.Hide();
			GP.Atributi2.Show();
			GP.updateTLB_CB2(this);
			GP.TabKontrola.TabPages[3].Text="Type Related Info";
			// A constant shows no type-related data, so the fourth tab is hidden.
			GP.TabKontrola.TabPages[3].Hide();
			return 0;
		}
	}
}

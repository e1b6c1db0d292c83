/*
 * Holds one type-library module and its constants and shows the module in the main window.
 * AddConstant adds constants one at a time and keeps ar_constants exactly no_constants long.
 * setupdialog shows the name, GUID, version and help data and hides both attribute panels and the
 * type-info tab.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.IO;

namespace TLB2CHM {
	public class ModuleInfo : Info  {
		public int no_constants;
		public ModConstantInfo[] ar_constants; 
	
		public System.Guid guid;
		public UInt32 VersionHigh;
		public UInt32 VersionLow;
		
		public uint helpctx;
		public string helpstr;
		public string helpstrctx;
		public string helpfajl;

		public string Name;
		public System.Windows.Forms.TreeNode node;

		public override int gettype(){ return 8;}

		public override System.Collections.Specialized.StringCollection toIDL(){
			return new StringCollection();
		}
		
		public ModuleInfo(){
			hidden=cancreate=appobject=licensed=predefined=control=dual=olea=nonext=replace=aggreg=restricted=dispatch=reverse=proxy=false;
			no_constants=0; ar_constants=new ModConstantInfo[0];
		}

		/// <summary>
		/// Grows by one per call: the new constant goes last, and the earlier ones are copied into
		/// the new array in their order.
		/// </summary>
		public void AddConstant(ModConstantInfo mi){
			ModConstantInfo[] ar=new ModConstantInfo[++no_constants];
			ar[no_constants-1]=mi;
			if (no_constants!=0){
				for (int i=0;i<no_constants-1;i++){
					ar[i]=ar_constants[i];
				}
			}
			ar_constants=ar;
		}

		public override int setupdialog(GlavniProzor GP){
			GP.updateTB(0,true,"Name",this.Name);
			GP.updateTB(1,true,"GUID",this.guid.ToString());
			// Shown as high.low, so 1 and 0 give 1.0.
			GP.updateTB(2,true,"Version",this.VersionHigh.ToString()+"."+this.VersionLow.ToString());
			GP.updateTB(3,true,"DLL Name","");
			GP.updateHB(0,true,"Help String",helpstr);
			GP.updateHB(1,true,"Help Context",helpctx.ToString());
			GP.updateHB(2,true,"Help String Context",helpstrctx);
			GP.updateHB(3,false,"Help String DLL","");
			GP.updateHB(4,true,"Help File",helpfajl);
			GP.ViewHelpContext.Visible=false;
			GP.Atributi1.Hide();
			GP.Atributi2.Hide();
			GP.TabKontrola.TabPages[3].Text="Type Related Info";
			GP.TabKontrola.TabPages[3].Hide();
			return 0;
		}
	}


}

/*
 * Describes one method of a type-library interface and turns it into two outputs: setupdialog
 * fills the main window's boxes and parameter list for browsing, and WriteFile writes the method's
 * HTML help page. Parameters are added one at a time through AddParam before either is called.
 * Both read no_params and ar_params together, so the two must stay in step. PageName sets the
 * page's file name for WriteFile, and the page also draws on the owning TLBInfo and the interface
 * ii, which must be set first.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.IO;
using LIB2USRLib;


namespace TLB2CHM {
	public class MethodInfo : Info {

		/// <summary>
		/// Parameters in declaration order; only the first no_params entries count, and AddParam
		/// keeps the array exactly that long.
		/// </summary>
		public ParamInfo[] ar_params;
		public int no_params;
		public string Name;
		public System.Windows.Forms.TreeNode node;
		/// <summary>
		/// Invoke kind, compared with the INVOKE_ constants in PageName and turned into text in
		/// setupdialog.
		/// </summary>
		public Int16 Invoke;
		public string returntype;
		public int ID;
		public uint helpctx;
		public string helpstr;
		public string helpstrctx;

		/// <summary>
		/// Owning interface; WriteFile reads its Name for the title, keyword and heading, so it
		/// must be set before a page is written.
		/// </summary>
		public InterfaceInfo ii;
		public string CC;

		/// <summary>
		/// Clears every attribute flag from Info and starts with an empty, non-null parameter
		/// array, so loops over it run zero times.
		/// </summary>
		public MethodInfo(){
			hidden=cancreate=appobject=licensed=predefined=control=dual=olea=nonext=replace=aggreg=restricted=dispatch=reverse=proxy=false;
			no_params=0; ar_params=new ParamInfo[0];
		}
		
		/// <summary>
		/// Appends by copying into a new array one longer: with two parameters, the new one goes to
		/// index 2 and indexes 0 and 1 are copied over, so each add costs time in proportion to the
		/// count.
		/// </summary>
		public void AddParam(ParamInfo mi){
			ParamInfo[] ar=new ParamInfo[++no_params];
			ar[no_params-1]=mi;
			if (no_params!=0){
				for (int i=0;i<no_params-1;i++){
					ar[i]=ar_params[i];
				}
			}
			ar_params=ar;
		}

		/// <summary>
		/// Type code of this class; WriteFile compares other objects' gettype() results against
		/// Info.types values in the same way.
		/// </summary>
		public override int gettype(){ return 19;}

		/// <summary>
		/// A method gives no IDL lines; the result is an empty collection, not null.
		/// </summary>
		public override System.Collections.Specialized.StringCollection toIDL(){
			return new StringCollection();
		}

		/// <summary>
		/// Fills boxes 0 to 3 with name, ID, return type and invoke kind and help boxes 0 to 4,
		/// then rebuilds the Parameters tab from ar_params. Returns 0 in every case.
		/// </summary>
		public override int setupdialog(GlavniProzor GP){
			int i;
			GP.updateTB(0,true,"Name",this.Name);
			GP.updateTB(1,true,"ID",this.ID.ToString());
			GP.updateTB(2,true,"Type",this.returntype);
			// Invoke values not listed here write nothing, so box 3 keeps whatever the item shown
			// before put there.
			switch (Invoke){
				case 0:
					GP.updateTB(3,true,"Invoke Kind","Property");
					break;
				case 1:
					GP.updateTB(3,true,"Invoke Kind","Method");
					break;
				case 2:
					GP.updateTB(3,true,"Invoke Kind","Read only property");
					break;
				case 4:
					GP.updateTB(3,true,"Invoke Kind","Write only property");
					break;
				case 8:
					GP.updateTB(3,true,"Invoke Kind","Property put by reference");
					break;
			}
			GP.updateHB(0,true,"Help String",helpstr);
			GP.updateHB(1,true,"Help Context",helpctx.ToString());
			GP.updateHB(2,true,"Help File",helpstrctx);
			GP.updateHB(3,true,"Calling Convention",CC);
			GP.updateHB(4,false,"","");
			GP.ViewHelpContext.Visible=true;
			GP.Atributi1.Hide();
			GP.Atributi2.Show();
			GP.updateTLB_CB2(this);
			GP.TabKontrola.TabPages[3].Text="Parameters";
			GP.ParamLista.FullRowSelect = true;
			GP.ParamLista.MultiSelect=false;
			GP.ParamLista.TabIndex=5;
			GP.ParamLista.View=System.Windows.Forms.View.Details;
			// Columns and rows are cleared first because the same list view is reused for each
			// item shown.
			GP.ParamLista.Columns.Clear();
			GP.ParamLista.Items.Clear();
			GP.ParamLista.Columns.Add("Parameter name",200,HorizontalAlignment.Left);
			GP.ParamLista.Columns.Add("Parameter Type",200,HorizontalAlignment.Left);
			GP.ParamLista.AllowColumnReorder = true;

			GP.ParamLista.FullRowSelect = true;
			GP.ParamLista.HeaderStyle = ColumnHeaderStyle.Clickable;
			GP.ParamLista.MultiSelect=false;
			// The handler is removed before it is added, so however many methods are shown in turn
			// it stays attached once and a click sorts once.
			GP.ParamLista.ColumnClick -= new System.Windows.Forms.ColumnClickEventHandler(GP.ParamLista_ColumnClick);
			GP.ParamLista.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(GP.ParamLista_ColumnClick);
			// A new sort manager is made on each call, with one text sort per column, matching the
			// two columns just added.
			GP.m_sortMgr = new ListViewSortManager(GP.ParamLista,new Type[] {
																			typeof(ListViewTextSort),
																			typeof(ListViewTextSort),
																			});
			
			for (i=0;i<this.no_params;i++){
				ListViewItem lvi=GP.ParamLista.Items.Add(ar_params[i].Name);
				lvi.SubItems.Add(ar_params[i].Type);
				// Tag keeps the ParamInfo with its row so it can be read back from a selected
				// item.
				lvi.Tag=ar_params[i];
			}
			GP.TabKontrola.TabPages[3].Show();
			return 0;
		}

		/// <summary>
		/// The page's file name without ".htm": the method name, with put_ or putref_ before it for
		/// a property put, so that the put and the get of one property each keep a page.
		/// </summary>
		public string PageName(){
			if (Invoke==ATLCHM_FUNCDESCNTRL.INVOKE_PROPERTYPUT) return "put_"+Name;
			if (Invoke==ATLCHM_FUNCDESCNTRL.INVOKE_PROPERTYPUTREF) return "putref_"+Name;
			return Name;
		}

		/// <summary>
		/// Writes the page as DirPath\PageName().htm, replacing any file of that name. o may be
		/// null; then no progress is shown and See Also is left out. The ../../ paths assume the
		/// page sits two folders below the help root.
		/// </summary>
		public void WriteFile(string DirPath,TLBInfo TLB,Output o){
			StreamWriter f = System.IO.File.CreateText(DirPath+"\\"+PageName()+".htm");
			if (o!=null){
				o.CurrentProgres.Value=0;
				o.Update();
			}
			f.WriteLine("<!DOCTYPE HTML PUBLIC "+'"'+"-//W3C//DTD HTML 3.2 Final//EN"+'"'+">");
			f.WriteLine("<HTML DIR="+'"'+"LTR"+'"'+"><HEAD>");
			f.WriteLine("<META HTTP-EQUIV="+'"'+"Content-Type"+'"'+" Content="+'"'+"text/html; charset=Windows-1252"+'"'+">");
			f.WriteLine("<TITLE>"+TLB.Name+"-::- &nbsp; Interfaces Method&nbsp; -::- &nbsp; "+ii.Name+"::"+Name+"</TITLE>");
			f.WriteLine("<xml>");
			if (o!=null){
				o.CurrentProgres.Value=5;
				o.Update();
			}
			f.WriteLine("</xml>");
			f.WriteLine("<SCRIPT SRC="+'"'+"../../start.js"+'"'+"></SCRIPT>");
			f.WriteLine("<SCRIPT SRC="+'"'+"../../link.js"+'"'+"></SCRIPT>");
			f.WriteLine("    <META NAME="+'"'+"MS-HKWD"+'"'+" CONTENT=\""+ii.Name+"::"+Name+"\">");
			f.WriteLine("<!-- sn.rtf --></HEAD>");
			f.WriteLine("<body topmargin=0 id="+'"'+"bodyID"+'"'+" class = "+'"'+"dtBODY"+'"'+">");
			f.WriteLine("");
			f.WriteLine("");
			f.WriteLine("<div id="+'"'+"nsbanner"+'"'+">");

			f.WriteLine("<div id="+'"'+"bannerrow1"+'"'+">");

			f.WriteLine("<TABLE CLASS="+'"'+"bannerparthead"+'"'+" CELLSPACING=0>");
			f.WriteLine("<TR ID="+'"'+"hdr"+'"'+">");
			f.WriteLine("");
			f.WriteLine("");
			if (o!=null){
				o.CurrentProgres.Value=10;
				o.Update();
			}
			f.WriteLine("<TD CLASS="+'"'+"runninghead"+'"'+" nowrap>"+TLB.component_name+"</TD>");
			f.WriteLine("<TD CLASS="+'"'+"product"+'"'+" nowrap>"+TLB.custom_text+"</A></TD>");


			f.WriteLine(@"</TR>");
			f.WriteLine(@"</TABLE>");

			f.WriteLine(@"</div>");

			f.WriteLine("<div id="+'"'+"TitleRow"+'"'+">");
			f.WriteLine("<H1 class="+'"'+"dtH1"+'"'+">"+ii.Name+"::"+Name+"</H1>");

			f.WriteLine("</div></div>");

			f.WriteLine("<DIV id="+'"'+"nstext"+'"'+" valign="+'"'+"bottom"+'"'+">");
			f.WriteLine("");
			f.WriteLine("<P>" + shortdesc + "</P>");
			// The C++ label is written only when the Visual Basic form follows, so a page with
			// only the C++ form has no language labels.
			f.Write("<PRE class=syntax>");
			if (TLB.mGP.VisualBasic.Checked) f.WriteLine("<SPAN class=lang>[C++]</SPAN>");
			f.Write("<B>"+returntype+"   "+Name+"(");
			if (no_params==0) f.WriteLine(");</B>");
			else {
				f.WriteLine("");
				f.WriteLine("");
				// Pads each type to one more than the longest type so the names line up: for types
				// long and BSTR*, maxlen is 6, giving two spaces after long and one after BSTR*.
				int maxlen=0;
				for (int i=0;i<no_params;i++){
					if (ar_params[i].Type.Length > maxlen) maxlen=ar_params[i].Type.Length;
				}
				maxlen++;
				for (int i=0;i<no_params;i++){
					f.Write("    "+ar_params[i].Type);
					for (int j=0;j<maxlen-ar_params[i].Type.Length;j++) f.Write(" ");
					f.WriteLine(ar_params[i].Name);
				}
				if (no_params>0)f.WriteLine("");
				f.WriteLine(");</B>");
			}
			// The Visual Basic form pads by name length instead, and each type goes through
			// Output.toVB.
			if (TLB.mGP.VisualBasic.Checked) {
				string retval="";
				f.WriteLine("<SPAN class=lang>[Visual Basic]</SPAN>");
				f.Write("<B>object."+Name+"(");
				if (no_params==0) f.Write(") ");
				else {
					f.WriteLine("");
					f.WriteLine("");
					int maxlen2=0;
					for (int i=0;i<no_params;i++){
						if (ar_params[i].Name.Length > maxlen2) maxlen2=ar_params[i].Name.Length;
					}
					maxlen2++;
					for (int i=0;i<no_params;i++){
						// The retval flag marks the parameter that holds the return value. In the
						// Visual Basic form it is left out of the argument list and becomes the "As"
						// return type instead.
						if ((ar_params[i].Flags&(uint)ParamFlags.PARAMFLAG_FRETVAL)==0){
							f.Write("    "+ar_params[i].Name);
							for (int j=0;j<maxlen2-ar_params[i].Name.Length;j++) f.Write(" ");
							f.WriteLine("As "+Output.toVB(ar_params[i].Type));
						} else retval="As "+Output.toVB(ar_params[i].Type);
					}
					if (no_params>0)f.WriteLine("");
					f.Write(") ");
				}
				// A retval parameter gives the As type; otherwise a return type other than HRESULT
				// does, and an HRESULT return shows no As clause.
				if (retval!="") f.WriteLine(retval+"</B>");
				else 
					if (returntype!="HRESULT")	f.WriteLine("As "+Output.toVB(returntype)+"</B>");
					else f.WriteLine("</B>");
			}
			f.WriteLine("</PRE>");
			if (o!=null){
				o.CurrentProgres.Value=20;
				o.Update();
			}
			if (no_params>0){
				f.WriteLine("<H4 class=" +'"'+"dtH4"+'"'+">Parameters</H4>");
				f.WriteLine("<DL>");
				for (int i=0;i<no_params;i++){
					f.WriteLine("	<DT><I>"+ar_params[i].Name+"</I></DT>");
					f.Write("<DD>");
					string temp=" [";
					// Flags 0 gives "[none]". Otherwise each set bit adds a name, e.g. Flags 3
					// gives " [in,out] ". The trailing comma is then removed; with none of these
					// bits set, such as an optional parameter's, the brackets stay empty.
					if (ar_params[i].Flags==0)temp+="none,";
					if ((ar_params[i].Flags&(uint)ParamFlags.PARAMFLAG_FIN)!=0)temp+="in,";
					if ((ar_params[i].Flags&(uint)ParamFlags.PARAMFLAG_FLCID)!=0)temp+="lcid,";
					if ((ar_params[i].Flags&(uint)ParamFlags.PARAMFLAG_FOUT)!=0)temp+="out,";
					if ((ar_params[i].Flags&(uint)ParamFlags.PARAMFLAG_FRETVAL)!=0)temp+="retval,";
					if (temp.EndsWith(","))temp=temp.Remove(temp.Length-1,1);
					temp+="] ";
					f.WriteLine(temp+ar_params[i].Desc+"</DD>");
				}
				f.WriteLine("</DL>");
			}
			if (o!=null){
				o.CurrentProgres.Value=40;
				o.Update();
			}
			if (o!=null){
				o.CurrentProgres.Value=60;
				o.Update();
			}
			// A null remarks fails this test as well as an empty one, so no empty Remarks section
			// is written.
			if (remarks!="" && remarks!=null){
				f.WriteLine("<H4 class=" +'"'+"dtH4"+'"'+">Remarks</H4>");
				f.WriteLine("<P>"+remarks+"</P>");
			}
			f.WriteLine("<H4 class=" +'"'+"dtH4"+'"'+">Requirements</H4>");
			f.WriteLine("<P><B>&nbsp;&nbsp;Header: </B>"+TLB.declared_in+"<BR>");
			f.WriteLine("<B>&nbsp;&nbsp;Import Library: </B>"+TLB.use_lib+"</P>");
			if (o!=null){
				o.CurrentProgres.Value=80;
				o.Update();
			}
			// See Also starts with the interface's own index page in this folder and adds one link
			// for each parameter whose type is found.
			if (o!=null && o.mGP.SeeAlsoCheck.Checked){
				f.WriteLine("<H4 class=\"dtH4\">See Also</H4>");
				f.Write("<P><A HREF=\"index.htm\"><B>"+ii.Name+" interface</B></A>");
				for (int i=0;i<no_params;i++){
					// Lookup order is interface, alias, structure, union, enum; the first kind
					// found wins, and a type found in none gets no link. Two parameters of one
					// type each add a link.
					Info a=null;
					a=TLB.FindType(ar_params[i].Type,(int)Info.types.interf);
					if (a==null) a=TLB.FindType(ar_params[i].Type,(int)Info.types.alias);
					if (a==null) a=TLB.FindType(ar_params[i].Type,(int)Info.types.structure);
					if (a==null) a=TLB.FindType(ar_params[i].Type,(int)Info.types.union);
					if (a==null) a=TLB.FindType(ar_params[i].Type,(int)Info.types.enums);
					if (a!=null){
						switch (a.gettype()){
							case (int)Info.types.alias:
									AliasInfo ai=(AliasInfo)a;
									// Aliases link to a single page, while the other kinds link to
									// the index of their own folder.
									f.Write(" | <A HREF=\"../../aliases/"+ai.Name+".htm\"><B>"+ai.Name+"</B></A>");
								break;
							case (int)Info.types.structure:
									StructureInfo si=(StructureInfo)a;
									f.Write(" | <A HREF=\"../../structures/"+si.Name+"/index.htm\"><B>"+si.Name+"</B></A>");
								break;
							case (int)Info.types.union:
								UnionInfo ui=(UnionInfo)a;
								f.Write(" | <A HREF=\"../../unions/"+ui.Name+"/index.htm\"><B>"+ui.Name+"</B></A>");
								break;
							case (int)Info.types.enums:
									EnumInfo ei=(EnumInfo)a;
									f.Write(" | <A HREF=\"../../enums/"+ei.Name+"/index.htm\"><B>"+ei.Name+"</B></A>");
								break;
							case (int)Info.types.interf:
									InterfaceInfo inf=(InterfaceInfo)a;
									f.Write(" | <A HREF=\"../../interfaces/"+inf.Name+"/index.htm\"><B>"+inf.Name+" interface</B></A>");
								break;
						}
					}
				}
				f.WriteLine("</P>");
			}
			// The TLBInfo writes the footer, so it is the same on every page that calls it; the
			// file is flushed and closed only after that.
			TLB.writeFooter(f,2);
			if (o!=null){
				o.CurrentProgres.Value=100;
				o.Update();
			}
			f.Flush();
			f.Close();
		}
	}
}

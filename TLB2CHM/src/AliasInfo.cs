using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Collections.Specialized;
using System.ComponentModel;


namespace TLB2CHM
{
	/// <summary>
	/// Summary description for AliasInfo.
	/// </summary>
	public class AliasInfo : Info
	{
		public string Name;
		public string Type;
		public uint VersionHigh;
		public uint VersionLow;
		public Guid guid;
		public MemberInfo[] ar_members;
		public int no_members;
		public uint helpctx;
		public string helpstr;
		public string helpfajl;

		public TreeNode node;   // vezuje se sa tree-m u glavnom prozoru

		/// <summary>
		/// Only the type flags are reset here. Name and Type stay null, and remarks and shortdesc
		/// are already empty strings from Info.
		/// </summary>
		public AliasInfo()
		{
			hidden=cancreate=appobject=licensed=predefined=control=
				dual=olea=nonext=replace=aggreg=restricted=dispatch=
				reverse=proxy=false;
		}
		override public int gettype()
		{
			return (int)Info.types.alias;
		}
		override public StringCollection toIDL()
		{
			return new StringCollection();
		}
		/// <summary>
		/// Grows the array by one on every call and copies the old members, so adding n members
		/// costs about n*n/2 copies. no_members must equal the length of ar_members. ar_members may
		/// be null only while no_members is 0, because the copy loop runs zero times on the first
		/// add.
		/// </summary>
		public void AddMember(MemberInfo mi)
		{
			MemberInfo[] tmp = new MemberInfo[++no_members];
			tmp[no_members-1] = mi;
			if (no_members != 0)
			{
				for (int i=0; i<no_members-1; i++)
				{
					tmp[i] = ar_members[i];
				}
			}
			ar_members = tmp;
		}

		/// <summary>
		/// Aliases show no help data, so every help box is disabled and both attribute panels are
		/// hidden.
		/// </summary>
		override public int	setupdialog(GlavniProzor GP)
		{
			GP.updateTB(0, true, "Name", Name);
			GP.updateTB(1, true, "GUID", guid.ToString());
			GP.updateTB(2, true, "Version", VersionHigh.ToString()+"."+VersionLow.ToString());
			GP.updateTB(3, true, "Type", Type);
			GP.updateHB(0, false, "Help String", "");
			GP.updateHB(1, false, "Help Context", "");
			GP.updateHB(2, false, "Help String Context", "");
			GP.updateHB(3, false, "Help String DLL", "");
			GP.updateHB(4, false, "Help File", "");
			GP.ViewHelpContext.Visible = false;
			GP.Atributi1.Hide();
			GP.Atributi2.Hide();
			// TabKontrola must have at least four tab pages, or indexing page 3 throws.
			GP.TabKontrola.TabPages[3].Text = "Type Related Info";
			GP.TabKontrola.TabPages[3].Hide();
			return 0;
		}
		/// <summary>
		/// Creates DirPath\Name.htm and overwrites any existing file. Name goes into the file name
		/// as is, so it must be a valid file name.
		/// </summary>
		public void WriteFile(string DirPath, TLBInfo TLB, Output o)
		{
			// otvaranje fajla za upis izlaza 
			StreamWriter sw = System.IO.File.CreateText(DirPath + "\\"+Name+".htm");
			// The Output window is optional. Every progress step is guarded, so a page can be
			// written with o null; the bar moves 0, 5, 10, 40, 60, 80, 100.
			if (o != null)
			{
				o.CurrentProgres.Value = 0; o.Update();
			}

			// pocetak HTML dokumenta
			sw.WriteLine("<!DOCTYPE HTML PUBLIC "+'"'+"-//W3C//DTD HTML 3.2 Final//EN"+'"'+">");
			sw.WriteLine("<HTML DIR="+'"'+"LTR"+'"'+"><HEAD>");
			sw.WriteLine("<META HTTP-EQUIV="+'"'+"Content-Type"+'"'+" Content="+'"'+"text/html; charset=Windows-1252"+'"'+">");
			// upisuje <TITLE>TLB Name -::- Aliases -::- Alias Name</TITLE>
			sw.WriteLine("<TITLE>"+TLB.Name+"-::- &nbsp; Aliases&nbsp; -::- &nbsp; "+Name+"</TITLE>");
			// upisuje <XML> </XML>
			sw.WriteLine("<xml>");
			if (o != null)
			{
				o.CurrentProgres.Value = 5; o.Update();
			}

			sw.WriteLine("</xml>");
			// upisuje <SCRIPT SRC=" ../start.js"></SCRIPT>
			sw.WriteLine("<SCRIPT SRC="+'"'+"../start.js"+'"'+"></SCRIPT>");
			// upisuje <SCRIPT SRC=" ../link.js"></SCRIPT>
			sw.WriteLine("<SCRIPT SRC="+'"'+"../link.js"+'"'+"></SCRIPT>");
			// upisuje <META NAME=" MS-HKWD"
			sw.WriteLine("    <META NAME="+'"'+"MS-HKWD"+'"'+" CONTENT=\""+Name+"\">");

			sw.WriteLine("<!-- sn.rtf --></HEAD>");
			// upisuje <body topmargin=0 id=" bodyID" class = " dtBODY">			
			sw.WriteLine("<body topmargin=0 id=" +'"'+"bodyID"+'"'+" class = "+'"'+"dtBODY"+'"'+">");
			sw.WriteLine("");sw.WriteLine("");
			// <div id=" nsbanner">			
			sw.WriteLine("<div id=" +'"'+"nsbanner"+'"'+">");
			// <div id=" bannerrow1">			
			sw.WriteLine("<div id=" +'"'+"bannerrow1"+'"'+">");
			// <TABLE CLASS=" bannerparthead" CELLSPACING=0>
			sw.WriteLine("<TABLE CLASS=" +'"'+"bannerparthead"+'"'+" CELLSPACING=0>");
			// <TR ID=" hdr">
			sw.WriteLine("<TR ID=" +'"'+"hdr"+'"'+">");
			sw.WriteLine("");sw.WriteLine("");
			// upisuje <TD CLASS=" runninghead" nowrap>Component Name</TD>\			
			if (o != null)
			{
				o.CurrentProgres.Value = 10; o.Update();
			}
			// Running head and custom text come from the type library object and are written into
			// the page as they are.
			sw.WriteLine("<TD CLASS="+'"'+"runninghead"+'"'+" nowrap>"+TLB.component_name+"</TD>");
			// upisuje <TD CLASS=" product" nowrap>custom text</A></TD>
			sw.WriteLine("<TD CLASS="+'"'+"product"+'"'+" nowrap>"+TLB.custom_text+"</A></TD>");			
			// </TR>
			sw.WriteLine("</TR>");
			// </TABLE>
			sw.WriteLine("</TABLE>");
			// </div>
			sw.WriteLine("</div>");
			// <div id=" TitleRow">			
			sw.WriteLine("<div id=" +'"'+"TitleRow"+'"'+">");
			// <H1 class=" dtH1">Alias_Name</H1>
			sw.WriteLine("<H1 class="+'"'+"dtH1"+'"'+">"+Name+"</H1>");
			// </div></div>
			sw.WriteLine("</div></div>");
			// <DIV id=" nstext" valign=" bottom">
			sw.WriteLine("<DIV id=" +'"'+"nstext"+'"'+" valign="+'"'+"bottom"+'"'+">");
			sw.WriteLine("");
			// upisuje short description
			sw.WriteLine("<P>"+shortdesc+"</P>");
			// dodajem jos: <PRE class=syntax><B>
			sw.WriteLine(" <PRE class=syntax><B> typedef "+Type+"    "+Name+"</PRE>");

			if (o != null)
			{
				o.CurrentProgres.Value = 40; o.Update();
			}
			if (o != null)
			{
				o.CurrentProgres.Value = 60; o.Update();
			}
			// upisuje Remarks
			if (remarks != "" && remarks != null)
			{
				sw.WriteLine("<H4 class="+'"'+"dtH4"+'"'+">Remarks</H4>");
				sw.WriteLine("<P>"+remarks+"</P>");
			}
			// upisuje Requirements=Header:  idl.idl	
			sw.WriteLine("<H4 class="+'"'+"dtH4"+'"'+">Requirements</H4>");
			// Header file file.idl or Type library property declared_in<P>
			sw.WriteLine("<P><B>&nbsp;&nbsp;Header: </B>"+TLB.declared_in+"</P>");
			if (o != null)
			{
				o.CurrentProgres.Value = 80; o.Update();
			}

			// The footer goes last, before the writer is flushed and closed.
			TLB.writeFooter(sw, 1);
			if (o != null)
			{
				o.CurrentProgres.Value = 100; o.Update();
			}
			sw.Flush();
			sw.Close();
		}

	}
}

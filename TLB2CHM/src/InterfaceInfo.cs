/*
 * Holds one interface of a type library, with its identity, version, help data, parent name and an
 * ordered array of methods. It presents these either in the editor's detail view or as an HTML
 * help page. The fields are public and set from outside, and AddMethod appends methods in call
 * order. setupdialog pushes the fields into the GlavniProzor form. WriteFile emits
 * DirPath\index.htm, listing each method with a link to its own page. toIDL returns an empty
 * collection, so this class yields no IDL text.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Specialized;

namespace TLB2CHM
{
	/// <summary>
	/// An interface or dispinterface of the type library, with its methods.
	/// </summary>
	public class InterfaceInfo : Info
	{
		public string Name;
		public Guid guid;
		public uint VersionHigh;
		public uint VersionLow;
		public uint helpctx;
		public string helpstr;
		/// <summary> Name of the interface it derives from, empty when there is none. </summary>
		public string inherited;
		/// <summary>
		/// True for the library's own interfaces; false for an imported one that is only referred
		/// to, which gets no page and no IDL of its own.
		/// </summary>
		public bool baseitf;
		/// <summary>
		/// Matches ar_methods.Length as long as only AddMethod changes them; WriteFile loops on
		/// no_methods, so both must stay in step if either is set directly.
		/// </summary>
		public int no_methods;
		public MethodInfo[] ar_methods;
		public TreeNode node;

		public InterfaceInfo()
		{
			// Clears every attribute flag inherited from Info, so a new interface starts with none
			// set.
			hidden=cancreate=appobject=licensed=predefined=control=dual=olea=nonext=replace=aggreg=restricted=dispatch=reverse=proxy=false;
			inherited = "";
			no_methods = 0;
			// Starts as an empty array rather than null, so AddMethod's copy and WriteFile's loop
			// work before any method exists.
			ar_methods = new MethodInfo[0];
		}

		/// <summary>
		/// Same growth scheme as the other Add methods: one new slot per call, order kept.
		/// </summary>
		public void AddMethod(MethodInfo mi)
		{
			// Pre-increment grows the count first: with 2 methods, tmp has length 3, the new one
			// lands in tmp[2] and the loop copies slots 0 and 1. Each call copies the whole array,
			// so adding n methods costs O(n²) copies.
			MethodInfo[] tmp = new MethodInfo[++no_methods];
			tmp[no_methods-1] = mi;
			for (int i=0; i<no_methods-1; i++)
				tmp[i] = ar_methods[i];
			ar_methods = tmp;
		}

		override public int gettype()
		{
			// Tags this object as an interface, so callers can tell Info subclasses apart.
			return (int)Info.types.interf;
		}

		override public StringCollection toIDL()
		{
			return new StringCollection();
		}

		override public int setupdialog(GlavniProzor GP)
		{
			GP.updateTB(0, true, "Name", Name);
			GP.updateTB(1, true, "GUID", guid.ToString());
			// Version is shown as "High.Low", so 1 and 0 give "1.0".
			GP.updateTB(2, true, "Version", VersionHigh.ToString()+"."+VersionLow.ToString());
			GP.updateTB(3, true, "Parent Interface", inherited);
			GP.updateHB(0, true, "Help String", helpstr);
			GP.updateHB(1, true, "Help Context", helpctx.ToString());
			// Help boxes 2 to 4 get false and empty text, since this class has no help string
			// context, DLL or file fields.
			GP.updateHB(2, false, "Help String Context", "");
			GP.updateHB(3, false, "Help String DLL", "");
			GP.updateHB(4, false, "Help File", "");
			GP.ViewHelpContext.Visible = false;
			GP.Atributi2.Hide();
			GP.Atributi1.Show();
			GP.updateTLB_CB(this);
			// The fourth tab is retitled and then hidden.
			GP.TabKontrola.TabPages[3].Text = "Type Related Info";
			GP.TabKontrola.TabPages[3].Hide();
			return 0;
		}

		/// <summary>
		/// Writes DirPath\index.htm, the interface page, which links each method to its own page
		/// "&lt;page name&gt;.htm" in the same folder.
		/// </summary>
		public void WriteFile(string DirPath, TLBInfo TLB, Output o)
		{
			// File.CreateText replaces any existing index.htm and throws if DirPath does not
			// exist.
			StreamWriter sw = File.CreateText(DirPath + "\\index.htm");
			if (o != null)
			{
				// The progress bar moves through 0, 5, 10, 20, 40, 60, 80 and 100 as sections are
				// written; every update is skipped when o is null.
				o.CurrentProgres.Value = 0; o.Update();
			}
			sw.WriteLine("<!DOCTYPE HTML PUBLIC "+'"'+"-//W3C//DTD HTML 3.2 Final//EN"+'"'+">");
			sw.WriteLine("<HTML DIR="+'"'+"LTR"+'"'+"><HEAD>");
			sw.WriteLine("<META HTTP-EQUIV="+'"'+"Content-Type"+'"'+" Content="+'"'+"text/html; charset=Windows-1252"+'"'+">");
			sw.WriteLine("<TITLE>"+TLB.Name+"-::- &nbsp; Interfaces&nbsp; -::- &nbsp; "+Name+"</TITLE>");
			sw.WriteLine("<xml>");
			if (o != null)
			{
				o.CurrentProgres.Value = 5; o.Update();
			}
			sw.WriteLine("</xml>");
			// The script paths climb two folders, so the page expects start.js and link.js two
			// levels above DirPath.
			sw.WriteLine("<SCRIPT SRC="+'"'+"../../start.js"+'"'+"></SCRIPT>");
			sw.WriteLine("<SCRIPT SRC="+'"'+"../../link.js"+'"'+"></SCRIPT>");
			sw.WriteLine("    <META NAME="+'"'+"MS-HKWD"+'"'+" CONTENT=\""+Name+"\">");
			sw.WriteLine("<!-- sn.rtf --></HEAD>");
			sw.WriteLine("<body topmargin=0 id="+'"'+"bodyID"+'"'+" class = "+'"'+"dtBODY"+'"'+">");
			sw.WriteLine("");
			sw.WriteLine("<div id="+'"'+"nsbanner"+'"'+">");
			sw.WriteLine("<div id="+'"'+"bannerrow1"+'"'+">");
			sw.WriteLine("<TABLE CLASS="+'"'+"bannerparthead"+'"'+" CELLSPACING=0>");
			sw.WriteLine("<TR ID="+'"'+"hdr"+'"'+">");
			sw.WriteLine("");
			if (o != null)
			{
				o.CurrentProgres.Value = 10; o.Update();
			}
			sw.WriteLine("<TD CLASS="+'"'+"runninghead"+'"'+" nowrap>"+TLB.component_name+"</TD>");
			sw.WriteLine("<TD CLASS="+'"'+"product"+'"'+" nowrap>"+TLB.custom_text+"</A></TD>");
			sw.WriteLine("</TR>");
			sw.WriteLine("</TABLE>");
			sw.WriteLine("</div>");
			sw.WriteLine("<div id="+'"'+"TitleRow"+'"'+">");
			sw.WriteLine("<H1 class="+'"'+"dtH1"+'"'+">"+Name+" interface</H1>");
			sw.WriteLine("</div></div>");
			sw.WriteLine("<DIV id="+'"'+"nstext"+'"'+" valign="+'"'+"bottom"+'"'+">");
			sw.WriteLine("");
			sw.WriteLine("<P>"+shortdesc+"</P>");
			// The parent is shown only when inherited is neither null nor empty, e.g. "interface
			// IFoo : IUnknown".
			sw.WriteLine("<PRE class=syntax><B>interface "+Name+(inherited != "" && inherited != null ? " : "+inherited : "")+"</B></PRE>");
			if (o != null)
			{
				o.CurrentProgres.Value = 20; o.Update();
			}
			if (no_methods > 0)
			{
				sw.WriteLine("<H4 class="+'"'+"dtH4"+'"'+">Methods</H4>");
				sw.WriteLine("<DL>");
				for (int i=0; i<no_methods; i++)
				{
					// The link is relative, PageName plus ".htm", so method pages must be written
					// into the same DirPath.
					sw.WriteLine("	<DT><A HREF=\""+ar_methods[i].PageName()+".htm\"><B>"+ar_methods[i].Name+"</B></A></DT>");
					sw.WriteLine("<DD>"+ar_methods[i].shortdesc+"</DD>");
				}
				sw.WriteLine("</DL>");
			}
			if (o != null)
			{
				o.CurrentProgres.Value = 40; o.Update();
			}
			if (o != null)
			{
				o.CurrentProgres.Value = 60; o.Update();
			}
			// The Remarks section is left out when remarks is null or empty.
			if (remarks != "" && remarks != null)
			{
				sw.WriteLine("<H4 class="+'"'+"dtH4"+'"'+">Remarks</H4>");
				sw.WriteLine("<P>"+remarks+"</P>");
			}
			sw.WriteLine("<H4 class="+'"'+"dtH4"+'"'+">Requirements</H4>");
			sw.WriteLine("<P><B>&nbsp;&nbsp;Header: </B>"+TLB.declared_in+"<BR>");
			sw.WriteLine("<B>&nbsp;&nbsp;Import Library: </B>"+TLB.use_lib+"</P>");
			if (o != null)
			{
				o.CurrentProgres.Value = 80; o.Update();
			}
			// TLB supplies the shared footer, so every page ends the same way.
			TLB.writeFooter(sw, 2);
			if (o != null)
			{
				o.CurrentProgres.Value = 100; o.Update();
			}
			// Flush and Close must run for the buffered text to reach disk.
			sw.Flush();
			sw.Close();
		}
	}
}

/*
 * Holds one enum's type library details (name, GUID, version, help fields and its constants) and
 * shows them in two ways. setupdialog fills the main window's property boxes. WriteFile writes an
 * index.htm page into a given directory with a C++ typedef, an optional Visual Basic Enum, the
 * constants list, remarks and requirements, then the shared footer from the TLBInfo object. While
 * the page is written, the optional Output window's progress bar moves through fixed percentages.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace TLB2CHM
{
	/// <summary>
	/// This EnumInfo describes information for enums.
	/// </summary>
	public class EnumInfo: Info
	{


		/// <summary>
		/// Name of the enums.
		/// NOTE: This is the name the programmers will use in their programs
		/// </summary>
		/// 

		public string Name;


		/// <summary>
		/// TreeNode of the enum.
		/// </summary>
		public TreeNode node;

		/// <summary>
		/// Unique identifier for the enum component.
		/// </summary>
		public Guid guid; 

		/// <summary> Major Version id </summary>
		public uint VersionHigh; 

		/// <summary> Minor version id </summary>
		public uint VersionLow;

		/// <summary>
		/// Help context, help string and help string context, shown in the help boxes by
		/// setupdialog; the context defaults to 0.
		/// </summary>
		public uint helpctx = 0;
		public string helpstr;
		public string helpstrctx;

		/// <summary>
		/// Numbers of constants.
		/// </summary>
		public int no_constants = 0;

		/// <summary>
		/// Always holds exactly no_constants entries; AddConstant keeps the two in step, and every
		/// loop in WriteFile relies on that.
		/// </summary>
		public ConstantInfo[] ar_constants;

		public EnumInfo()
		{
			// Resets every attribute flag inherited from Info to false.
			hidden=cancreate=appobject=licensed=predefined=control=dual=olea=nonext=replace=aggreg=restricted=dispatch=reverse=proxy=false;
			no_constants = 0;
			// Starts as an empty array, not null, so the loops over no_constants run zero times
			// before any constant is added.
			ar_constants = new ConstantInfo[0];
		}

		
		/// <summary>
		/// Type ID for enums.
		/// </summary>
		/// <returns> Returns value that is unique for enums </returns>
		public override int gettype()
		{
			return (int)Info.types.enums;
		}

		public void AddConstant(ConstantInfo i)
		{
			// Grows the array by one on each call and copies the old entries over, so adding n
			// constants copies about n²/2 elements. Example: on the third call no_constants
			// becomes 3, the new constant goes to index 2, and indices 0 and 1 are copied.
			ConstantInfo[] tmp = new ConstantInfo[++no_constants];
			tmp[no_constants-1]=i;
			if(no_constants!=0)
				for(int cc=0;cc<no_constants-1;cc++)
					tmp[cc]=ar_constants[cc];
			ar_constants=tmp;
		}


		/// <summary>
		/// This method updates property window to hold information for that instance of enums.
		/// </summary>
		/// <param name="GP"> Pointer to main window </param>
		/// <returns> returns 0 if operation is successfully </returns>
		public override int setupdialog(GlavniProzor GP)
		{
			// The boolean is true for the rows filled here and false for the unused fourth row,
			// which gets empty text.
			GP.updateTB(0,true,"Name",Name);
			GP.updateTB(1,true,"GUID",guid.ToString());
			GP.updateTB(2,true,"Version",VersionHigh.ToString()+"."+VersionLow.ToString());
			GP.updateTB(3,false,"P","");

			GP.updateHB(0,true,"Help String",helpstr);
			GP.updateHB(1,true,"Help Context",helpctx.ToString());
			GP.updateHB(2,true,"Help String Context",helpstrctx);
			GP.updateHB(3,false,"","");
			GP.updateHB(4,false,"","");

			// Hides controls that only apply to other kinds of type; the method always returns 0.
			GP.ViewHelpContext.Visible = false;
			GP.Atributi1.Hide();
			GP.Atributi2.Hide();
			GP.TabKontrola.TabPages[3].Text="Type Related Info";
			GP.TabKontrola.TabPages[3].Hide();
			return 0;
		}

		/// <param name="DirPath">Destination</param>
		/// <param name="TLB">Poiner to typelib</param>
		/// <param name="o">Pointer to output window so we can update the progres bar</param>
		/// 
		
		public void WriteFile(string DirPath,TLBInfo TLB ,Output o)
		{
				// CreateText replaces any existing index.htm and throws if DirPath does not exist.
				StreamWriter enumfile = File.CreateText(DirPath+"\\index.htm");
				// The Output window is optional; every progress update is guarded against null.
				if (o!=null)
				{
				o.CurrentProgres.Value=0;
				o.Update();
				}


				enumfile.WriteLine("<!DOCTYPE HTML PUBLIC "+"\""+"-//W3C//DTD HTML 3.2 Final//EN"+"\""+">");
				enumfile.WriteLine("<HTML DIR="+"\""+"LTR"+"\""+"><HEAD>");
				enumfile.WriteLine("<META HTTP-EQUIV="+"\""+"Content-Type"+"\""+" Content="+"\""+"text/html; charset=Windows-1252"+"\""+">");
				enumfile.WriteLine("<TITLE>"+TLB.Name+"-::- &nbsp; Enums&nbsp; -::- &nbsp; "+Name+"</TITLE>");
				enumfile.WriteLine("<xml>");
				if (o!=null)
				{
					o.CurrentProgres.Value=5;
					o.Update();
				}
				enumfile.WriteLine("</xml>");
				// The scripts are referenced two directories up, so the page must sit two levels
				// below the folder holding start.js and link.js.
				enumfile.WriteLine("<SCRIPT SRC="+"\""+"../../start.js"+"\""+"></SCRIPT>");
				enumfile.WriteLine("<SCRIPT SRC="+"\""+"../../link.js"+"\""+"></SCRIPT>");
				enumfile.WriteLine("    <META NAME="+"\""+"MS-HKWD"+"\""+" CONTENT=\""+Name+"\">");
				enumfile.WriteLine("<!-- sn.rtf --></HEAD>");
				enumfile.WriteLine("<body topmargin=0 id="+"\""+"bodyID"+"\""+" class = "+"\""+"dtBODY"+"\""+">");
				enumfile.WriteLine("");
				enumfile.WriteLine("");
				enumfile.WriteLine("<div id="+"\""+"nsbanner"+"\""+">");
				enumfile.WriteLine("<div id="+"\""+"bannerrow1"+"\""+">");
				enumfile.WriteLine("<TABLE CLASS="+"\""+"bannerparthead"+"\""+" CELLSPACING=0>");
				enumfile.WriteLine("<TR ID="+"\""+"hdr"+"\""+">");
				enumfile.WriteLine("");
				enumfile.WriteLine("");

				if (o!=null)
				{
					o.CurrentProgres.Value=10;
					o.Update();
				}

				enumfile.WriteLine("<TD CLASS="+"\""+"runninghead"+"\""+" nowrap>"+TLB.component_name+"</TD>");
				enumfile.WriteLine("<TD CLASS="+"\""+"product"+"\""+" nowrap>"+TLB.custom_text+"</A></TD>");
				enumfile.WriteLine("</TR>");
				enumfile.WriteLine("</TABLE>");
				enumfile.WriteLine("</div>");
				enumfile.WriteLine("<div id="+"\""+"TitleRow"+"\""+">");
				enumfile.WriteLine("<H1 class="+"\""+"dtH1"+"\""+">"+Name+"</H1>");
				enumfile.WriteLine("</div></div>");
				enumfile.WriteLine("<DIV id="+"\""+"nstext"+"\""+" valign="+"\""+"bottom"+"\""+">");
				enumfile.WriteLine("");
				enumfile.WriteLine("<P>"+shortdesc+"</P>");
				enumfile.WriteLine("<PRE class=syntax>");
				// The [C++] label is only needed when a Visual Basic block follows, so the two
				// syntax blocks can be told apart.
				if (TLB.mGP.VisualBasic.Checked)
				{
					enumfile.WriteLine("<SPAN class=lang>[C++]</SPAN>");
				}


				enumfile.WriteLine("<B> typedef enum {");
				enumfile.WriteLine("");


				// Finds the longest constant name so the "=" signs line up. Example: with names
				// "A" and "Blue", largest is 4, so "A" gets 3 padding spaces.
				int largest = 0;
				for(int i=0;i<no_constants;i++)
				{
					if(ar_constants[i].Name.Length>largest)
						largest = ar_constants[i].Name.Length;
				}

				
				for(int i=0;i<no_constants;i++)
				{
					enumfile.Write("    "+ar_constants[i].Name);
					for (int j=0;j<(largest-ar_constants[i].Name.Length);j++)
						enumfile.Write(" ");
					// Only the last constant is written without a trailing comma, matching C++
					// enum syntax.
					if(i!=(no_constants-1))
						enumfile.WriteLine(" = "+ar_constants[i].Value+",");
					else
						enumfile.WriteLine(" = "+ar_constants[i].Value);

				}
				enumfile.WriteLine("");
				enumfile.WriteLine("} "+Name+";</B>");
				if (TLB.mGP.VisualBasic.Checked)
				{
					enumfile.WriteLine("<SPAN class=lang>[Visual Basic]</SPAN>");
					enumfile.WriteLine("<B>Enum "+Name);
					enumfile.WriteLine("");


					largest = 0;
					for(int i=0;i<no_constants;i++)
					{
						if(ar_constants[i].Name.Length>largest)
							largest = ar_constants[i].Name.Length;
					}
					// Recomputes the same maximum, then adds one column, so in the VB block even
					// the longest name gets one padding space.
					largest = largest+1;

					for(int i=0;i<no_constants;i++)
					{
						enumfile.Write("    "+ar_constants[i].Name);
						for (int j=0;j<(largest-ar_constants[i].Name.Length);j++)
							enumfile.Write(" ");
						enumfile.WriteLine(" = "+ar_constants[i].Value);

					}
					enumfile.WriteLine("");
					enumfile.WriteLine("End Enum</B>");
				}
				enumfile.WriteLine("</PRE>");

				if (o!=null)
				{
					o.CurrentProgres.Value=20;
					o.Update();
				}


				// The Constants heading and list are left out entirely for an enum with no
				// constants.
				if(no_constants>0)
				{
					enumfile.WriteLine("<H4 class="+"\""+"dtH4"+"\""+">Constants</H4>");
					enumfile.WriteLine("<DL>");
					for(int i=0;i<no_constants;i++)
					{
						enumfile.WriteLine("	<DT><I>"+ar_constants[i].Name+"</I></DT>");
						enumfile.WriteLine("<DD>"+ar_constants[i].shortdesc+"</DD>");
					}
					enumfile.WriteLine("</DL>");
				}

				if (o!=null)
				{
					o.CurrentProgres.Value=40;
					o.Update();
				}

				if (o!=null)
				{
					o.CurrentProgres.Value=60;
					o.Update();
				}

				// The Remarks section is written only when remarks is neither null nor empty.
				if(remarks!="" && remarks!=null)
				{
					enumfile.WriteLine("<H4 class="+"\""+"dtH4"+"\""+">Remarks</H4>");
					enumfile.WriteLine("<P>"+remarks+"</P>");
				}
				enumfile.WriteLine("<H4 class="+"\""+"dtH4"+"\""+">Requirements</H4>");
				enumfile.WriteLine("<P><B>&nbsp;&nbsp;Header: </B>" +TLB.declared_in+"<BR>");

				if (o!=null)
				{
					o.CurrentProgres.Value=80;
					o.Update();
				}
				// The footer finishes the page and is passed level 2, the same depth the script
				// paths assume.
				TLB.writeFooter(enumfile,2);
				if (o!=null)
				{
					o.CurrentProgres.Value=100;
					o.Update();
				}
				// Flush and Close push the buffered text to disk and release the file.
				enumfile.Flush();
				enumfile.Close();
			
		}
	}
}

/*
 * Holds one type library in memory: its identity and help data, the author details used on
 * generated help pages, and arrays of interfaces, structures, enums, aliases, modules, coclasses
 * and unions. Items arrive one at a time through the Add methods, each of which grows the matching
 * array by one slot. From that model, toIDL rebuilds IDL source as a list of lines and FindType
 * looks up an item by name and type code. setupdialog fills the main window's panes, and
 * writeFooter writes the HTML footer of a page. Clear must run before any Add call, because it
 * gives every array an empty value; the constructor does this and also stores the main window used
 * by writeFooter.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using LIB2USRLib;

namespace TLB2CHM
{
	/// <summary>
	/// Summary description for TLBInfo.
	/// </summary>
	public class TLBInfo : Info
	{
		// library props
		public		string					Name;
		/// <summary>
		/// Shown as High.Low in toIDL and setupdialog, so 1 and 0 print as 1.0.
		/// </summary>
		public		uint					VersionHigh;
		public		uint					VersionLow;
		public		Guid					guid;
		public		int						lcid;

		// Collections info
		public		int						no_interfaces;
		/// <summary>
		/// Each count and its array move together: Clear sets both to zero and empty, and each Add
		/// raises the count to the new array length. The loops in toIDL and FindType are bounded by
		/// the count.
		/// </summary>
		public		InterfaceInfo[]			ar_interfaces;
		public		int						no_structures;
		public		StructureInfo[]			ar_structures;
		public		int						no_enums;
		public		EnumInfo[]				ar_enums;
		public		int						no_aliases;
		public		AliasInfo[]				ar_aliases;
		public		int						no_modules;
		public		ModuleInfo[]			ar_modules;
		public		int						no_classes;
		public		CoClassInfo[]			ar_classes;
		public		int						no_unions;
		public		UnionInfo[]				ar_unions;

		// help
		public		uint					helpctx;
		public		string					helpstr;
		/// <summary>
		/// Shown in the Help File box.
		/// </summary>
		public		string					helpfajl;

		// CHM info
		public		string					component_name;
		/// <summary>
		/// These author fields are only read by writeFooter, which inserts them into the page HTML
		/// as they stand.
		/// </summary>
		public		string					custom_text;
		public		string					declared_in;
		public		string					use_lib;
		public		string					Release_Date;
		public		string					Component_version;
		public		string					Contact_author;
		public		string					email;
		public		string					Web_URL;
		public		string					AuthorName;

		public		bool					seealso;

		/// <summary>
		/// writeFooter reads a checkbox and two label colours through this, so it must be set
		/// before any footer is written.
		/// </summary>
		public		GlavniProzor			mGP;

		/// <summary>
		/// Resets the object to an empty library: all seven counts become zero and every array
		/// becomes a zero-length array, so the Add methods and all count-bounded loops work. It
		/// clears every flag and empties the help and author strings; Name and guid keep their
		/// values.
		/// </summary>
		public void Clear()
		{
			seealso				= true;

			no_interfaces		= 0;
			ar_interfaces		= new InterfaceInfo[0];
			no_structures		= 0;
			ar_structures		= new StructureInfo[0];
			no_enums			= 0;
			ar_enums			= new EnumInfo[0];
			no_aliases			= 0;
			ar_aliases			= new AliasInfo[0];
			no_modules			= 0;
			ar_modules			= new ModuleInfo[0];
			no_classes			= 0;
			ar_classes			= new CoClassInfo[0];
			no_unions			= 0;
			ar_unions			= new UnionInfo[0];
			no_modules			= 0;
			ar_modules			= new ModuleInfo[0];
			
			hidden	= cancreate	= appobject	= licensed	= predefined	= control	= dual	= olea	= nonext	= replace = aggreg	= restricted= dispatch	= reverse	= proxy	= false;		
			
			helpctx		= 0;
			helpstr		= "";
			helpfajl	= "";

			VersionHigh			= VersionLow= 0;
			lcid				= 0;

			component_name		= "";
			custom_text			= "";
			declared_in			= "";
			use_lib				= "";
			Release_Date		= "";
			Component_version	= "";
			Contact_author		= "";
			email				= "";
			Web_URL				= "";
			AuthorName			= "";
		}

		TreeNode				node = new TreeNode("", 0 ,0);

		public TLBInfo(GlavniProzor GP)
		{
			Clear();
			SetGP(GP);
		}

		public void SetGP(GlavniProzor GP)
		{
			mGP	= GP;
		}

		/// <summary>
		/// Emits sections in a fixed order: a header, the library attribute block, forward
		/// declarations, then enums, structures, unions, aliases, interfaces and coclasses, and
		/// finally the closing brace. ar_modules is not read here.
		/// </summary>
		public override StringCollection toIDL()
		{
			StringCollection	lista			= new StringCollection();

			lista.Add("// Generated .IDL file by TLB2HTML");
			lista.Add("// Copyright (c) 2002 by Zaldatra Dravilio");
			lista.Add("// All Rights Reserved");
			lista.Add("");
			lista.Add("[");
			// Guid.ToString() gives the default hyphenated form without braces.
			lista.Add("   uuid(" + guid.ToString() + "),");
			lista.Add("   version(" + VersionHigh.ToString() + "." + VersionLow.ToString()  + "),");
			lista.Add("   helpstring(" + '"' + helpstr + '"' + ")");
			lista.Add("]");
			lista.Add("library " + Name);
			lista.Add("{");
			lista.Add("");			
			
			lista.Add("   // Forward declare all types");
			// Uses the same baseitf filter as the interface definitions further down, so every
			// forward declaration has a matching body.
			for (int i=0; i<no_interfaces; i++)
				if (ar_interfaces[i].baseitf)
					lista.Add("   interface " + ar_interfaces[i].Name + ";");
			lista.Add("");			
			lista.Add("");			
			lista.Add("");			
			
			for (int i=0; i<no_enums; i++)
			{				
				EnumInfo	enumm = ar_enums[i];
				lista.Add("    typedef enum");
				lista.Add("    {");
				int			a;
				// Every constant but the last ends with a comma. The last one is written after the
				// loop, and only where there is one: an enum with no constants gets an empty body.
				for (a=0; a<enumm.no_constants-1; a++)
					lista.Add("        " + enumm.ar_constants[a].Name + "  = " + enumm.ar_constants[a].Value.ToString() + ",");
				// With three constants, the loop stops with a at 2, so this line writes the third
				// constant without a comma. With no constants, a is 0 and the test skips the line.
				if (enumm.no_constants > 0)
					lista.Add("        " + enumm.ar_constants[a].Name + "  = " + enumm.ar_constants[a].Value.ToString());
				lista.Add("");			
				lista.Add("    } " + enumm.Name + ";");	
				lista.Add("");			
				lista.Add("");			
				lista.Add("");			
			}
			
			for (int i=0; i<no_structures; i++)
			{				
				StructureInfo	struk = ar_structures[i];
				// Each structure becomes typedef struct tag_Name { Type Name; ... } Name;, with
				// its members listed in array order.
				lista.Add("    typedef struct tag_" + struk.Name);
				lista.Add("    {");
				for (int a=0; a<struk.no_members; a++)
					lista.Add("        " + struk.ar_members[a].Type + "    " + struk.ar_members[a].Name + ";");
				lista.Add("");
				lista.Add("    } " + struk.Name + ";");
				lista.Add("");
				lista.Add("");
				lista.Add("");
			}
							
			for (int i=0; i<no_unions; i++)
			{				
				UnionInfo	union = ar_unions[i];
				lista.Add("    typedef union tag_" + union.Name);
				lista.Add("    {");
				for (int a=0; a<union.no_members; a++)
					lista.Add("        " + union.ar_members[a].Type + "    " + union.ar_members[a].Name + ";");
				lista.Add("");
				lista.Add("    } " + union.Name + ";");
				lista.Add("");			
				lista.Add("");			
				lista.Add("");			
			}

			for (int i=0; i<no_aliases; i++)
			{				
				AliasInfo alias = ar_aliases[i];
				// An alias is written as one typedef line: its target type, then its name.
				lista.Add("    typedef " + alias.Type + "  " + alias.Name + ";");
				lista.Add("");			
				lista.Add("");			
				lista.Add("");			
			}
			
			for (int i=0; i<no_interfaces; i++)
			{			
				// Interfaces without baseitf produce no definition here, and FindType skips them
				// as well.
				if (ar_interfaces[i].baseitf)
				{
					InterfaceInfo	itf = ar_interfaces[i];
					lista.Add("    [");
					lista.Add("        odl,");
					lista.Add("        uuid(" + itf.guid.ToString() + "),");
					lista.Add("        version(" + itf.VersionHigh.ToString() + "." + itf.VersionLow.ToString() + "),");
					if (itf.aggreg)
						lista.Add("        aggregatable,");
					if (itf.dual)
						lista.Add("        dual,");
					// A dual interface also gets oleautomation, even when olea is false.
					if (itf.olea || itf.dual)
						lista.Add("        oleautomation,");
					lista.Add("        helpstring(" + '"' + itf.helpstr + '"' + "),");
					lista.Add("    ]");
					
					string	itfline;					
					itfline	= "    interface " + itf.Name;
					// The base name is appended after a colon only when inherited is neither null
					// nor empty.
					if ((itf.inherited != "") && (itf.inherited != null))
						itfline += " : " + itf.inherited;
					lista.Add(itfline);
					lista.Add("    {");
					for (int b=0; b<itf.no_methods; b++)
					{
						MethodInfo	met = itf.ar_methods[b];
						lista.Add("        [id(" + met.ID.ToString() + "), helpstring(" + '"' + met.helpstr + '"' + ")]");
						// The line starts with the return type and name. Each parameter then adds
						// its bracketed flags, type, name and a trailing comma.
						string	funline	= "        " + met.returntype + "   " + met.Name + "(";
						for (int c=0; c<met.no_params; c++)
						{
							funline += " [";
							// Each matching flag adds a keyword and a comma; the trailing comma is
							// then cut. With Flags 0 the word none stands alone, and with only
							// unlisted bits set the brackets stay empty.
							if (met.ar_params[c].Flags == 0)
								funline += "none,";
							if ((met.ar_params[c].Flags & (uint)ParamFlags.PARAMFLAG_FIN) != 0)
								funline += "in,";
							if ((met.ar_params[c].Flags & (uint)ParamFlags.PARAMFLAG_FLCID) != 0)
								funline += "lcid,";
							if ((met.ar_params[c].Flags & (uint)ParamFlags.PARAMFLAG_FOUT) != 0)
								funline += "out,";
							if ((met.ar_params[c].Flags & (uint)ParamFlags.PARAMFLAG_FRETVAL) != 0)
								funline += "retval,";
							// For example, Flags with the in and out bits set builds " [in,out,",
							// and cutting the comma gives " [in,out] long x,".
							if (funline.EndsWith(","))
								funline = funline.Remove(funline.Length-1, 1);
							funline += "] " + met.ar_params[c].Type + " " + met.ar_params[c].Name + ",";
						}
						// Replaces the last parameter's comma with a space. One parameter yields
						// Foo( [in] long a );, and no parameters yields Foo();.
						if (met.no_params > 0)
							funline = funline.Remove(funline.Length-1, 1) + " ";
						funline += ");";
						lista.Add(funline);
					}
					lista.Add("    }");
					lista.Add("");			
					lista.Add("");			
					lista.Add("");	
				}
			}

			for (int i=0; i<no_classes; i++)
			{			
				CoClassInfo	cls = ar_classes[i];
				lista.Add("    [");
				lista.Add("        uuid(" + cls.guid.ToString() + "),");
				lista.Add("        version(" + cls.VersionHigh.ToString() + "." + cls.VersionLow.ToString() + "),");
				lista.Add("        helpstring(" + '"' + cls.helpstr + '"' + "),");
				lista.Add("    ]");
				
				string	clsline;
				clsline	= "    coclass " + cls.Name;
				lista.Add(clsline);
				lista.Add("    {");
				// A coclass lists only the names of its interfaces, with no attributes for them.
				for (int b=0; b<cls.no_interfaces; b++)
				{
					InterfaceInfo	itf = cls.ar_interfaces[b];
					lista.Add("            interface " + itf.Name + ";");
				}
				lista.Add("    }");
				lista.Add("");			
				lista.Add("");			
				lista.Add("");	
			}

			lista.Add("}");
			return lista;
		}

		/// <summary>
		/// Grows the array by one. For example, with two interfaces the new array has three slots:
		/// i goes in slot 2 and the old slots 0 and 1 are copied in. The increment happens in a
		/// checked block, so an overflow throws instead of wrapping.
		/// </summary>
		public void AddInterface(InterfaceInfo i)
		{
			checked
			{
				InterfaceInfo[] newA	= new InterfaceInfo[++no_interfaces];
				newA[no_interfaces-1]	= i;
				if (no_interfaces != 0)
					for (int a=0; a<(no_interfaces-1); a++)
						newA[a]	= this.ar_interfaces[a];
				ar_interfaces		= newA;		
			}
		}

		/// <summary>
		/// Grows the array the same way as AddInterface; the new item goes last.
		/// </summary>
		public void AddStructure(StructureInfo i)
		{
			checked
			{
				StructureInfo[] newA	= new StructureInfo[++this.no_structures];
				newA[no_structures-1]	= i;
				if (no_structures != 0)
					for (int a=0; a<(no_structures-1); a++)
						newA[a]	= this.ar_structures[a];
				ar_structures		= newA;
			}
		}

		/// <summary>
		/// Grows the array the same way as AddInterface, appending the enum.
		/// </summary>
		public void AddEnum(EnumInfo i)
		{
			checked
			{
				EnumInfo[] newA		= new EnumInfo[++this.no_enums];
				newA[no_enums-1]	= i;
				if (no_enums != 0)		
					for (int a=0; a<(no_enums-1); a++)
						newA[a]		= this.ar_enums[a];
				ar_enums			= newA;		
			}
		}	

		/// <summary>
		/// Grows the array the same way as AddInterface, appending the coclass.
		/// </summary>
		public void AddClass(CoClassInfo i)
		{
			checked
			{
				CoClassInfo[] newA		= new CoClassInfo[++no_classes];
				newA[no_classes-1]		= i;
				if (no_classes != 0)		
					for (int a=0; a<(no_classes-1); a++)
						newA[a]			= this.ar_classes[a];
				ar_classes				= newA;		
			}
		}	

		/// <summary>
		/// Grows the array the same way as AddInterface, appending the alias.
		/// </summary>
		public void AddAlias(AliasInfo i)
		{
			checked 
			{
				AliasInfo[] newA		= new AliasInfo[++this.no_aliases];
				newA[no_aliases-1]		= i;
				if (no_aliases != 0)		
					for (int a=0; a<(no_aliases-1); a++)
						newA[a]		= this.ar_aliases[a];
				ar_aliases			= newA;		
			}
		}

		/// <summary>
		/// Grows the array the same way as AddInterface, appending the union.
		/// </summary>
		public void AddUnion(UnionInfo i)
		{
			checked 
			{
				UnionInfo[] newA		= new UnionInfo[++this.no_unions];
				newA[no_unions-1]		= i;
				if (no_unions != 0)		
					for (int a=0; a<(no_unions-1); a++)
						newA[a]			= this.ar_unions[a];
				ar_unions				= newA;		
			}
		}

		/// <summary>
		/// Grows the array the same way as AddInterface, appending the module.
		/// </summary>
		public void AddModule(ModuleInfo i)
		{
			checked 
			{
				ModuleInfo[] newA		= new ModuleInfo[++this.no_modules];
				newA[no_modules-1]		= i;
				if (no_modules != 0)		
					for (int a=0; a<(no_modules-1); a++)
						newA[a]			= this.ar_modules[a];
				ar_modules				= newA;		
			}
		}
		
		public override int gettype()
		{
			return 23;
		}

		/// <summary>
		/// Returns the same text for any lcid; setupdialog puts it in the LCID box.
		/// </summary>
		public string fromlcid(int lcid)
		{
			return "0 (System Default)";
		}

		/// <summary>
		/// Fills four text boxes and five help boxes, leaving the last two help boxes empty. It
		/// hides both attribute panels and returns 0.
		/// </summary>
		public override int setupdialog(GlavniProzor GP)
		{
			GP.updateTB(0, true, "Name",			Name);
			GP.updateTB(1, true, "GUID",			guid.ToString());
			GP.updateTB(2, true, "Version",			VersionHigh.ToString() + "." + VersionLow.ToString());
			GP.updateTB(3, true, "LCID",			fromlcid(lcid));
			GP.updateHB(0, true, "Help String",		helpstr);
			GP.updateHB(1, true, "Help Context",	helpctx.ToString());
			GP.updateHB(2, true, "Help File",		helpfajl);
			GP.updateHB(3, true, "Help String DLL",	"");
			GP.updateHB(4, true, "Help String Context",		"");

			GP.ViewHelpContext.Visible		= true;

			GP.Atributi1.Hide();
			GP.Atributi2.Hide();

			return 0;
		}

		// utility methods
		string hexcol(Color a)
		{
			checked 
			{
				// The mask drops the alpha byte, and zeros pad the hex to six digits. For example,
				// ARGB FF00FF80 gives FF80, then 00FF80, then #00FF80; including the semicolon.
				string	k	= (a.ToArgb() & 0xFFFFFF).ToString("X");
				while (k.Length != 6) 
					k = "0" + k;
				return ("#" + k + ";");
			}
		}


		/// <summary>
		/// Builds one ../ per level so image paths reach the gfx folder from a page nested that
		/// deep; level 2 gives ../../gfx/tiny.gif. The author block appears only when
		/// ExportFooterCheck is ticked, but the closing BODY and HTML tags are always written.
		/// </summary>
		public void writeFooter(StreamWriter F, int level)
		{		
			string	hlp = "";
			while (level-- > 0)
				hlp += "../";

			if (mGP.ExportFooterCheck.Checked == true)
			{
				F.WriteLine("<!-- Info Task Footer -->");
				F.WriteLine("<DIV CLASS=\"itfBorder\"><IMG SRC=\"" + hlp + "gfx/tiny.gif\" WIDTH=\"1\" HEIGHT=\"1\"></DIV>");
				// When FileFilter returns false, a logo link is added here and the closing line
				// below carries different wording.
				if (GlavniProzor.FileFilter() == false) 
					F.WriteLine("<a href=\"http://www.drareto.example/\" title=\"Visit Drareto Web Site\" target=\"_blank\"><img align=\"right\" SRC=\"" + hlp + "gfx/logo.gif\" width=\"128\" height=\"32\"></a>");
				// The version and date colours come from the ForeColor of the main window's
				// ComponentVersion and ReleaseDate controls, converted by hexcol.
				F.WriteLine("<DIV CLASS=\"itf\"><B><FONT COLOR=\"" + hexcol(mGP.ComponentVersion.ForeColor) + "\">" 
										+ Component_version 
										+ "</FONT><FONT COLOR=\"" 
										+ hexcol(mGP.ReleaseDate.ForeColor) + "\">" 
										+ Release_Date + "</FONT></B>");
				F.WriteLine("<TABLE CELLPADDING=\"0\" CELLSPACING=\"0\"><TR VALIGN=\"top\">");
				F.WriteLine("<TD WIDTH=\"13\" CLASS=\"itficon\"><A HREF=\"mailto:" 
										+ email 
										+ "\"" 
										+ "Title=\"Send feedback to the " 
										+ Name 
										+ "author(s) at " 
										+ email 
										+ "\"" 
										+ "><IMG SRC=\"" 
										+ hlp	
										+ "gfx/email.gif\" BORDER=\"0\" WIDTH=\"13\" HEIGHT=\"15\"/></A></TD>");
				F.WriteLine("<TD CLASS=\"itf\">" + Contact_author + "<BR>");
					F.WriteLine("(<A HREF=\"mailto:"
										+ email 					
										+ "\" Title=\"For more information, contact the author(s) at "
										+ email
										+ "\">e-mail</A>)" +
										"&nbsp;&nbsp;&nbsp;" +
										"(<A HREF=" 
										+ '"' + Web_URL + '"'
										+ " Title=\"Visit " 
										+ Name 
										+ " web site\">Web Site</A>) </TD>");
				F.WriteLine("<TD CLASS=\"itf\">Copyright &copy " + Release_Date + " by " + AuthorName +"<BR>");
				F.WriteLine("</TABLE>");
			}
			if (GlavniProzor.FileFilter() == false) 
				F.WriteLine("<p>Created with <a href=\"http://www.drareto.example/tlb2html/register\" title=\"Please register TLB2HTML !\"><u><b>UNREGISTERED</b></u></a> version of " + 
					"TLB2HTML tool.</BODY></HTML>");
			else
				F.WriteLine("<P>&nbsp;</P></BODY></HTML>");
		}


		/// <summary>
		/// Searches in a fixed order: interfaces with their methods and parameters, enums and their
		/// constants, structures and their members, aliases, and then unions and their members. The
		/// first match wins, and null means nothing matched. A type of 0 accepts every kind.
		/// Otherwise only the given code matches: the types enum values for whole types, 19 for
		/// methods, 1 for parameters, 6 for constants and 2 for members. A name also matches when
		/// typename is that name followed by *, so IFoo* finds IFoo.
		/// </summary>
		public Info FindType(string typename, int type)
		{
			for (int i=0; i<no_interfaces; i++)
			{
				if (ar_interfaces[i].baseitf)
				{
					if ((type == (int)types.interf) || (type == 0))
						if (ar_interfaces[i].Name.CompareTo(typename) == 0 || (ar_interfaces[i].Name + "*").CompareTo(typename) == 0)
							return ar_interfaces[i];
		
					// The method and parameter loops run whatever type is, and each level applies
					// its own code test.
					for (int j=0; j<ar_interfaces[i].no_methods; j++)
					{
						if ((type == 19) || (type == 0))
							if (ar_interfaces[i].ar_methods[j].Name.CompareTo(typename) == 0 || (ar_interfaces[i].ar_methods[j].Name + "*").CompareTo(typename) == 0)
								return ar_interfaces[i].ar_methods[j];
		
						for (int a=0; a<ar_interfaces[i].ar_methods[j].no_params; a++)
						{
							if ((type == 1) || (type == 0))
								if (ar_interfaces[i].ar_methods[j].ar_params[a].Name.CompareTo(typename) == 0 || (ar_interfaces[i].ar_methods[j].ar_params[a].Name + "*").CompareTo(typename) == 0)
									return ar_interfaces[i].ar_methods[j].ar_params[a];
						}
					}
				}
			}

			for (int i=0; i<no_enums; i++)
			{
				if ((type == (int)types.enums) || (type == 0))
					if (ar_enums[i].Name.CompareTo(typename) == 0 || (ar_enums[i].Name + "*").CompareTo(typename) == 0)
						return ar_enums[i];
	
				// Unlike the method loop, the constant loop is entered only when type is 6 or 0.
				if ((type == 6) || (type == 0))
					for (int j=0; j<ar_enums[i].no_constants; j++)
					{
						if (ar_enums[i].ar_constants[j].Name.CompareTo(typename) == 0 || (ar_enums[i].ar_constants[j].Name + "*").CompareTo(typename) == 0)
							return ar_enums[i].ar_constants[j];
					}
			}

			for (int i=0; i<no_structures; i++)
			{
				if ((type == (int)types.structure) || (type == 0))
					if (ar_structures[i].Name.CompareTo(typename) == 0 || (ar_structures[i].Name + "*").CompareTo(typename) == 0)
						return ar_structures[i];

				if ((type == 2) || (type == 0))
					for (int j=0; j<ar_structures[i].no_members; j++)
					{
						if (ar_structures[i].ar_members[j].Name.CompareTo(typename) == 0 || (ar_structures[i].ar_members[j].Name + "*").CompareTo(typename) == 0)
							return ar_structures[i].ar_members[j];
					}
			}
			
			for (int i=0; i<no_aliases; i++)
			{
				if ((type == (int)types.alias) || (type == 0))
					if (ar_aliases[i].Name.CompareTo(typename) == 0 || (ar_aliases[i].Name + "*").CompareTo(typename) == 0)
						return ar_aliases[i];
			}

			for (int i=0; i<no_unions; i++)
			{
				// Unions answer to the union code, the one UnionInfo.gettype returns, and their
				// members to code 2, the code of MemberInfo.
				if ((type == (int)types.union) || (type == 0))
					if (ar_unions[i].Name.CompareTo(typename) == 0 || (ar_unions[i].Name + "*").CompareTo(typename) == 0)
						return ar_unions[i];

				if ((type == 2) || (type == 0))
					for (int j=0; j<ar_unions[i].no_members; j++)
					{
						if (ar_unions[i].ar_members[j].Name.CompareTo(typename) == 0 || (ar_unions[i].ar_members[j].Name + "*").CompareTo(typename) == 0)
							return ar_unions[i].ar_members[j];
					}
			}

			// Reached when no item of the requested kind has that name, including when every count
			// is zero.
			return null;
		}
	}
}

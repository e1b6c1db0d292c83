/*
 * Holds one type-library structure (its members, GUID, version and help fields) and turns it into
 * a help page. AddMember appends members in call order, and WriteFile later reads them through
 * ar_members and no_members, so members should be added before a page is written. setupdialog
 * shows the structure's fields in the main window and hides controls that don't apply to it.
 * WriteFile writes index.htm into a given directory with a C++ typedef, an optional Visual Basic
 * Type block, a member list, remarks, requirements and See Also links resolved through
 * TLB.FindType, and moves an optional progress bar as it goes.
 */
namespace TLB2CHM
{
  using System;
  using System.Windows.Forms;
  using System.IO;
  using System.Reflection;
  using System.Runtime.InteropServices;
  using System.Collections.Specialized;

  public class StructureInfo : Info
  {
    /// <summary>
    /// AddMember keeps this array's length equal to no_members; every loop in WriteFile runs to
    /// no_members and indexes this array, so the two must match.
    /// </summary>
    public MemberInfo[] ar_members;
    public int no_members;
    public Guid guid;
    public uint VersionHigh, VersionLow;
    public uint helpctx;
    public string helpstr, helpstrctx;
    public string Name;
    public TreeNode node;

    public StructureInfo()
    {
      // Clears every inherited attribute flag, so a new structure starts with none of them set.
      hidden = cancreate = appobject = licensed = predefined = control = dual
        = olea = nonext = replace = aggreg = restricted = dispatch = reverse
        = proxy = false;

      no_members = 0;
      // An empty array rather than null lets AddMember's copy loop and WriteFile's loops run with
      // zero members.
      ar_members = new MemberInfo[0];
    }
    public override StringCollection toIDL()
    {
      // Structures add no IDL lines; callers get an empty collection.
      return new StringCollection();
    }

    public void AddMember(MemberInfo mi)
    {
      // Each call allocates an array one longer and copies the old entries, so the new member
      // always lands last. For example, with two members no_members becomes 3, mi goes to index 2,
      // and the loop copies indexes 0 and 1.
      MemberInfo[] tmp = new MemberInfo[++no_members];
      tmp[no_members - 1] = mi;
      for (int i = 0; i < no_members - 1; i++)
      {
        tmp[i] = ar_members[i];
      }
      ar_members = tmp;
    }

    public override int gettype()
    {
      // The kind that FindType and the See Also switch use for structures.
      return (int)Info.types.structure;
    }
    public override int setupdialog(GlavniProzor GP)
    {
      // Text slots 0 to 2 and help slots 0 to 2 get true and a value; text slot 3 and help slots 3
      // and 4 get false and empty text, since a structure has no such fields.
      GP.updateTB(0, true, "Name", Name);
      GP.updateTB(1, true, "GUID", guid.ToString());
      GP.updateTB(2, true, "Version", "" + VersionHigh + "." + VersionLow);
      GP.updateTB(3, false, "P", "");
      GP.updateHB(0, true, "Help String", helpstr);
      GP.updateHB(1, true, "Help Context", "" + helpctx);
      GP.updateHB(2, true, "Help String Context", helpstrctx);
      GP.updateHB(3, false, "Help String DLL", "");
      GP.updateHB(4, false, "Help File", "");
      // Hides the help-context button and both attribute panels, then retitles tab 3 and hides it.
      GP.ViewHelpContext.Visible = false;
      GP.Atributi1.Hide();
      GP.Atributi2.Hide();
      GP.TabKontrola.TabPages[3].Text = "Type Related Info";
      GP.TabKontrola.TabPages[3].Hide();
      return 0;
    }
    public void WriteFile(string DirPath, TLBInfo TLB, Output o)
    {
      // CreateText replaces any existing index.htm in DirPath; the directory must already exist.
      StreamWriter sw = File.CreateText(DirPath + "\\index.htm");

      // Every progress update checks o for null, so a page can be written without a progress
      // window.
      if (o != null)
      {
        o.CurrentProgres.Value = 0;
        o.Update();
      }

      sw.WriteLine("<!DOCTYPE HTML PUBLIC " + '"' + "-//W3C//DTD HTML 3.2 Final//EN" + '"' + ">");
      sw.WriteLine("<HTML DIR=" + '"' + "LTR" + '"' + "><HEAD>");
      sw.WriteLine("<META HTTP-EQUIV=" + '"' + "Content-Type" + '"' + " Content=" + '"' + "text/html; charset=Windows-1252" + '"' + ">");
      sw.WriteLine("<TITLE>" + TLB.Name + "-::- &nbsp; Structures&nbsp; -::- &nbsp; " + Name + "</TITLE>");

      sw.WriteLine("<xml>");
      if (o != null)
      {
        o.CurrentProgres.Value = 5;
        o.Update();
      }
      sw.WriteLine("</xml>");

      sw.WriteLine("<SCRIPT SRC=" + '"' + "../../start.js" + '"' + "></SCRIPT>");
      sw.WriteLine("<SCRIPT SRC=" + '"' + "../../link.js" + '"' + "></SCRIPT>");
      // The keyword meta carries the structure name for the help index.
      sw.WriteLine("    <META NAME=" + '"' + "MS-HKWD" + '"' + " CONTENT=\"" + Name + "\">");
      sw.WriteLine("<!-- sn.rtf --></HEAD>");
      sw.WriteLine("<body topmargin=0 id=" + '"' + "bodyID" + '"' + " class = " + '"' + "dtBODY" + '"' + ">");
      sw.WriteLine("");

      //Banner div
      sw.WriteLine("");
      sw.WriteLine("<div id=" + '"' + "nsbanner" + '"' + ">");
      sw.WriteLine("<div id=" + '"' + "bannerrow1" + '"' + ">");
      sw.WriteLine("<TABLE CLASS=" + '"' + "bannerparthead" + '"' + " CELLSPACING=0>");
      sw.WriteLine("<TR ID=" + '"' + "hdr" + '"' + ">");
      sw.WriteLine("");

      //namespace cell
      if (o != null)
      {
        o.CurrentProgres.Value = 10;
        o.Update();
      }
      sw.WriteLine("<TD CLASS=" + '"' + "runninghead" + '"' + " nowrap>" + TLB.component_name + "</TD>");
      //service link cell
      sw.WriteLine("<TD CLASS=" + '"' + "product" + '"' + " nowrap>" + TLB.custom_text + "</A></TD>");
      sw.WriteLine("</TR>");
      sw.WriteLine("</TABLE>");
      sw.WriteLine("</div>");

      //title div
      sw.WriteLine("<div id=" + '"' + "TitleRow" + '"' + ">");
      sw.WriteLine("<H1 class=" + '"' + "dtH1" + '"' + ">" + Name + "</H1>");
      sw.WriteLine("</div></div>");

      //text div 
      sw.WriteLine("<DIV id=" + '"' + "nstext" + '"' + " valign=" + '"' + "bottom" + '"' + ">");
      sw.WriteLine("");

      sw.WriteLine("<P>" + shortdesc + "</P>");
      sw.WriteLine("<PRE class=syntax>");
      // The [C++] label is written only when Visual Basic output is on, so a label appears only
      // when two languages are shown.
      if (TLB.mGP.VisualBasic.Checked)
      {
        sw.WriteLine("<SPAN class=lang>[C++]</SPAN>");
      }
      sw.WriteLine("<B>typedef struct tag_" + Name + "{");
      sw.WriteLine("");
      // Aligns member names in one column: max is the longest Type length plus one. For example,
      // with types long and double, max is 7, so long gets three spaces and double gets one.
      int max = 0;
      for (int i = 0; i < no_members; i++)
      {
        if (ar_members[i].Type.Length > max)
        {
          max = ar_members[i].Type.Length;
        }
      }
      max++;
      for (int i = 0; i < no_members; i++)
      {
        sw.Write("    " + ar_members[i].Type);
        for (int j = 0; j < (max - ar_members[i].Type.Length); j++)
        {
          sw.Write(" ");
        }
        sw.WriteLine(ar_members[i].Name);
      }
      sw.WriteLine("");
      sw.WriteLine("} " + Name + ";</B>");
      if (TLB.mGP.VisualBasic.Checked)
      {
        sw.WriteLine("<SPAN class=lang>[Visual Basic]</SPAN>");
        sw.WriteLine("<B>Type " + Name);
        sw.WriteLine("");
        // The Visual Basic block aligns on member names instead and writes each type after As,
        // converted by Output.toVB.
        max = 0;
        for (int i = 0; i < no_members; i++)
        {
          if (ar_members[i].Name.Length > max)
          {
            max = ar_members[i].Name.Length;
          }
        }
        max++;
        for (int i = 0; i < no_members; i++)
        {
          sw.Write("    " + ar_members[i].Name);
          for (int j = 0; j < (max - ar_members[i].Name.Length); j++)
          {
            sw.Write(" ");
          }
          sw.WriteLine("As " + Output.toVB(ar_members[i].Type));
        }
        sw.WriteLine("");
        sw.WriteLine("End Type</B>");
      }
      sw.WriteLine("</PRE>");
      sw.WriteLine("");

      if (o != null)
      {
        o.CurrentProgres.Value = 20;
        o.Update();
      }
      // With no members, the Members heading and list are left out entirely.
      if (no_members > 0)
      {
        sw.WriteLine("<H4 class=" + '"' + "dtH4" + '"' + ">Members</H4>");
        sw.WriteLine("<DL>");
        for (int i = 0; i < no_members; i++)
        {
          sw.WriteLine("	<DT><I>" + ar_members[i].Name + "</I></DT>");
          sw.WriteLine("<DD>" + ar_members[i].shortdesc + "</DD>");
        }
        sw.WriteLine("</DL>");
      }
      if (o != null)
      {
        o.CurrentProgres.Value = 40;
        o.Update();
      }
      if (o != null)
      {
        o.CurrentProgres.Value = 60;
        o.Update();
      }
      // Remarks are written only when they are neither null nor empty.
      if (remarks != "" && remarks != null)
      {
        sw.WriteLine("<H4 class=" + '"' + "dtH4" + '"' + ">Remarks</H4>");
        sw.WriteLine("<P>" + remarks + "</P>");
      }
      sw.WriteLine("<H4 class=" + '"' + "dtH4" + '"' + ">Requirements</H4>");
      sw.WriteLine("<P><B>&nbsp;&nbsp;Header: </B>" + TLB.declared_in + "</P>");
      if (o != null)
      {
        o.CurrentProgres.Value = 80;
        o.Update();
      }
      Info found;
      AliasInfo ali;
      StructureInfo str;
      UnionInfo uni;
      EnumInfo ec;
      InterfaceInfo ii;
      // See Also needs both an Output window and its checkbox; with o null the section is skipped.
      if (o != null && o.mGP.SeeAlsoCheck.Checked)
      {
        // Counts links written so far. The first link also writes the heading and opening
        // paragraph tag, and each later link is preceded by " | ". A type used by two members is
        // linked twice.
        int seealso = 0;
        for (int i = 0; i < no_members; i++)
        {
          // Lookup order is interface, alias, structure, union, enum, and the first match wins.
          // Each kind is the code its class's gettype returns, and maps to the case of the same
          // kind below. A member type that matches none of the kinds gets no link.
          found = TLB.FindType(ar_members[i].Type, (int)Info.types.interf);
          found = (found == null ? TLB.FindType(ar_members[i].Type, (int)Info.types.alias) : found);
          found = (found == null ? TLB.FindType(ar_members[i].Type, (int)Info.types.structure) : found);
          found = (found == null ? TLB.FindType(ar_members[i].Type, (int)Info.types.union) : found);
          found = (found == null ? TLB.FindType(ar_members[i].Type, (int)Info.types.enums) : found);

          if (found != null)
          {
            if (seealso++ == 0)
            {
              sw.WriteLine("<H4 class=\"dtH4\">See Also</H4>");
              sw.Write("<P>");
            }
            switch (found.gettype())
            {
              case (int)Info.types.interf:
                ii = (InterfaceInfo)found;
                // Links climb two folders because this page sits in a per-structure folder.
                // Interfaces, structures, unions and enums link to a folder's index.htm, while
                // aliases link to a single Name.htm file.
                sw.Write((seealso == 1 ? "" : " | ") + "<A HREF=\"../../interfaces/" + ii.Name + "/index.htm\"><B>" + ii.Name + " interface</B></A>");
                break;
              case (int)Info.types.alias:
                ali = (AliasInfo)found;
                sw.Write((seealso == 1 ? "" : " | ") + "<A HREF=\"../../aliases/" + ali.Name + ".htm\"><B>" + ali.Name + "</B></A>");
                break;
              case (int)Info.types.structure:
                str = (StructureInfo)found;
                sw.Write((seealso == 1 ? "" : " | ") + "<A HREF=\"../../structures/" + str.Name + "/index.htm\"><B>" + str.Name + "</B></A>");
                break;
              case (int)Info.types.union:
                uni = (UnionInfo)found;
                sw.Write((seealso == 1 ? "" : " | ") + "<A HREF=\"../../unions/" + uni.Name + "/index.htm\"><B>" + uni.Name + "</B></A>");
                break;
              case (int)Info.types.enums:
                ec = (EnumInfo)found;
                sw.Write((seealso == 1 ? "" : " | ") + "<A HREF=\"../../enums/" + ec.Name + "/index.htm\"><B>" + ec.Name + "</B></A>");
                break;
            }
          }
        }
        sw.WriteLine("</P>");
      }

      // The footer is written before progress reaches 100 and before the writer is closed.
      TLB.writeFooter(sw, 2);
      
      if (o != null)
      {
        o.CurrentProgres.Value = 100;
        o.Update();
      }
      // Flushing and closing release the file so it can be read once the page is complete.
      sw.Flush();
      sw.Close();
    }
  }
}

/*
 * Holds one type-library union: its members, GUID, version and help fields, plus the flags it
 * inherits from Info. Members are added one at a time through AddMember. setupdialog copies the
 * fields into the main window's boxes. WriteFile renders the union's HTML page: a C++ typedef (and
 * a Visual Basic Type when that option is checked), the member list, remarks, requirements and
 * optional See Also links found through TLB.FindType. While it writes, it moves the progress bar
 * of an optional Output window.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.IO;
using TLB2CHM;

namespace TLB2CHM 
{
    /// <summary>
    /// Summary description for UnionInfo.
    /// </summary>
    public class UnionInfo:Info
    {
        /// <summary>
        /// ar_members and no_members are kept in step. AddMember grows the array by exactly one, so
        /// its length always equals no_members, and every loop in WriteFile uses no_members as its
        /// bound.
        /// </summary>
        public MemberInfo[] ar_members;
        public int no_members;
        public Guid guid;
        public uint VersionHigh;
        public uint VersionLow;
        public uint helpctx;
        public string helpstr;
        public string helpstrctx;
        public string Name;
        public TreeNode node;

        /// <summary>
        /// Clears each inherited flag and starts with an empty member array, so every member loop
        /// in WriteFile runs zero times until AddMember is called.
        /// </summary>
        public UnionInfo()
        {
            hidden=false;
            cancreate=false;
            appobject=false;
            licensed=false;
            predefined=false;
            control=false;
            dual=false;
            olea=false;
            nonext=false;
            replace=false;
            aggreg=false;
            restricted=false;
            dispatch=false;
            reverse=false;
            proxy=false;
            no_members=0;
            ar_members=new MemberInfo[0];
        }

        /// <summary>
        /// Each call allocates a new array one slot longer, puts mi in the last slot and copies the
        /// old entries in front of it. For example, with two members a third call builds an array
        /// of 3, stores mi at index 2 and copies indexes 0 and 1.
        /// </summary>
        public void AddMember(MemberInfo mi)
        {
            MemberInfo [] tmp=new MemberInfo[++no_members];
            tmp[no_members-1]=mi;
            if (no_members!=0)
            {
                // Copies exactly the no_members-1 entries that existed before this call.
                for (int i=0;i<(no_members-1);i++)
                {
                    tmp[i]=ar_members[i];
                }
            }
            ar_members=tmp;
        }
        /// <summary>
        /// Callers use this code to tell unions apart, as the See Also switch in WriteFile does
        /// before casting.
        /// </summary>
        public override int gettype()
        {
            return (int)Info.types.union;
        }

        public override StringCollection toIDL()
        {
            return new StringCollection();
        }

        /// <summary>
        /// Fills text boxes 0-2 with the name, GUID and version. Box 3 and help boxes 3-4 get false
        /// and empty text. The method always returns 0.
        /// </summary>
        public override int  setupdialog(GlavniProzor GP)
        {
            GP.updateTB(0,true,"Name",this.Name);
            GP.updateTB(1,true,"GUID",this.guid.ToString());					
            // Joins the two version parts with a dot, so VersionHigh 1 and VersionLow 0 show as
            // "1.0".
            GP.updateTB(2,true,"Version",this.VersionHigh.ToString()+"."+this.VersionLow.ToString());
            GP.updateTB(3,false,"P","");
            GP.updateHB(0,true,"Help String",this.helpstr);
            GP.updateHB(1,true,"Help Context",this.helpctx.ToString());
            GP.updateHB(2,true,"Help String Context",this.helpstrctx);
            GP.updateHB(3,false,"Help String DLL","");
            GP.updateHB(4,false,"Help File","");
            GP.ViewHelpContext.Visible=false;
            GP.Atributi1.Show();
            GP.Atributi2.Hide();
            GP.updateTLB_CB(this);
            // Tab page 3 is renamed first and then hidden.
            GP.TabKontrola.TabPages[3].Text="Type Related Info";
            GP.TabKontrola.TabPages[3].Hide();
            return 0;
        }
        public void WriteFile(string DirPath,TLBInfo TLB,Output o)
        {
            StreamWriter s=File.CreateText(DirPath+"\\unions\\"+Name+"\\index.htm");
            // Every progress update is guarded because o may be null. The bar moves through 0, 5,
            // 10, 20, 40, 60, 80 and 100 as the sections are written.
            if (o!=null)
            {
                o.CurrentProgres.Value=0;
                o.Update();
            }
            s.WriteLine("<!DOCTYPE HTML PUBLIC "+'"'+"-//W3C//DTD HTML 3.2 Final//EN"+'"'+">");
            s.WriteLine("<HTML DIR="+'"'+"LTR"+'"' +"><HEAD>");
            s.WriteLine("<META HTTP-EQUIV="+'"'+"Content-Type"+'"'+" Content="+'"'+"text/html; charset=Windows-1252"+'"'+">");
            s.WriteLine("<TITLE>"+TLB.Name+"-::- &nbsp; Unions&nbsp; -::- &nbsp; "+Name+"</TITLE>");
            if (o!=null)
            {
                o.CurrentProgres.Value=5;
                o.Update();
            }
            
            // The scripts are referenced two levels up because the page sits in unions\Name\.
            s.WriteLine("<SCRIPT SRC="+'"'+"../../start.js"+'"'+"></SCRIPT>");
            s.WriteLine("<SCRIPT SRC="+'"'+"../../link.js"+'"'+"></SCRIPT>");
            s.WriteLine("    <META NAME="+'"'+"MS-HKWD"+'"'+" CONTENT=\""+this.Name+"\">");
            s.WriteLine("<!-- sn.rtf --></HEAD>");
            s.WriteLine("<body topmargin=0 id="+'"'+"bodyID"+'"'+" class = " +'"'+ "dtBODY" +'"'+">");	
            s.WriteLine("");
            s.WriteLine("");	
            s.WriteLine("<div id="+'"'+"nsbanner"+'"'+">");
            s.WriteLine("<div id="+'"'+"bannerrow1"+'"'+">");
            s.WriteLine("<TABLE CLASS="+'"'+"bannerparthead"+'"'+" CELLSPACING=0>");
            s.WriteLine("<TR ID="+'"'+"hdr"+'"'+">");
            s.WriteLine("");
            s.WriteLine("");
            if (o!=null)
            {
                o.CurrentProgres.Value=10;
                o.Update();
            }
            s.WriteLine("<TD CLASS="+'"'+"runninghead"+'"'+" nowrap>"+TLB.component_name+"</TD>");
            s.WriteLine("<TD CLASS="+'"'+"product"+'"'+" nowrap>"+TLB.custom_text+"</A></TD>");
            s.WriteLine("</TR>");
            s.WriteLine("</TABLE>");
            s.WriteLine("</div>");
            s.WriteLine("<div id="+'"'+"TitleRow"+'"'+">");
            s.WriteLine("<H1 class="+ '"'+"dtH1"+'"'+">"+this.Name+"</H1>");
            s.WriteLine("</div></div>");
            s.WriteLine("<DIV id="+'"'+"nstext"+'"'+" valign="+'"'+"bottom"+'"'+">");
            s.WriteLine("");
            s.WriteLine("<P>"+this.shortdesc+"</P>");
            s.WriteLine("<PRE class=syntax>");
            // The C++ label is written only when the Visual Basic block will follow, so the two
            // syntax blocks can be told apart.
            if (TLB.mGP.VisualBasic.Checked==true)
            {
                s.WriteLine("<SPAN class=lang>[C++]</SPAN>");
            }
            s.WriteLine("<B>typedef union tag_"+this.Name+"{");
            s.WriteLine("");
            // Aligns member names in one column. max is the longest type length plus one, and each
            // type is padded with max minus its own length spaces. For types "long" and "double",
            // max is 7, so "long" gets 3 spaces and "double" gets 1.
            int max=0;
            for (int i=0;i<(this.no_members);i++)
            {
                if (this.ar_members[i].Type.Length>max)
                {
                    max=this.ar_members[i].Type.Length;
                }
            }
            max++;
            for (int i=0;i<(this.no_members);i++)
            {
                s.Write("    "+this.ar_members[i].Type);
                for (int j=0;j<(max-this.ar_members[i].Type.Length);j++)
                {
                    s.Write(" ");
                }
                s.WriteLine(this.ar_members[i].Name);
            }
            s.WriteLine("");
            s.WriteLine("} "+this.Name+ ";</B>");
            if (TLB.mGP.VisualBasic.Checked==true)
            {
                s.WriteLine("<SPAN class=lang>[Visual Basic]</SPAN>");
                s.WriteLine("<B>Type "+this.Name);
                s.WriteLine("");
                // Uses the same alignment for the Visual Basic block, but measured on member
                // names, because here the name comes before "As".
                max=0;
                for (int i=0;i<(this.no_members);i++)
                {
                    if (this.ar_members[i].Name.Length>max)
                    {
                        max=this.ar_members[i].Name.Length;
                    }
                }
                max++;
                for (int i=0;i<(this.no_members);i++)
                {
                    // Every member gets FieldOffset 0 because union members share the same
                    // storage. Its type is mapped through Output.toVB.
                    s.Write("    < FieldOffset( 0 )> "+this.ar_members[i].Name);
                    for (int j=0;j<(max-this.ar_members[i].Name.Length);j++)
                    {
                        s.Write(" ");
                    }
                    s.WriteLine("As "+Output.toVB(ar_members[i].Type));
                }
                s.WriteLine("");
                s.WriteLine("End Type</B>");
            }
            s.WriteLine("</PRE>");
            s.WriteLine("");
            if (o!=null)
            {
                o.CurrentProgres.Value=20;
                o.Update();
            }
            // The Members heading and list are written only when the union has at least one
            // member.
            if (this.no_members>0)
            {
                s.WriteLine("<H4 class="+'"'+"dtH4"+'"'+">Members</H4>");
                s.WriteLine("<DL>");
                for (int i=0;i<(this.no_members);i++)
                {
                    s.WriteLine("\t<DT><I>"+this.ar_members[i].Name+"</I></DT>");
                    s.WriteLine("<DD>"+this.ar_members[i].shortdesc+"</DD>");
                }
                s.WriteLine("</DL>");                      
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
            // Skips the Remarks section both when remarks is null and when it is empty.
            if (remarks!=""&&remarks!=null)
            {
                s.WriteLine("<H4 class="+'"'+"dtH4"+'"'+">Remarks</H4>");
                s.WriteLine("<P>"+remarks+"</P>");
            }
            s.WriteLine("<H4 class="+'"'+"dtH4"+'"'+">Requirements</H4>");
            s.WriteLine("<P><B>&nbsp;&nbsp;Header: </B>"+TLB.declared_in+"<BR>");
            if (o!=null)
            {
                o.CurrentProgres.Value=80;
                o.Update();
            }
            // See also
            if (o!=null&&o.mGP.SeeAlsoCheck.Checked)
            {
                // br counts the member types that resolve to a known type. The first match writes
                // the See Also heading and opens the paragraph, and later matches are prefixed
                // with " | ". This section is written only when an Output window exists and its
                // See Also box is checked.
                int br=0;
                Info tmp;
                for (int i=0;i<(this.no_members);i++)
                {
                    // The lookup tries interface, then alias, structure, union and enum, and the
                    // first hit wins. A type name found under more than one kind therefore links
                    // to the kind tried first.
                    if ((tmp=TLB.FindType(this.ar_members[i].Type,(int)(Info.types.interf)))==null)
                    {
                        if ((tmp=TLB.FindType(this.ar_members[i].Type,(int)(Info.types.alias)))==null)
                        {
                            if ((tmp=TLB.FindType(this.ar_members[i].Type,(int)(Info.types.structure)))==null)
                            {
                                if ((tmp=TLB.FindType(this.ar_members[i].Type,(int)(Info.types.union)))==null)
                                {
                                    tmp=TLB.FindType(this.ar_members[i].Type,(int)(Info.types.enums));
                                }
                            }
                        }
                    }
                    if (tmp!=null)
                    {
                        // The post-increment compares the old value, so only the first match
                        // writes the heading. br then becomes 1, which the separator test below
                        // uses to leave out the leading " | ".
                        if ((br++)==0)
                        {
                            s.WriteLine("<H4 class=\"dtH4\">See Also</H4>");
                            s.Write("<P>");
                        }
                        switch (tmp.gettype())
                        {
                            case (int)(Info.types.interf):
                            {
                                InterfaceInfo ii=(InterfaceInfo)tmp;
                                s.Write(((br==1)?"":" | ")+"<A HREF=\"../../interfaces/"+ii.Name+"/index.htm\"><B>"+ii.Name+" interface</B></A>");
                                break;
                            }
                            case (int)(Info.types.structure):
                            {
                                StructureInfo str=(StructureInfo)tmp;
                                s.Write(((br==1)?"":" | ")+"<A HREF=\"../../structures/"+str.Name+"/index.htm\"><B>"+str.Name+"</B></A>");
                                break;
                            }
                            case (int)(Info.types.alias):
                            {
                                AliasInfo ali=(AliasInfo)tmp;
                                // Alias pages are single files at aliases\Name.htm, while the
                                // other kinds use a folder with index.htm.
                                s.Write(((br==1)?"":" | ")+"<A HREF=\"../../aliases/"+ali.Name+".htm\"><B>"+ali.Name+"</B></A>");
                                break;
                            }
                            case (int)(Info.types.union):
                            {
                                UnionInfo uni=(UnionInfo)tmp;
                                s.Write(((br==1)?"":" | ")+"<A HREF=\"../../unions/"+uni.Name+"/index.htm\"><B>"+uni.Name+"</B></A>");
                                break;
                            }
                            case (int)(Info.types.enums):
                            {
                                EnumInfo ec=(EnumInfo)tmp;
                                s.Write(((br==1)?"":" | ")+"<A HREF=\"../../enums/"+ec.Name+"/index.htm\"><B>"+ec.Name+"</B></A>");
                                break;
                            }
                        }
                    }
                }
                s.WriteLine("</P>");
            }

            // The footer is written before the bar reaches 100, so the page is complete when
            // progress shows done.
            TLB.writeFooter(s,2);
            if (o!=null)
            {
                o.CurrentProgres.Value=100;
                o.Update();
            }
            // Flush and Close commit the text and release the file handle.
            s.Flush();
            s.Close();
        }
    }
}

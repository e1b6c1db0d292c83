/*
 * Holds one parameter's name, type text, description, flags and tree node. It produces no IDL
 * lines, and when shown it clears and disables the main window's text and help boxes and hides
 * both attribute panels.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace TLB2CHM
{
  /// <summary>
  /// Summary description for ParamInfo.
  /// </summary>
  public class ParamInfo:Info
  {
    public string Name; 
    public string Type; 
    public string Desc;
    public ushort Flags; 
    public TreeNode node; 
    public ParamInfo()
    {
      // The strings start empty rather than null.
      Name="";Type="";Desc="";
    }
    public override int gettype()
    {
      return 1;
    }
    public override StringCollection toIDL()
    {
      // The collection is always empty, so a parameter adds no IDL lines of its own.
      return new StringCollection();
    }
    public override int setupdialog(GlavniProzor GP)
    {
      GP.updateTB(0,false,"","");
      GP.updateTB(1,false,"","");
      GP.updateTB(2,false,"","");
      GP.updateTB(3,false,"","");
      GP.updateHB(0,false,"","");
      GP.updateHB(1,false,"","");
      GP.updateHB(2,false,"","");
      GP.updateHB(3,false,"","");
      GP.updateHB(4,false,"","");
      GP.ViewHelpContext.Visible=false;
      // Unlike the interface list, the tabs are left as they are.
      GP.Atributi1.Hide();
      GP.Atributi2.Hide();
      return 0;
    }
  }
}

/*
 * Keeps a growing list of InterfaceInfo entries, and when shown in the main window it clears and
 * disables the text and help boxes, hides both attribute panels and hides the fourth tab.
 * AddInterface is the only method that grows the list.
 */
using System;
using System.Windows.Forms;

namespace TLB2CHM
{
  /// <summary>
  /// Summary description for InterfaceListInfo.
  /// </summary>
  public class InterfaceListInfo:Info
  {
    public InterfaceInfo[] ar_interfaces;
    public int no_interfaces;
    public InterfaceListInfo()
    {
      no_interfaces=0;
      ar_interfaces=new InterfaceInfo[0];
    }
    public void AddInterface(InterfaceInfo mi)
    {
      // The count is incremented before sizing, so the array grows by one on each call: with two
      // interfaces, a three-slot array is made, the new item goes to index 2 and the old items are
      // copied into 0 and 1.
      InterfaceInfo[] ai=new InterfaceInfo[++no_interfaces];
      ai[no_interfaces-1]=mi;
      if (no_interfaces!=0)
      {
        for (int i=0;i<no_interfaces-1;i++)
        {
          ai[i]=ar_interfaces[i];
        }
      }
      ar_interfaces=ai;
    }
    public override int gettype()
    {
      return 44;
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
      GP. Atributi1.Hide();
      GP. Atributi2.Hide();
      // The fourth tab is relabelled before it is hidden.
      GP.TabKontrola.TabPages[3].Text="Type Related Info";
      GP.TabKontrola.TabPages[3].Hide();
      return 0;
    }
  }
}

/*
 * Lists the type libraries registered under HKCR\TypeLib in a sortable, filterable dialog and
 * passes the chosen file path to the main window to load. On Load, initreginfo walks the registry
 * once into rinf and Count, and the list is filled from that array. Each filter box's change
 * handler calls updatelist, which rebuilds the visible rows from rinf without touching the
 * registry again. The Load TLB button and a double-click both read the Path column of the selected
 * row and call GlavniProzor.LoadFromPath. Column headers sort the rows through
 * ListViewSortManager.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TLB2CHM
{
  /// <summary>
  /// One registered type library. GUID and Version are cut from the registry key name, and Name and
  /// Path come from key values.
  /// </summary>
  public class RegistryInfo
  {
    public string Name;
    public string Path;
    public string Version;
    public string GUID;
  }  
  public class RegistryForm : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Button button2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Button button3;
    private System.Windows.Forms.ListView List;
    private GlavniProzor mGP;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label CountFilter;
    private System.Windows.Forms.Label CountTotal;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.TextBox TName;
    private ListViewSortManager m_sortMgr;
    /// <summary>
    /// Number of filled slots in rinf. Every loop over rinf stops here, because the array may have
    /// more slots than entries.
    /// </summary>
    private int Count;
    /// <summary>
    /// Filled once on Load and then reused as the source for every filter pass.
    /// </summary>
    private RegistryInfo[] rinf;
    private System.Windows.Forms.TextBox TGuid;
    private System.Windows.Forms.TextBox TVer;
    private System.Windows.Forms.TextBox TPath;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public RegistryForm()
    {
      InitializeComponent();
    }
    /// <summary>
    /// The constructor used for loading, since it stores the main window that both load handlers
    /// call and sets up the columns and the sort manager.
    /// </summary>
    public RegistryForm(GlavniProzor GP)
    {
      mGP=GP;

      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      // One text comparer per column, four in all, matching the four columns added below in the
      // same order.
      m_sortMgr = new ListViewSortManager(List, typeof(ListViewTextSort),
        typeof(ListViewTextSort),
        typeof(ListViewTextSort),
        typeof(ListViewTextSort));
      Count=0;
      // Replaces the designer's View.List with Details so the column headers and subitems show.
      List.View =View.Details;
      List.Columns.Add("Name",200,HorizontalAlignment.Left);
      List.Columns.Add("Version",50,HorizontalAlignment.Center);
      List.Columns.Add("Path",200,HorizontalAlignment.Left);
      List.Columns.Add("GUID",200,HorizontalAlignment.Left);
      List.AllowColumnReorder=true;
      List.FullRowSelect = true;
      List.HeaderStyle=ColumnHeaderStyle.Clickable;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.button1 = new System.Windows.Forms.Button();
      this.button2 = new System.Windows.Forms.Button();
      this.TName = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.TGuid = new System.Windows.Forms.TextBox();
      this.label6 = new System.Windows.Forms.Label();
      this.button3 = new System.Windows.Forms.Button();
      this.TVer = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.TPath = new System.Windows.Forms.TextBox();
			this.List = new System.Windows.Forms.ListView();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.CountFilter = new System.Windows.Forms.Label();
      this.CountTotal = new System.Windows.Forms.Label();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // button1
      // 
      this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.button1.Location = new System.Drawing.Point(384, 330);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(128, 32);
      this.button1.TabIndex = 1;
      this.button1.Text = "Load TLB";
      this.button1.Click += new System.EventHandler(this.button1_Click);
      // 
      // button2
      // 
      this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.button2.Location = new System.Drawing.Point(248, 330);
      this.button2.Name = "button2";
      this.button2.Size = new System.Drawing.Size(128, 32);
      this.button2.TabIndex = 2;
      this.button2.Text = "Hide dialog";
      this.button2.Click += new System.EventHandler(this.button2_Click);
      // 
      // TName
      // 
      this.TName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.TName.Location = new System.Drawing.Point(72, 24);
      this.TName.Name = "TName";
      this.TName.Size = new System.Drawing.Size(408, 20);
      this.TName.TabIndex = 3;
      this.TName.Text = "";
      this.TName.TextChanged += new System.EventHandler(this.Name_Changed);
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(16, 27);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(48, 16);
      this.label1.TabIndex = 4;
      this.label1.Text = "Name :";
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(16, 56);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(56, 16);
      this.label2.TabIndex = 5;
      this.label2.Text = "Path :";
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                            this.TGuid,
                                                                            this.label6,
                                                                            this.button3,
                                                                            this.TVer,
                                                                            this.label3,
                                                                            this.TPath,
                                                                            this.label1,
                                                                            this.TName,
                                                                            this.label2});
      this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.groupBox1.Location = new System.Drawing.Point(8, 8);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(504, 111);
      this.groupBox1.TabIndex = 6;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Filter by :";
      // 
      // TGuid
      // 
      this.TGuid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.TGuid.Location = new System.Drawing.Point(208, 79);
      this.TGuid.Name = "TGuid";
      this.TGuid.Size = new System.Drawing.Size(272, 20);
      this.TGuid.TabIndex = 11;
      this.TGuid.Text = "";
      this.TGuid.TextChanged += new System.EventHandler(this.GUID_changed);
      // 
      // label6
      // 
      this.label6.Location = new System.Drawing.Point(168, 83);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(40, 13);
      this.label6.TabIndex = 10;
      this.label6.Text = "GUID :";
      // 
      // button3
      // 
      this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.button3.Location = new System.Drawing.Point(454, 51);
      this.button3.Name = "button3";
      this.button3.Size = new System.Drawing.Size(26, 18);
      this.button3.TabIndex = 9;
      this.button3.Text = "...";
      this.button3.Click += new System.EventHandler(this.button3_Click);
      // 
      // TVer
      // 
      this.TVer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.TVer.Location = new System.Drawing.Point(72, 78);
      this.TVer.Name = "TVer";
      this.TVer.Size = new System.Drawing.Size(80, 20);
      this.TVer.TabIndex = 8;
      this.TVer.Text = "";
      this.TVer.TextChanged += new System.EventHandler(this.Version_changed);
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(16, 82);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(56, 15);
      this.label3.TabIndex = 7;
      this.label3.Text = "Version :";
      // 
      // TPath
      // 
      this.TPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.TPath.Location = new System.Drawing.Point(72, 51);
      this.TPath.Name = "TPath";
      this.TPath.Size = new System.Drawing.Size(376, 20);
      this.TPath.TabIndex = 6;
      this.TPath.Text = "";
      this.TPath.TextChanged += new System.EventHandler(this.Path_changed);
      // 
      // List
      // 
      this.List.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.List.Location = new System.Drawing.Point(8, 128);
      this.List.MultiSelect = false;
      this.List.Name = "List";
      this.List.Size = new System.Drawing.Size(504, 192);
      this.List.Sorting = System.Windows.Forms.SortOrder.Ascending;
      this.List.TabIndex = 7;
      this.List.View = System.Windows.Forms.View.List;
      this.List.DoubleClick += new System.EventHandler(this.dbl_clk);
      this.List.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.Col_Clk);
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(16, 331);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(36, 16);
      this.label4.TabIndex = 8;
      this.label4.Text = "Total :";
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(120, 331);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(48, 16);
      this.label5.TabIndex = 9;
      this.label5.Text = "Filtered :";
      this.label5.Click += new System.EventHandler(this.label5_Click);
      // 
      // CountFilter
      // 
      this.CountFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.CountFilter.Location = new System.Drawing.Point(168, 331);
      this.CountFilter.Name = "CountFilter";
      this.CountFilter.Size = new System.Drawing.Size(48, 20);
      this.CountFilter.TabIndex = 10;
      this.CountFilter.Text = "0";
      this.CountFilter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // CountTotal
      // 
      this.CountTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.CountTotal.Location = new System.Drawing.Point(56, 331);
      this.CountTotal.Name = "CountTotal";
      this.CountTotal.Size = new System.Drawing.Size(48, 20);
      this.CountTotal.TabIndex = 11;
      this.CountTotal.Text = "0";
      this.CountTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // RegistryForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(522, 372);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
				                                                          this.List,
                                                                  this.groupBox1,
                                                                  this.button2,
                                                                  this.button1,
                                                                  this.label4,
                                                                  this.CountFilter,
                                                                  this.CountTotal,
                                                                  this.label5});
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MaximumSize = new System.Drawing.Size(528, 397);
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(528, 397);
      this.Name = "RegistryForm";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Load Type Library From Registry";
      this.Load += new System.EventHandler(this.RegistryForm_Load);
      this.groupBox1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    /// <summary>
    /// Fills rinf from HKCR\TypeLib, one slot per GUID subkey that has a win32 entry; Count ends
    /// equal to the number of those.
    /// </summary>
    private void initreginfo()
    {
      RegistryKey rk;
      rk=Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("TypeLib");
      Count=0;
      // Sized by GUID key count, so a GUID with several versions keeps only the last one having a
      // win32 entry.
      rinf=new RegistryInfo[rk.SubKeyCount];
      for (int i=0;i< rk.SubKeyCount;i++)
      {
        string st=rk.GetSubKeyNames()[i];
        RegistryKey srk1=rk.OpenSubKey(st);
        // The walk has three levels under a GUID key. For {guid}\1.0\0\win32, srk1 is {guid}, srk2
        // is 1.0, srk3 is 0 and srk4 is win32.
        for (int j=0;j<srk1.SubKeyCount;j++)
        {
          RegistryKey srk2=srk1.OpenSubKey(srk1.GetSubKeyNames()[j]);
          for (int k=0;k<srk2.SubKeyCount;k++)
          {
            // Opens the same subkey twice; only subkeys that themselves have children are looked
            // into.
            if (srk2.OpenSubKey(srk2.GetSubKeyNames()[k]).SubKeyCount!=0)
            {
              RegistryKey srk3=srk2.OpenSubKey(srk2.GetSubKeyNames()[k]);
              RegistryKey srk4=srk3.OpenSubKey("win32");
              if (srk4!=null)
              {
                // Split of a full key name like HKEY_CLASSES_ROOT\TypeLib\{guid}\1.0\0\win32 gives
                // s[2] as the GUID and s[3] as the version.
                string[] s=srk4.Name.Split('\\');
                rinf[Count]=new RegistryInfo();
                // Takes the first value of the version key as the library name, and the first
                // value of win32 as the file path.
                rinf[Count].Name=srk2.GetValue(srk2.GetValueNames()[0]).ToString();
                rinf[Count].Version=s[3];
                rinf[Count].Path=srk4.GetValue(srk4.GetValueNames()[0]).ToString();
                rinf[Count].GUID=s[2];
              }
            }
          }
        }
        // Counted only when a win32 entry was found, so rinf[0] to rinf[Count-1] are all set.
        if (rinf[Count]!=null)
          Count++;
      }
    }
    /// <summary>
    /// This is the only place the registry is read, so libraries registered while the form is open
    /// do not appear.
    /// </summary>
    private void RegistryForm_Load(object sender, System.EventArgs e)
    {
      initreginfo();
      for (int i=0;i<Count;i++)
      {
        // Column order Name, Version, Path, GUID must match the headers added in the constructor
        // and SubItems[2] used for loading.
        List.Items.Add(new ListViewItem(new ListViewItem.ListViewSubItem[] {
          new ListViewItem.ListViewSubItem(null,rinf[i].Name),
          new ListViewItem.ListViewSubItem(null,rinf[i].Version),
          new ListViewItem.ListViewSubItem(null,rinf[i].Path),
          new ListViewItem.ListViewSubItem(null,rinf[i].GUID)},-1));
      }
      CountTotal.Text=Count.ToString();
      CountFilter.Text=Count.ToString();
    }

    private void button2_Click(object sender, System.EventArgs e)
    {
      // Hides instead of closing, so the form and its loaded list remain available if it is shown
      // again.
      this.Hide();
    }

    /// <summary>
    /// SubItems[2] is the Path column; MultiSelect is off, so at most one item is selected.
    /// </summary>
    private void button1_Click(object sender, System.EventArgs e)
    {
      if (List.SelectedItems.Count==1)
      {
        // SelectedIndices indexes the items currently shown, after filtering and sorting, so the
        // path comes from the row the user picked.
        mGP.LoadFromPath(List.Items[List.SelectedIndices[0]].SubItems[2].Text);
      } 
      else
      {
        MessageBox.Show("You must select a TLB source first !","Note",MessageBoxButtons.OK,MessageBoxIcon.Information);
      }
    }

    private void label5_Click(object sender, System.EventArgs e)
    {
    
    }

    /// <summary>
    /// The "..." button next to the Path box. It fills the Path filter from a chosen folder, so
    /// only libraries under that folder stay listed.
    /// </summary>
    private void button3_Click(object sender, System.EventArgs e)
    {
      Shell32.IShellDispatch s=new Shell32.ShellClass();
      // The flags value is passed to the shell folder dialog unchanged; a cancelled dialog returns
      // null.
      Shell32.Folder f= s.BrowseForFolder(0,"Please select compiled HTML Help destination folder",32889,null);
      if (f!=null)
      {
        // Errors from resolving the folder path are swallowed, which leaves the filter text and
        // the list unchanged.
        try
        {
          // Resolves the full file-system path through the parent folder, since the folder's Title
          // is only a display name.
          Shell32.Folder parent=f.ParentFolder;
          // Setting Text raises Path_changed when the text differs, which also rebuilds the list.
          // The explicit call below also covers a path that is unchanged.
          TPath.Text=parent.ParseName(f.Title).Path;
          updatelist(TName.Text,TPath.Text,TVer.Text,TGuid.Text);
        }
        catch (System.IO.FileNotFoundException)
        {
        } 
        catch (System.NotImplementedException)
        {
        }
      }
    }
    private void Col_Clk(object sender, System.Windows.Forms.ColumnClickEventArgs e)
    {
      // The clicked column index, 0 to 3, selects one of the comparer types given in the
      // constructor.
      m_sortMgr.Sort(e.Column);
    }
    /// <summary>
    /// Behaves the same as the Load TLB button, so double-clicking a row loads that library
    /// directly.
    /// </summary>
    private void dbl_clk(object sender, System.EventArgs e)
    {
      if (List.SelectedItems.Count==1)
      {
        mGP.LoadFromPath(List.Items[List.SelectedIndices[0]].SubItems[2].Text);
      } 
      else
      {
        MessageBox.Show("You must select a TLB source first !","Note",MessageBoxButtons.OK,MessageBoxIcon.Information);
      }
    }
    /// <summary>
    /// Case-insensitive substring test; an empty pattern always matches, and a pattern longer than
    /// s1 never does.
    /// </summary>
    private bool containsnocase(string ps1,string ps2)
    {
      string s1=ps1.ToLower();
      string s2=ps2.ToLower();
      if (s2.Length==0) 
        return true;
      // The last start position is s1.Length-s2.Length. For s1 "abcde" and s2 "cd", i runs 0 to 3,
      // and at i=2 it finds "cd".
      for (int i=0;i<s1.Length-s2.Length+1;i++)
      {
        // First-character check skips the Substring allocation for most positions.
        if (s1[i]==s2[0] && s1.Substring(i,s2.Length)==s2) 
          return true;
      }
      return false;
    }
    /// <summary>
    /// Rebuilds the list with entries matching every non-empty filter, an AND of the four fields.
    /// </summary>
    private void updatelist(string Name,string Path,string version,string guid)
    {
      // The list is emptied and refilled on every keystroke, so the rows always reflect all four
      // boxes at once.
      List.Items.Clear();
      int c=0;
      int f=0;
      for (int i=0;i<Count;i++)
      {
        bool n=false,p=false,v=false,g=false;
        // An empty box means no constraint on that field. For example, Name "excel" with the other
        // boxes empty keeps only entries whose name contains "excel" in any letter case.
        if (Name=="" || containsnocase(rinf[i].Name,Name)) n=true;
        if (Path=="" || containsnocase(rinf[i].Path,Path)) p=true;
        if (version=="" || containsnocase(rinf[i].Version,version)) v=true;
        if (guid=="" || containsnocase(rinf[i].GUID,guid)) g=true;
        // c counts every entry, so Total always equals Count, not the number shown.
        c++;
        if (n && p && v && g)
        {
          f++;
          List.Items.Add(new ListViewItem(new ListViewItem.ListViewSubItem[] {
            new ListViewItem.ListViewSubItem(null,rinf[i].Name),
            new ListViewItem.ListViewSubItem(null,rinf[i].Version),
            new ListViewItem.ListViewSubItem(null,rinf[i].Path),
            new ListViewItem.ListViewSubItem(null,rinf[i].GUID)},-1));          
        }
      }
      CountTotal.Text=c.ToString();
      CountFilter.Text=f.ToString();
    }
    /// <summary>
    /// All four handlers pass all four boxes, so a change in any one of them re-applies the whole
    /// combined filter.
    /// </summary>
    private void Name_Changed(object sender, System.EventArgs e)
    {
      updatelist(TName.Text,TPath.Text,TVer.Text,TGuid.Text);
    }

    private void Path_changed(object sender, System.EventArgs e)
    {
      updatelist(TName.Text,TPath.Text,TVer.Text,TGuid.Text);
    }

    private void Version_changed(object sender, System.EventArgs e)
    {
      updatelist(TName.Text,TPath.Text,TVer.Text,TGuid.Text);
    }

    private void GUID_changed(object sender, System.EventArgs e)
    {
      updatelist(TName.Text,TPath.Text,TVer.Text,TGuid.Text);
    }
  }
}

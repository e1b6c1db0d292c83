/*
 * Implements a find dialog that lists the items of the type library held by the main window and
 * filters them by name as the user types. Updateff walks every array of that library, counts each
 * item it visits and adds each matching one to the list as a row holding its name, type text, an
 * icon index and its tree node in Tag. Typing in the text box rebuilds the list through change,
 * column clicks sort it, and a click on a row hands the row's node back to the main window through
 * FFSel.
 */
namespace TLB2CHM
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for FindForm.
	/// </summary>
	public class FindForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button1;
		public System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView Lista;
		/// <summary>
		/// Main window whose TLB Updateff reads and whose FFSel receives the clicked row's node;
		/// only the constructor taking GlavniProzor sets it.
		/// </summary>
		private GlavniProzor mGP;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Shows how many items matched the last filter; Updateff writes it.
		/// </summary>
		private System.Windows.Forms.Label BrojTipova;
		/// <summary>
		/// Shows how many items Updateff visited, matched or not.
		/// </summary>
		private System.Windows.Forms.Label Total;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Icons for Lista's rows, loaded from the form's resources; Updateff picks them by index.
		/// </summary>
		public System.Windows.Forms.ImageList ImageList;
		/// <summary>
		/// Sorts Lista by the clicked column; built with one sorter type per column.
		/// </summary>
		private ListViewSortManager m_sortMgr;
  
		public FindForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Columns are added here rather than in InitializeComponent, so they come before the
			// sort manager that needs one sorter per column.
			Lista.Columns.Add("Name",270, HorizontalAlignment.Left);
			Lista.Columns.Add("Type",100, HorizontalAlignment.Left);
			Lista.AllowColumnReorder=true;			
			Lista.FullRowSelect=true;
			Lista.HeaderStyle=ColumnHeaderStyle.Clickable;
			// Two text sorters match the two columns, Name and Type.
			m_sortMgr = new ListViewSortManager(Lista, new Type[] { typeof(ListViewTextSort), typeof(ListViewTextSort)});
		}
		
		public FindForm(GlavniProzor GP)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Stored before any search runs, since Updateff and klik both go through it.
			mGP=GP;
			Lista.Columns.Add("Name",270, HorizontalAlignment.Left);
			Lista.Columns.Add("Type",100, HorizontalAlignment.Left);
			Lista.AllowColumnReorder=true;			
			Lista.FullRowSelect=true;
			Lista.HeaderStyle=ColumnHeaderStyle.Clickable;
			m_sortMgr = new ListViewSortManager(Lista, new Type[] { typeof(ListViewTextSort), typeof(ListViewTextSort)}); 
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components!=null)
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FindForm));
			this.button1 = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.Lista = new System.Windows.Forms.ListView();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.label2 = new System.Windows.Forms.Label();
			this.BrojTipova = new System.Windows.Forms.Label();
			this.Total = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.ImageList = new System.Windows.Forms.ImageList(this.components);
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.Location = new System.Drawing.Point(248, 464);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(152, 32);
			this.button1.TabIndex = 1;
			this.button1.Text = "OK";
			this.toolTip1.SetToolTip(this.button1, "Hide the find dialog box");
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox1.Location = new System.Drawing.Point(64, 24);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(304, 20);
			this.textBox1.TabIndex = 2;
			this.textBox1.Text = "";
			this.toolTip1.SetToolTip(this.textBox1, "Enter string for name filtering ");
			this.textBox1.TextChanged += new System.EventHandler(this.change);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.label1,
			this.textBox1});
			this.groupBox1.Location = new System.Drawing.Point(8, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(392, 64);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Filter";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 27);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(43, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "Name :";
			// 
			// Lista
			// 
			this.Lista.FullRowSelect = true;
			this.Lista.Location = new System.Drawing.Point(8, 88);
			this.Lista.MultiSelect = false;
			this.Lista.Name = "Lista";
			this.Lista.Size = new System.Drawing.Size(392, 368);
			this.Lista.TabIndex = 5;
			this.toolTip1.SetToolTip(this.Lista, "The list of the Type Library items");
			this.Lista.SmallImageList = this.ImageList;
			this.Lista.View = System.Windows.Forms.View.Details;
			this.Lista.Click += new System.EventHandler(this.klik);
			this.Lista.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.Lista_ColumnClick);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(104, 468);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 14);
			this.label2.TabIndex = 6;
			this.label2.Text = "Filtered :";
			// 
			// BrojTipova
			// 
			this.BrojTipova.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.BrojTipova.Location = new System.Drawing.Point(152, 464);
			this.BrojTipova.Name = "BrojTipova";
			this.BrojTipova.Size = new System.Drawing.Size(48, 23);
			this.BrojTipova.TabIndex = 7;
			this.BrojTipova.Text = "0";
			this.BrojTipova.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Total
			// 
			this.Total.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Total.Location = new System.Drawing.Point(48, 464);
			this.Total.Name = "Total";
			this.Total.Size = new System.Drawing.Size(48, 23);
			this.Total.TabIndex = 9;
			this.Total.Text = "0";
			this.Total.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 468);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 14);
			this.label4.TabIndex = 8;
			this.label4.Text = "Total :";
			// 
			// ImageList
			// 
			this.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.ImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList.ImageStream")));
			this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// FindForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(410, 503);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.Total,
			this.label4,
			this.BrojTipova,
			this.label2,
			this.Lista,
			this.groupBox1,
			this.button1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FindForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Search the Type Library";
			this.Load += new System.EventHandler(this.FindForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		private void button1_Click(object sender, System.EventArgs e)
		{
			// Hides instead of closing, so the same form and its current list can be shown again.
			this.Hide();
		}

		private void FindForm_Load(object sender, System.EventArgs e)
		{
		
		}
		#region Metode za pretragu
		public void Updateff()
		{
			// An empty filter matches every name, both in containsnocase and in StartsWith, so
			// this lists the whole library.
			Updateff("");
		}
		private bool containsnocase(string ps1,string ps2)
		{
			// Both strings are lowercased, so the match ignores case.
			string s1=ps1.ToLower();
			string s2=ps2.ToLower();
			// An empty pattern matches any name, even an empty one.
			if (s2.Length==0)
				return true;
			// Tries each start where the pattern still fits; for "getname" and "name" that is 0 to
			// 3, matching at 3. A pattern longer than the name skips the loop and returns false.
			for (int i=0;i<s1.Length-s2.Length+1;i++)
			{
				// The cheap first-character test comes before the Substring compare.
				if ( s1[i]==s2[0] && s1.Substring(i,s2.Length)==s2 ) return true;
			}
			return false;
		}

		public void Updateff(string ctn)
		{
			// Each call rebuilds the list from scratch.
			Lista.Items.Clear();
			// Lowercased once here; classes and enumerations compare against it directly with
			// StartsWith.
			ctn=ctn.ToLower();
			int i;
			int j;
			int iBrojElemenataTLB=0;//brojac svih elemenata u ccTypeLib
			TLB2CHM.TLBInfo tlb_info=mGP.TLB;
			
			int BrojPronadjenih=0;//Broj pronadjenih
			
			//interface
			for (i=0;i<tlb_info.no_interfaces;i++)
			{
				InterfaceInfo iinfo=tlb_info.ar_interfaces[i];
				// These two base interfaces and all their methods are left out of both the list
				// and the total.
				if (iinfo.Name=="IUnknown" || iinfo.Name=="IDispatch")
					continue;
				//Brojac svih tipova
				iBrojElemenataTLB++;
				//na interface
				if (containsnocase(iinfo.Name.ToLower(),ctn))
				{
					BrojPronadjenih++;
					ListViewItem LVI=Lista.Items.Add(iinfo.Name,1);
					LVI.SubItems.Add("Interface");
					// Every row's Tag holds the item's tree node, which klik casts back to
					// TreeNode.
					LVI.Tag=iinfo.node;
				}
				//member funkcije
				for (j=0;j<iinfo.no_methods;j++)
				{
					MethodInfo minfo=iinfo.ar_methods[j];
					//Brojac svih tipova
					iBrojElemenataTLB++;
					if (containsnocase(minfo.Name.ToLower(),ctn))
					{
						BrojPronadjenih++;
						// Invoke kinds the switch does not name keep icon 0 and an empty type
						// text.
						int ImgIndex=0;
						string strType="";
						switch (minfo.Invoke)
						{
							case ATLCHM_FUNCDESCNTRL.INVOKE_FUNC   :
								ImgIndex=3;
								strType="Property";
								break;
							case ATLCHM_FUNCDESCNTRL.INVOKE_EVENTFUNC  :
								ImgIndex=2;
								strType="Method";
								break;
							case ATLCHM_FUNCDESCNTRL.INVOKE_PROPERTYGET  :
								ImgIndex=5;
								strType="Read-only property";
								break;
							case ATLCHM_FUNCDESCNTRL.INVOKE_PROPERTYPUT  :
								ImgIndex=4;
								strType="Write-only property";
								break;
							case ATLCHM_FUNCDESCNTRL.INVOKE_PROPERTYPUTREF    :
								ImgIndex=6;
								strType="Property put by reference";
								break;
						}	
						ListViewItem LVI=Lista.Items.Add(minfo.Name,ImgIndex);
						LVI.SubItems.Add(strType);
						LVI.Tag=minfo.node;
					}
				}
			}
			//alias
			for (i=0;i<tlb_info.no_aliases;i++)
			{
				//brojac svih tipova
				iBrojElemenataTLB++;
				// Aliases are counted and listed, but they have no members to search.
				if (containsnocase(tlb_info.ar_aliases[i].Name.ToLower(),ctn))
				{
					BrojPronadjenih++;
					ListViewItem LVI=Lista.Items.Add(tlb_info.ar_aliases[i].Name,11);
					LVI.SubItems.Add("Alias");
					LVI.Tag=tlb_info.ar_aliases[i].node;
				}
			}
			//klase
			for (i=0;i<tlb_info.no_classes;i++)
			{
				//brojac svih tipova
				iBrojElemenataTLB++;
				// Classes use a prefix match, not containsnocase, so "ap" finds "AppObj" but "obj" does not.
				// Enumerations below do the same, while every other kind matches anywhere in the
				// name.
				if (tlb_info.ar_classes[i].Name.ToLower().StartsWith(ctn))
				{
					BrojPronadjenih++;
					ListViewItem LVI=Lista.Items.Add(tlb_info.ar_classes[i].Name,13);
					LVI.SubItems.Add("CoClass");
					LVI.Tag=tlb_info.ar_classes[i].node;
				}
			}
			// Enumerations are matched by prefix, but their constants are matched anywhere in the
			// name.
			for (i=0;i<tlb_info.no_enums;i++)
			{
				//brojac svih tipova
				iBrojElemenataTLB++;
				EnumInfo einfo=tlb_info.ar_enums[i];
				if (einfo.Name.ToLower().StartsWith(ctn))
				{
					BrojPronadjenih++;
					ListViewItem LVI=Lista.Items.Add(einfo.Name,7);	
					LVI.SubItems.Add("Enumeration");
					LVI.Tag=einfo.node;
				}
				//enum konstante
				for(j=0;j<einfo.no_constants;j++)
				{
					//brojac svih tipova
					iBrojElemenataTLB++;
					ConstantInfo cinfo=einfo.ar_constants[j];					
					if (containsnocase(cinfo.Name.ToLower(),ctn))
					{
						BrojPronadjenih++;
						ListViewItem LVI=Lista.Items.Add(cinfo.Name,8);	
						LVI.SubItems.Add("Enum Constant");
						LVI.Tag=cinfo.node;
					}
				}
			}
			for (i=0;i<tlb_info.no_modules;i++)
			{
				//Brojac svih elemenata u tlb
				iBrojElemenataTLB++;
				if (containsnocase(tlb_info.ar_modules[i].Name.ToLower(),ctn))
				{
					BrojPronadjenih++;
					ListViewItem LVI=Lista.Items.Add(tlb_info.ar_modules[i].Name,15);	
					LVI.SubItems.Add("Module");
					LVI.Tag=tlb_info.ar_modules[i].node;
				}					
			}
			// Structures and their members are each counted, so a structure with 3 members adds 4
			// to the total.
			for (i=0;i<tlb_info.no_structures;i++)
			{
				StructureInfo sinfo=tlb_info.ar_structures[i];
				//brojac
				iBrojElemenataTLB++;
				if (containsnocase(sinfo.Name.ToLower(),ctn))
				{
					BrojPronadjenih++;
					ListViewItem LVI=Lista.Items.Add(sinfo.Name,9);	
					LVI.SubItems.Add("Structure");
					LVI.Tag=sinfo.node;
				}
				for (j=0;j<sinfo.no_members;j++)
				{
					//brojac svih elemenata u TLB
					iBrojElemenataTLB++;
					MemberInfo minfo=sinfo.ar_members[j];
					if (containsnocase(minfo.Name.ToLower(),ctn))
					{
						BrojPronadjenih++;
						ListViewItem LVI=Lista.Items.Add(minfo.Name,10);	
						LVI.SubItems.Add("Structure Member");
						LVI.Tag=minfo.node;
					}
				}
			}
			for (i=0;i<tlb_info.no_unions;i++)
			{
				UnionInfo uinfo=tlb_info.ar_unions[i];
				//brojac po tipovima
				iBrojElemenataTLB++;
				if (containsnocase(uinfo.Name.ToLower(),ctn))
				{
					BrojPronadjenih++;
					ListViewItem LVI=Lista.Items.Add(uinfo.Name,12);	
					LVI.SubItems.Add("Union");
					LVI.Tag=uinfo.node;
				}
				for (j=0;j<uinfo.no_members;j++)
				{
					MemberInfo minfo=uinfo.ar_members[j];
					//brojac svih tipova
					iBrojElemenataTLB++;
					if (containsnocase(minfo.Name.ToLower(),ctn))
					{
						BrojPronadjenih++;
						// Union members use the same icon and type text as structure members.
						ListViewItem LVI=Lista.Items.Add(minfo.Name,10);	
						LVI.SubItems.Add("Structure Member");
						LVI.Tag=minfo.node;
					}
				}
			}
			// Written after all loops, so the labels show the totals of the finished pass.
			Total.Text=iBrojElemenataTLB.ToString();		
			BrojTipova.Text=BrojPronadjenih.ToString();		
		}
		#endregion

		private void Lista_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Sorts by the clicked column's index, using that column's sorter.
			m_sortMgr.Sort(e.Column);
		}

		private void change(object sender, System.EventArgs e)
		{
			// Updateff lowercases this again, so the upper-casing has no effect on which names
			// match.
			string recst=textBox1.Text.ToUpper();
			Updateff(recst);
		}

		private void klik(object sender, System.EventArgs e)
		{
			// The list allows only one selection. A click that leaves nothing selected, such as
			// a Ctrl+click on the selected row, selects nothing in the tree.
			if (Lista.SelectedIndices.Count>0)
				mGP.FFSel((TreeNode)Lista.Items[Lista.SelectedIndices[0]].Tag);
		}
	}
}

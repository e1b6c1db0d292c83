/*
 * Main window of the tool: it loads a type library with TypeLibrary, copies it into the TLBInfo
 * model held in TLB, and builds the tree from that model. Each tree node's Tag is an Info whose
 * setupdialog fills the General, Help, Attributes and parameter pages through updateTB, updateHB
 * and the updateTLB_CB methods. The Description page writes edits back into the selected Info. The
 * HTML Help page and the Style preview hold output settings; menuConvert_Click copies some of them
 * into TLB and hands the form to Output, while IDL export first passes the FileFilter check.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using LIB2USRLib;

namespace TLB2CHM
{
	/// <summary>
	/// The main window: the type tree, the property tabs, the HTML Help settings and the page-colour
	/// preview.
	/// </summary>
	public class GlavniProzor : System.Windows.Forms.Form
	{
		/// <summary>
		/// The folder holding TLB2CHM.exe; Scripts\, Images\ and hhwpath.dat are read there.
		/// </summary>
		public static string WorkingDirectory = Path.GetDirectoryName(typeof(GlavniProzor).Assembly.Location);

		/// <summary>
		/// Created once in the constructor; LoadFromPath clears and refills this object rather than
		/// replacing it.
		/// </summary>
		public TLBInfo TLB;
		public ListViewSortManager m_sortMgr;
		/// <summary>
		/// Kept so the menu reuses one open window and only makes a new one after the old one is
		/// disposed; the same holds for rf.
		/// </summary>
		private FindForm ff;
		private RegistryForm rf;

		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuOpen;
		private System.Windows.Forms.MenuItem menuRegistry;
		private System.Windows.Forms.MenuItem menuExportIDL;
		private System.Windows.Forms.MenuItem menuExit;
		private System.Windows.Forms.MenuItem menuTools;
		private System.Windows.Forms.MenuItem menuFind;
		private System.Windows.Forms.MenuItem menuConvert;
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuRegister;
		private System.Windows.Forms.MenuItem menuAbout;
		private System.Windows.Forms.TreeView Stablo;
		public System.Windows.Forms.TabControl TabKontrola;
		private System.Windows.Forms.TabPage tabGeneral;
		private System.Windows.Forms.TabPage tabHelp;
		private System.Windows.Forms.TabPage tabAttributes;
		private System.Windows.Forms.TabPage tabParams;
		private System.Windows.Forms.TabPage tabDescription;
		private System.Windows.Forms.TabPage tabHtmlHelp;
		private System.Windows.Forms.TabPage tabStyle;
		/// <summary>
		/// Four rows on the General page and five on the Help page; updateTB and updateHB index
		/// these arrays, so callers must stay below these sizes.
		/// </summary>
		private System.Windows.Forms.Label[] TBCaption = new System.Windows.Forms.Label[4];
		private System.Windows.Forms.TextBox[] TBText = new System.Windows.Forms.TextBox[4];
		private System.Windows.Forms.Label[] HBCaption = new System.Windows.Forms.Label[5];
		private System.Windows.Forms.TextBox[] HBText = new System.Windows.Forms.TextBox[5];
		public System.Windows.Forms.Button ViewHelpContext;
		public System.Windows.Forms.Panel Atributi1;
		public System.Windows.Forms.Panel Atributi2;
		/// <summary>
		/// Box order follows the caption arrays given to AddFlags, and updateTLB_CB and
		/// updateTLB_CB2 fill them in that same order.
		/// </summary>
		private System.Windows.Forms.CheckBox[] TypeFlags;
		private System.Windows.Forms.CheckBox[] MemberFlags;
		public System.Windows.Forms.ListView ParamLista;
		private System.Windows.Forms.TextBox ShortDesc;
		private System.Windows.Forms.TextBox Remarks;
		private System.Windows.Forms.TextBox componentName;
		private System.Windows.Forms.TextBox customText;
		private System.Windows.Forms.TextBox declaredIn;
		private System.Windows.Forms.TextBox useLib;
		public System.Windows.Forms.TextBox ComponentVersion;
		public System.Windows.Forms.TextBox ReleaseDate;
		private System.Windows.Forms.TextBox authorName;
		private System.Windows.Forms.TextBox contactAuthor;
		private System.Windows.Forms.TextBox eMail;
		private System.Windows.Forms.TextBox webURL;
		public System.Windows.Forms.TextBox dsttext;
		private System.Windows.Forms.Button dstbutton;
		public System.Windows.Forms.CheckBox VisualBasic;
		public System.Windows.Forms.CheckBox SeeAlsoCheck;
		public System.Windows.Forms.CheckBox ExportFooterCheck;
		public System.Windows.Forms.CheckBox SCROLLBARCOLORING;
		public System.Windows.Forms.Panel pozadina;
		public System.Windows.Forms.Panel farba_title;
		public System.Windows.Forms.Label theTopic;
		public System.Windows.Forms.Label label_0;
		public System.Windows.Forms.Panel panel_syntax;
		public System.Windows.Forms.Label syntax;
		public System.Windows.Forms.Label example_source;
		public System.Windows.Forms.Label BODYLINK;
		public System.Windows.Forms.Label memberlink;
		public System.Windows.Forms.Panel POPUP;
		public System.Windows.Forms.Label POPUPTEXT;
		public System.Windows.Forms.Panel linija;
		public System.Windows.Forms.Panel scroll_panel;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.SaveFileDialog saveIDLDialog;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Windows Forms and the Shell32 folder dialog used by dstbutton_Click need a
		/// single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new GlavniProzor());
		}

		public GlavniProzor()
		{
			InitializeComponent();
			// TLB is made after InitializeComponent, so every control already exists when TLBInfo
			// receives the form.
			TLB = new TLBInfo(this);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private System.Windows.Forms.Label AddLabel(Control parent, string text, int x, int y, int width)
		{
			System.Windows.Forms.Label l = new System.Windows.Forms.Label();
			l.Location = new System.Drawing.Point(x, y);
			l.Size = new System.Drawing.Size(width, 20);
			l.Text = text;
			l.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			parent.Controls.Add(l);
			return l;
		}

		private System.Windows.Forms.TextBox AddBox(Control parent, int x, int y, int width, bool readOnly)
		{
			System.Windows.Forms.TextBox t = new System.Windows.Forms.TextBox();
			t.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			t.Location = new System.Drawing.Point(x, y);
			t.Size = new System.Drawing.Size(width, 20);
			t.ReadOnly = readOnly;
			parent.Controls.Add(t);
			return t;
		}

		/// <summary> A caption and a box on the HTML Help page, row by row. </summary>
		private System.Windows.Forms.TextBox AddSetting(string caption, int row)
		{
			// Rows are 26 pixels apart, so row 10 sits at y 270, next to the destination button
			// placed at 269.
			AddLabel(tabHtmlHelp, caption, 8, 10 + 26 * row, 120);
			return AddBox(tabHtmlHelp, 130, 10 + 26 * row, 330, false);
		}

		private System.Windows.Forms.CheckBox[] AddFlags(Control parent, string[] captions)
		{
			System.Windows.Forms.CheckBox[] boxes = new System.Windows.Forms.CheckBox[captions.Length];
			for (int i=0; i<captions.Length; i++)
			{
				boxes[i] = new System.Windows.Forms.CheckBox();
				// With AutoCheck off a click does not change a box, so the boxes only show flags
				// set in code.
				boxes[i].AutoCheck = false;
				// Two boxes per row, the columns 230 pixels apart and rows 24 apart: index 5 lands
				// at (238, 56).
				boxes[i].Location = new System.Drawing.Point(8 + 230 * (i % 2), 8 + 24 * (i / 2));
				boxes[i].Size = new System.Drawing.Size(220, 20);
				boxes[i].Text = captions[i];
				parent.Controls.Add(boxes[i]);
			}
			return boxes;
		}

		private System.Windows.Forms.CheckBox AddOption(string caption, int x, int y)
		{
			System.Windows.Forms.CheckBox c = new System.Windows.Forms.CheckBox();
			// All four options start checked.
			c.Checked = true;
			c.Location = new System.Drawing.Point(x, y);
			c.Size = new System.Drawing.Size(200, 20);
			c.Text = caption;
			tabHtmlHelp.Controls.Add(c);
			return c;
		}

		/// <summary> A part of the colour preview; a click on it picks its colour. </summary>
		private T AddPreview<T>(Control parent, T c, string text, int x, int y, int width, int height, Color back, Color fore) where T : Control
		{
			c.Location = new System.Drawing.Point(x, y);
			c.Size = new System.Drawing.Size(width, height);
			c.Text = text;
			c.BackColor = back;
			c.ForeColor = fore;
			c.Cursor = System.Windows.Forms.Cursors.Hand;
			// Every preview part shares Boja_Click, which picks the background for panels and the
			// text colour for other controls.
			c.Click += new System.EventHandler(this.Boja_Click);
			parent.Controls.Add(c);
			return c;
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.menuFile = new System.Windows.Forms.MenuItem("&File");
			this.menuOpen = new System.Windows.Forms.MenuItem("&Open Type Library...", new System.EventHandler(this.menuOpen_Click));
			this.menuRegistry = new System.Windows.Forms.MenuItem("Load From &Registry...", new System.EventHandler(this.menuRegistry_Click));
			this.menuExportIDL = new System.Windows.Forms.MenuItem("&Export IDL...", new System.EventHandler(this.menuExportIDL_Click));
			this.menuExit = new System.Windows.Forms.MenuItem("E&xit", new System.EventHandler(this.menuExit_Click));
			this.menuTools = new System.Windows.Forms.MenuItem("&Tools");
			this.menuFind = new System.Windows.Forms.MenuItem("&Find...", new System.EventHandler(this.menuFind_Click));
			this.menuConvert = new System.Windows.Forms.MenuItem("&Convert...", new System.EventHandler(this.menuConvert_Click));
			this.menuHelp = new System.Windows.Forms.MenuItem("&Help");
			this.menuRegister = new System.Windows.Forms.MenuItem("&Register...", new System.EventHandler(this.menuRegister_Click));
			this.menuAbout = new System.Windows.Forms.MenuItem("&About...", new System.EventHandler(this.menuAbout_Click));
			this.Stablo = new System.Windows.Forms.TreeView();
			this.TabKontrola = new System.Windows.Forms.TabControl();
			this.tabGeneral = new System.Windows.Forms.TabPage("General");
			this.tabHelp = new System.Windows.Forms.TabPage("Help");
			this.tabAttributes = new System.Windows.Forms.TabPage("Attributes");
			this.tabParams = new System.Windows.Forms.TabPage("Type Related Info");
			this.tabDescription = new System.Windows.Forms.TabPage("Description");
			this.tabHtmlHelp = new System.Windows.Forms.TabPage("HTML Help");
			this.tabStyle = new System.Windows.Forms.TabPage("Style");
			this.ViewHelpContext = new System.Windows.Forms.Button();
			this.Atributi1 = new System.Windows.Forms.Panel();
			this.Atributi2 = new System.Windows.Forms.Panel();
			this.ParamLista = new System.Windows.Forms.ListView();
			this.dstbutton = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveIDLDialog = new System.Windows.Forms.SaveFileDialog();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.TabKontrola.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuFile,
																					 this.menuTools,
																					 this.menuHelp});
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuOpen,
																					 this.menuRegistry,
																					 this.menuExportIDL,
																					 new System.Windows.Forms.MenuItem("-"),
																					 this.menuExit});
			this.menuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuFind,
																					  this.menuConvert});
			this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuRegister,
																					 this.menuAbout});
			// 
			// Stablo
			// 
			this.Stablo.Dock = System.Windows.Forms.DockStyle.Left;
			this.Stablo.HideSelection = false;
			this.Stablo.Name = "Stablo";
			this.Stablo.Size = new System.Drawing.Size(260, 480);
			this.Stablo.TabIndex = 0;
			this.Stablo.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Stablo_AfterSelect);
			// 
			// TabKontrola
			// 
			this.TabKontrola.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.tabGeneral,
																					  this.tabHelp,
																					  this.tabAttributes,
																					  this.tabParams,
																					  this.tabDescription,
																					  this.tabHtmlHelp,
																					  this.tabStyle});
			this.TabKontrola.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TabKontrola.Name = "TabKontrola";
			this.TabKontrola.TabIndex = 1;
			// 
			// tabGeneral, tabHelp
			// 
			for (int i=0; i<4; i++)
			{
				TBCaption[i] = AddLabel(tabGeneral, "", 8, 12 + 28 * i, 120);
				TBText[i] = AddBox(tabGeneral, 130, 12 + 28 * i, 330, true);
			}
			for (int i=0; i<5; i++)
			{
				HBCaption[i] = AddLabel(tabHelp, "", 8, 12 + 28 * i, 120);
				HBText[i] = AddBox(tabHelp, 130, 12 + 28 * i, 330, true);
			}
			// 
			// ViewHelpContext
			// 
			this.ViewHelpContext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ViewHelpContext.Location = new System.Drawing.Point(330, 156);
			this.ViewHelpContext.Name = "ViewHelpContext";
			this.ViewHelpContext.Size = new System.Drawing.Size(130, 24);
			this.ViewHelpContext.Text = "View Help Context";
			this.ViewHelpContext.Visible = false;
			this.ViewHelpContext.Click += new System.EventHandler(this.ViewHelpContext_Click);
			this.tabHelp.Controls.Add(this.ViewHelpContext);
			// 
			// Atributi1, Atributi2
			// 
			this.Atributi1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Atributi1.Name = "Atributi1";
			this.Atributi1.Visible = false;
			this.TypeFlags = AddFlags(this.Atributi1, new string[] { "Application object", "Can create", "Licensed",
				"Predefined", "Hidden", "Control", "Dual", "Non extensible", "OLE automation", "Restricted",
				"Aggregatable", "Replaceable", "Dispatchable", "Reverse bind", "Proxy" });
			this.Atributi2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Atributi2.Name = "Atributi2";
			this.Atributi2.Visible = false;
			this.MemberFlags = AddFlags(this.Atributi2, new string[] { "Read only", "Source", "Bindable",
				"Request edit", "Display bind", "Default bind", "Hidden", "Restricted", "Default collection element",
				"UI default", "Non browsable", "Replaceable", "Immediate bind" });
			this.tabAttributes.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.Atributi1,
																						this.Atributi2});
			// 
			// ParamLista
			// 
			this.ParamLista.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ParamLista.Name = "ParamLista";
			this.ParamLista.View = System.Windows.Forms.View.Details;
			this.tabParams.Controls.Add(this.ParamLista);
			// 
			// tabDescription
			// 
			AddLabel(tabDescription, "Short description :", 8, 8, 200);
			this.ShortDesc = AddBox(tabDescription, 8, 30, 452, false);
			this.ShortDesc.Multiline = true;
			this.ShortDesc.Size = new System.Drawing.Size(452, 100);
			this.ShortDesc.TextChanged += new System.EventHandler(this.ShortDesc_TextChanged);
			AddLabel(tabDescription, "Remarks :", 8, 140, 200);
			this.Remarks = AddBox(tabDescription, 8, 162, 452, false);
			this.Remarks.Multiline = true;
			this.Remarks.Size = new System.Drawing.Size(452, 200);
			this.Remarks.TextChanged += new System.EventHandler(this.Remarks_TextChanged);
			// 
			// tabHtmlHelp
			// 
			this.componentName = AddSetting("Component name :", 0);
			this.customText = AddSetting("Custom text :", 1);
			this.declaredIn = AddSetting("Header :", 2);
			this.useLib = AddSetting("Import library :", 3);
			this.ComponentVersion = AddSetting("Version :", 4);
			this.ComponentVersion.DoubleClick += new System.EventHandler(this.Boja_Click);
			this.ReleaseDate = AddSetting("Release date :", 5);
			this.ReleaseDate.DoubleClick += new System.EventHandler(this.Boja_Click);
			this.authorName = AddSetting("Author :", 6);
			this.contactAuthor = AddSetting("Contact :", 7);
			this.eMail = AddSetting("E-mail :", 8);
			this.webURL = AddSetting("Web site :", 9);
			this.dsttext = AddSetting("Destination :", 10);
			this.dsttext.Size = new System.Drawing.Size(296, 20);
			this.dstbutton.Location = new System.Drawing.Point(428, 269);
			this.dstbutton.Name = "dstbutton";
			this.dstbutton.Size = new System.Drawing.Size(32, 22);
			this.dstbutton.Text = "...";
			this.dstbutton.Click += new System.EventHandler(this.dstbutton_Click);
			this.tabHtmlHelp.Controls.Add(this.dstbutton);
			this.VisualBasic = AddOption("Visual Basic syntax", 8, 300);
			this.SeeAlsoCheck = AddOption("See Also", 230, 300);
			this.ExportFooterCheck = AddOption("Footer", 8, 324);
			this.SCROLLBARCOLORING = AddOption("Scroll bar colouring", 230, 324);
			AddLabel(tabHtmlHelp, "Double click Version or Release date to pick its colour in the footer.", 8, 352, 452);
			// 
			// tabStyle: the colour preview of a page
			// 
			this.pozadina = AddPreview(tabStyle, new System.Windows.Forms.Panel(), "", 8, 8, 430, 360, Color.White, Color.Black);
			this.scroll_panel = AddPreview(tabStyle, new System.Windows.Forms.Panel(), "", 438, 8, 20, 360, Color.FromArgb(0x99, 0xCC, 0xFF), Color.Black);
			this.farba_title = AddPreview(pozadina, new System.Windows.Forms.Panel(), "", 0, 0, 430, 48, Color.FromArgb(0x99, 0xCC, 0xFF), Color.Black);
			this.theTopic = AddPreview(farba_title, new System.Windows.Forms.Label(), "Topic title", 12, 12, 200, 24, Color.Transparent, Color.Black);
			this.label_0 = AddPreview(pozadina, new System.Windows.Forms.Label(), "Page text", 12, 60, 200, 20, Color.Transparent, Color.Black);
			this.panel_syntax = AddPreview(pozadina, new System.Windows.Forms.Panel(), "", 12, 88, 400, 48, Color.FromArgb(0xDD, 0xDD, 0xDD), Color.Black);
			this.syntax = AddPreview(panel_syntax, new System.Windows.Forms.Label(), "Syntax", 8, 14, 200, 20, Color.Transparent, Color.FromArgb(0, 0, 0x66));
			this.example_source = AddPreview(pozadina, new System.Windows.Forms.Label(), "Example source", 12, 148, 200, 20, Color.Transparent, Color.FromArgb(0, 0, 0x66));
			this.BODYLINK = AddPreview(pozadina, new System.Windows.Forms.Label(), "Link", 12, 176, 200, 20, Color.Transparent, Color.Blue);
			this.memberlink = AddPreview(pozadina, new System.Windows.Forms.Label(), "Member link", 12, 204, 200, 20, Color.FromArgb(0xCC, 0xCC, 0xFF), Color.Blue);
			this.POPUP = AddPreview(pozadina, new System.Windows.Forms.Panel(), "", 12, 236, 200, 48, Color.FromArgb(0xFF, 0xFF, 0xCC), Color.Black);
			this.POPUPTEXT = AddPreview(POPUP, new System.Windows.Forms.Label(), "Popup text", 8, 14, 180, 20, Color.Transparent, Color.Black);
			this.linija = AddPreview(pozadina, new System.Windows.Forms.Panel(), "", 12, 300, 400, 8, Color.FromArgb(0x99, 0xCC, 0xFF), Color.Black);
			// 
			// dialogs
			// 
			this.openFileDialog.Filter = "Type Libraries (*.tlb;*.olb;*.dll;*.ocx;*.exe)|*.tlb;*.olb;*.dll;*.ocx;*.exe|All Files (*.*)|*.*";
			this.openFileDialog.Title = "Open Type Library";
			this.saveIDLDialog.Filter = "IDL Files (*.idl)|*.idl";
			this.saveIDLDialog.Title = "Export IDL";
			// 
			// GlavniProzor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(740, 420);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.TabKontrola,
																		  this.Stablo});
			this.Menu = this.mainMenu;
			this.Name = "GlavniProzor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TLB2CHM - Type Library to HTML Help";
			this.TabKontrola.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Sets caption and text of row i of the General page; a row passed false is hidden.
		/// </summary>
		public void updateTB(int i, bool enabled, string caption, string text)
		{
			TBCaption[i].Text = caption;
			TBText[i].Text = text;
			// Caption and box are hidden together, but both texts are set even for a hidden row.
			TBCaption[i].Visible = TBText[i].Visible = enabled;
		}

		/// <summary>
		/// Sets caption and text of row i of the Help page; a row passed false is hidden.
		/// </summary>
		public void updateHB(int i, bool enabled, string caption, string text)
		{
			HBCaption[i].Text = caption;
			HBText[i].Text = text;
			// Same rule as updateTB, for the five Help rows.
			HBCaption[i].Visible = HBText[i].Visible = enabled;
		}

		/// <summary> Shows the type flags that setflags decoded. </summary>
		public void updateTLB_CB(Info i)
		{
			// Order and count (15) must match the Atributi1 captions given to AddFlags.
			bool[] f = { i.appobject, i.cancreate, i.licensed, i.predefined, i.hidden, i.control, i.dual, i.nonext,
						   i.olea, i.restricted, i.aggreg, i.replace, i.dispatch, i.reverse, i.proxy };
			for (int k=0; k<f.Length; k++)
				TypeFlags[k].Checked = f[k];
		}

		/// <summary> Shows the member flags that setflags2 decoded. </summary>
		public void updateTLB_CB2(Info i)
		{
			// Order and count (13) must match the Atributi2 captions given to AddFlags.
			bool[] f = { i.read_only, i.source, i.bindable, i.requestedit, i.displaybindable, i.defaultbindable,
						   i.hidden, i.restricted, i.defaultcollectionelem, i.uidefault, i.nonbrowsable, i.replace,
						   i.immediatebindable };
			for (int k=0; k<f.Length; k++)
				MemberFlags[k].Checked = f[k];
		}

		public void ParamLista_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// m_sortMgr must already be set for this list by the time a column is clicked.
			m_sortMgr.Sort(e.Column);
		}

		/// <summary>
		/// The registration check: true only when the code that EnterFileFilter stored fits the
		/// names stored beside it; a missing key or value answers false.
		/// </summary>
		public static bool FileFilter()
		{
			RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Drareto Graphics Group");
			if (key == null)
				return false;
			object first = key.GetValue("First name"), last = key.GetValue("Last name");
			object mail = key.GetValue("e-mail"), code = key.GetValue("code");
			if (first == null || last == null || mail == null || code == null)
				return false;
			string code1S, code2S;
			EnterFileFilter.Rule(first.ToString(), last.ToString(), mail.ToString(), out code1S, out code2S);
			// The stored code is compared as text with the two parts EnterFileFilter.Rule gives,
			// joined in order.
			return code.ToString() == code1S + code2S;
		}

		/// <summary>
		/// Reads the type library at path into TLB and the tree, showing each type in the Loader
		/// window. A file that is no type library gets a message and leaves the window as it was.
		/// </summary>
		public void LoadFromPath(string path)
		{
			TypeLibrary lib;
			try
			{
				// Only a missing header and I/O errors turn into a message box; any other
				// exception, such as one from reading past the end of a damaged file, leaves this
				// method.
				lib = TypeLibrary.Load(path);
			}
			catch (Exception e) when (e is NotATypeLibraryException || e is IOException)
			{
				MessageBox.Show(e.Message, "Load Type Library", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Indexed by TypeKind, so its order must match the enum values 0 to 7.
			string[] kinds = { "Enumeration", "Structure", "Module", "Interface", "Dispatch Interface", "CoClass", "Alias", "Union" };
			Loader ld = new Loader();
			ld.Show();
			// TLB is cleared only after a successful parse, so a failed load keeps the library
			// already shown.
			TLB.Clear();
			TLB.Name		= lib.Name;
			TLB.guid		= lib.Guid;
			TLB.VersionHigh	= lib.VersionMajor;
			TLB.VersionLow	= lib.VersionMinor;
			TLB.lcid		= lib.Lcid;
			TLB.helpstr		= lib.HelpString;
			TLB.helpctx		= lib.HelpContext;
			TLB.helpfajl	= lib.HelpFile;
			// The library's own interfaces come first, so that base names and coclasses find them.
			foreach (LibType t in lib.Types)
				if (t.Kind == TypeKind.Interface || t.Kind == TypeKind.Dispatch)
				{
					InterfaceInfo itf = new InterfaceInfo();
					itf.Name = t.Name;
					// baseitf true marks an interface defined in this library; Interface() matches
					// on it.
					itf.baseitf = true;
					TLB.AddInterface(itf);
				}
			foreach (LibType t in lib.Types)
			{
				ld.LoadName.Text = t.Name;
				ld.LoadType.Text = kinds[(int)t.Kind];
				ld.Update();
				switch (t.Kind)
				{
					case TypeKind.Enum:
						EnumInfo en = new EnumInfo();
						en.Name = t.Name; en.guid = t.Guid; en.VersionHigh = t.VersionMajor; en.VersionLow = t.VersionMinor;
						en.helpstr = t.HelpString; en.helpctx = t.HelpContext; en.helpstrctx = t.HelpStringContext.ToString();
						en.setflags(t.Flags);
						foreach (LibVariable v in t.Variables)
						{
							ConstantInfo c = new ConstantInfo();
							c.Name = v.Name; c.Type = v.Type; c.Value = v.Value;
							c.helpstr = v.HelpString; c.helpctx = v.HelpContext; c.helpstrctx = v.HelpStringContext.ToString();
							c.setflags2(v.Flags);
							en.AddConstant(c);
						}
						TLB.AddEnum(en);
						break;
					case TypeKind.Record:
						StructureInfo st = new StructureInfo();
						st.Name = t.Name; st.guid = t.Guid; st.VersionHigh = t.VersionMajor; st.VersionLow = t.VersionMinor;
						st.helpstr = t.HelpString; st.helpctx = t.HelpContext; st.helpstrctx = t.HelpStringContext.ToString();
						st.setflags(t.Flags);
						foreach (LibVariable v in t.Variables)
							st.AddMember(Member(v));
						TLB.AddStructure(st);
						break;
					case TypeKind.Union:
						UnionInfo un = new UnionInfo();
						un.Name = t.Name; un.guid = t.Guid; un.VersionHigh = t.VersionMajor; un.VersionLow = t.VersionMinor;
						un.helpstr = t.HelpString; un.helpctx = t.HelpContext; un.helpstrctx = t.HelpStringContext.ToString();
						un.setflags(t.Flags);
						foreach (LibVariable v in t.Variables)
							un.AddMember(Member(v));
						TLB.AddUnion(un);
						break;
					case TypeKind.Alias:
						AliasInfo al = new AliasInfo();
						al.Name = t.Name; al.Type = t.AliasType; al.guid = t.Guid; al.VersionHigh = t.VersionMajor; al.VersionLow = t.VersionMinor;
						al.helpstr = t.HelpString; al.helpctx = t.HelpContext; al.helpfajl = TLB.helpfajl;
						al.setflags(t.Flags);
						TLB.AddAlias(al);
						break;
					case TypeKind.Module:
						ModuleInfo mo = new ModuleInfo();
						mo.Name = t.Name; mo.guid = t.Guid; mo.VersionHigh = t.VersionMajor; mo.VersionLow = t.VersionMinor;
						mo.helpstr = t.HelpString; mo.helpctx = t.HelpContext; mo.helpstrctx = t.HelpStringContext.ToString();
						mo.helpfajl = TLB.helpfajl;
						mo.setflags(t.Flags);
						// Only constants are kept from a module; variables whose Value is null are
						// dropped.
						foreach (LibVariable v in t.Variables)
							if (v.Value != null)
							{
								ModConstantInfo c = new ModConstantInfo();
								c.Name = v.Name; c.Type = v.Type; c.Value = v.Value;
								c.helpstr = v.HelpString; c.helpctx = v.HelpContext; c.helpstrctx = v.HelpStringContext.ToString();
								c.setflags2(v.Flags);
								mo.AddConstant(c);
							}
						TLB.AddModule(mo);
						break;
					case TypeKind.Interface:
					case TypeKind.Dispatch:
						// Finds the entry added in the first pass instead of making a new one, so
						// every reference to this interface shares one object.
						InterfaceInfo itf = Interface(t.Name, false);
						itf.guid = t.Guid; itf.VersionHigh = t.VersionMajor; itf.VersionLow = t.VersionMinor;
						itf.helpstr = t.HelpString; itf.helpctx = t.HelpContext;
						itf.setflags(t.Flags);
						if (t.BaseInterface != null)
							itf.inherited = Interface(t.BaseInterface.Name, t.BaseInterface.Imported).Name;
						foreach (LibFunction f in t.Functions)
						{
							MethodInfo m = new MethodInfo();
							m.Name = f.Name; m.ii = itf; m.Invoke = f.InvokeKind; m.CC = f.CallingConvention;
							m.returntype = f.ReturnType; m.ID = f.MemberId;
							m.helpstr = f.HelpString; m.helpctx = f.HelpContext; m.helpstrctx = TLB.helpfajl;
							m.setflags2(f.Flags);
							foreach (LibParam p in f.Params)
							{
								ParamInfo pi = new ParamInfo();
								pi.Name = p.Name; pi.Type = p.Type; pi.Flags = p.Flags;
								m.AddParam(pi);
							}
							itf.AddMethod(m);
						}
						break;
					case TypeKind.CoClass:
						CoClassInfo cl = new CoClassInfo();
						cl.Name = t.Name; cl.guid = t.Guid; cl.VersionHigh = t.VersionMajor; cl.VersionLow = t.VersionMinor;
						cl.helpstr = t.HelpString; cl.helpctx = t.HelpContext; cl.helpfajl = TLB.helpfajl;
						cl.setflags(t.Flags);
						// Each coclass interface is the shared InterfaceInfo, local or imported,
						// so it also appears under Interfaces in the tree.
						foreach (InterfaceRef r in t.Interfaces)
							cl.AddInterface(Interface(r.Name, r.Imported));
						TLB.AddClass(cl);
						break;
				}
			}
			// BuildTree runs after the loader closes and rebuilds the whole tree from TLB.
			ld.Close();
			BuildTree();
		}

		private MemberInfo Member(LibVariable v)
		{
			MemberInfo m = new MemberInfo();
			m.Name = v.Name; m.Type = v.Type; m.ID = v.MemberId;
			m.helpstr = v.HelpString; m.helpctx = v.HelpContext; m.helpstrctx = TLB.helpfajl;
			m.setflags2(v.Flags);
			return m;
		}

		/// <summary>
		/// The interface of TLB with that name; an imported one is added the first time it is named.
		/// </summary>
		private InterfaceInfo Interface(string name, bool imported)
		{
			// A name matches only an entry with the same origin: a local name needs baseitf true,
			// an imported one baseitf false. An unmatched local name still gets a new entry, with
			// baseitf false.
			for (int i=0; i<TLB.no_interfaces; i++)
				if (TLB.ar_interfaces[i].Name == name && TLB.ar_interfaces[i].baseitf == !imported)
					return TLB.ar_interfaces[i];
			InterfaceInfo itf = new InterfaceInfo();
			itf.Name = name;
			itf.baseitf = false;
			TLB.AddInterface(itf);
			return itf;
		}

		private TreeNode AddNode(TreeNode parent, string text, Info tag)
		{
			TreeNode n = new TreeNode(text);
			n.Tag = tag;
			parent.Nodes.Add(n);
			return n;
		}

		/// <summary>
		/// Each node's Tag is the Info it shows, and each Info keeps its node so FFSel can jump to
		/// it. Interfaces are also gathered into a new InterfaceListInfo on their category node;
		/// the other categories carry a DummyInfo.
		/// </summary>
		private void BuildTree()
		{
			// Redrawing waits until the whole tree is built and EndUpdate is called.
			Stablo.BeginUpdate();
			Stablo.Nodes.Clear();
			TreeNode root = new TreeNode(TLB.Name);
			root.Tag = TLB;
			Stablo.Nodes.Add(root);
			InterfaceListInfo itfs = new InterfaceListInfo();
			TreeNode cat = AddNode(root, "Interfaces", itfs);
			for (int i=0; i<TLB.no_interfaces; i++)
			{
				InterfaceInfo itf = TLB.ar_interfaces[i];
				itfs.AddInterface(itf);
				itf.node = AddNode(cat, itf.Name, itf);
				for (int j=0; j<itf.no_methods; j++)
				{
					MethodInfo m = itf.ar_methods[j];
					m.node = AddNode(itf.node, m.Name, m);
					for (int k=0; k<m.no_params; k++)
						m.ar_params[k].node = AddNode(m.node, m.ar_params[k].Name, m.ar_params[k]);
				}
			}
			cat = AddNode(root, "Structures", new DummyInfo());
			for (int i=0; i<TLB.no_structures; i++)
			{
				StructureInfo st = TLB.ar_structures[i];
				st.node = AddNode(cat, st.Name, st);
				for (int j=0; j<st.no_members; j++)
					st.ar_members[j].node = AddNode(st.node, st.ar_members[j].Name, st.ar_members[j]);
			}
			cat = AddNode(root, "Enums", new DummyInfo());
			for (int i=0; i<TLB.no_enums; i++)
			{
				EnumInfo en = TLB.ar_enums[i];
				en.node = AddNode(cat, en.Name, en);
				for (int j=0; j<en.no_constants; j++)
					en.ar_constants[j].node = AddNode(en.node, en.ar_constants[j].Name, en.ar_constants[j]);
			}
			cat = AddNode(root, "Unions", new DummyInfo());
			for (int i=0; i<TLB.no_unions; i++)
			{
				UnionInfo un = TLB.ar_unions[i];
				un.node = AddNode(cat, un.Name, un);
				for (int j=0; j<un.no_members; j++)
					un.ar_members[j].node = AddNode(un.node, un.ar_members[j].Name, un.ar_members[j]);
			}
			cat = AddNode(root, "Aliases", new DummyInfo());
			for (int i=0; i<TLB.no_aliases; i++)
				TLB.ar_aliases[i].node = AddNode(cat, TLB.ar_aliases[i].Name, TLB.ar_aliases[i]);
			cat = AddNode(root, "Modules", new DummyInfo());
			for (int i=0; i<TLB.no_modules; i++)
			{
				ModuleInfo mo = TLB.ar_modules[i];
				mo.node = AddNode(cat, mo.Name, mo);
				for (int j=0; j<mo.no_constants; j++)
					mo.ar_constants[j].node = AddNode(mo.node, mo.ar_constants[j].Name, mo.ar_constants[j]);
			}
			cat = AddNode(root, "CoClasses", new DummyInfo());
			for (int i=0; i<TLB.no_classes; i++)
			{
				CoClassInfo cl = TLB.ar_classes[i];
				cl.node = AddNode(cat, cl.Name, cl);
				for (int j=0; j<cl.no_interfaces; j++)
					AddNode(cl.node, cl.ar_interfaces[j].Name, cl.ar_interfaces[j]);
			}
			root.Expand();
			Stablo.EndUpdate();
		}

		/// <summary> Selects and shows the node, as a click in the tree would. </summary>
		public void FFSel(TreeNode node)
		{
			// Selecting a different node raises AfterSelect, so the pages update as for a click.
			Stablo.SelectedNode = node;
			if (node != null)
				node.EnsureVisible();
		}

		private Info Selected()
		{
			return Stablo.SelectedNode == null ? null : (Info)Stablo.SelectedNode.Tag;
		}

		private void Stablo_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			Info i = (Info)e.Node.Tag;
			i.setupdialog(this);
			// Mono keeps drawing a page that setupdialog Show()s over the selected one; Windows shows
			// only the selected page.
			if (TabKontrola.SelectedIndex != 3)
				TabKontrola.TabPages[3].Hide();
			// Setting these boxes fires their TextChanged handlers, which write the same text back
			// into the now-selected item. A parameter keeps its text in Desc and has no remarks,
			// so Remarks is disabled for it.
			ShortDesc.Text = i is ParamInfo ? ((ParamInfo)i).Desc : i.shortdesc;
			Remarks.Text = i.remarks;
			Remarks.Enabled = !(i is ParamInfo);
		}

		private void ShortDesc_TextChanged(object sender, System.EventArgs e)
		{
			// Edits go to whatever is selected while typing; with nothing selected they are
			// dropped.
			Info i = Selected();
			if (i is ParamInfo)
				((ParamInfo)i).Desc = ShortDesc.Text;
			else if (i != null)
				i.shortdesc = ShortDesc.Text;
		}

		private void Remarks_TextChanged(object sender, System.EventArgs e)
		{
			Info i = Selected();
			if (i != null && !(i is ParamInfo))
				i.remarks = Remarks.Text;
		}

		/// <summary>
		/// Shows the help file named in the "Help File" box at the context in the "Help Context" box.
		/// </summary>
		private void ViewHelpContext_Click(object sender, System.EventArgs e)
		{
			// Rows are found by caption, not by index; with no matching rows the file is empty and
			// the context "0".
			string file = "", context = "0";
			for (int i=0; i<5; i++)
			{
				if (HBCaption[i].Text == "Help File")
					file = HBText[i].Text;
				if (HBCaption[i].Text == "Help Context")
					context = HBText[i].Text;
			}
			Help.ShowHelp(this, file, HelpNavigator.TopicId, context);
		}

		/// <summary>
		/// Picks the colour of a part of the preview: a panel's background, or a text's colour.
		/// </summary>
		private void Boja_Click(object sender, System.EventArgs e)
		{
			// Panels get a new background and labels and text boxes a new text colour; Version and
			// Release date reach here by double click, so their text colour is picked.
			Control c = (Control)sender;
			bool back = c is Panel;
			colorDialog.Color = back ? c.BackColor : c.ForeColor;
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				if (back)
					c.BackColor = colorDialog.Color;
				else
					c.ForeColor = colorDialog.Color;
			}
		}

		private void dstbutton_Click(object sender, System.EventArgs e)
		{
			// BrowseForFolder returns null when cancelled; the path comes from the chosen folder's
			// item in its parent, and a FileNotFoundException there leaves the box unchanged.
			Shell32.IShellDispatch s=new Shell32.ShellClass();
			Shell32.Folder f= s.BrowseForFolder(0,"Please select compiled HTML Help destination folder",32889,null);
			if (f!=null)
			{
				try
				{
					Shell32.Folder parent=f.ParentFolder;
					dsttext.Text=parent.ParseName(f.Title).Path;
				}
				catch (System.IO.FileNotFoundException)
				{
				}
			}
		}

		private void menuOpen_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog.ShowDialog() == DialogResult.OK)
				LoadFromPath(openFileDialog.FileName);
		}

		private void menuRegistry_Click(object sender, System.EventArgs e)
		{
			if (rf == null || rf.IsDisposed)
				rf = new RegistryForm(this);
			rf.Show();
		}

		/// <summary>
		/// Saves the library's IDL text; the unregistered version shows the unv dialog instead.
		/// </summary>
		private void menuExportIDL_Click(object sender, System.EventArgs e)
		{
			// Without a valid registration no save dialog is shown.
			if (!FileFilter())
			{
				new unv().ShowDialog();
				return;
			}
			if (saveIDLDialog.ShowDialog() == DialogResult.OK)
			{
				// File.CreateText replaces an existing file; toIDL supplies the text line by line.
				StreamWriter sw = File.CreateText(saveIDLDialog.FileName);
				foreach (string line in TLB.toIDL())
					sw.WriteLine(line);
				sw.Close();
			}
		}

		private void menuExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void menuFind_Click(object sender, System.EventArgs e)
		{
			if (ff == null || ff.IsDisposed)
				ff = new FindForm(this);
			// Updateff runs before every Show, not only when the window is created.
			ff.Updateff();
			ff.Show();
		}

		/// <summary>
		/// Puts the HTML Help settings into TLB and writes the help project into the destination.
		/// </summary>
		private void menuConvert_Click(object sender, System.EventArgs e)
		{
			// A null Name is taken to mean that no library has been loaded.
			if (TLB.Name == null)
			{
				MessageBox.Show("You must load a type library first !","Note",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			if (dsttext.Text == "")
			{
				MessageBox.Show("You must select the destination folder first !","Note",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			TLB.component_name		= componentName.Text;
			TLB.custom_text			= customText.Text;
			TLB.declared_in			= declaredIn.Text;
			TLB.use_lib				= useLib.Text;
			TLB.Component_version	= ComponentVersion.Text;
			TLB.Release_Date		= ReleaseDate.Text;
			TLB.AuthorName			= authorName.Text;
			TLB.Contact_author		= contactAuthor.Text;
			TLB.email				= eMail.Text;
			TLB.Web_URL				= webURL.Text;
			TLB.seealso				= SeeAlsoCheck.Checked;
			// VisualBasic, ExportFooterCheck, SCROLLBARCOLORING and the Style colours are not
			// copied into TLB; they stay on the form handed to Output.
			new Output(this, false).Convert();
		}

		private void menuRegister_Click(object sender, System.EventArgs e)
		{
			new EnterFileFilter().ShowDialog();
		}

		private void menuAbout_Click(object sender, System.EventArgs e)
		{
			new AboutBox().ShowDialog();
		}
	}
}

/*
 * Exercises the main window with the test library. Loading fills the TLBInfo model and the tree,
 * whose nodes carry the model objects as tags. FFSel, the find form and the registry form all
 * select or load through that same window. Private controls are reached by field name through
 * Helpers, and the tests close the windows they open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using TLB2CHM;
using Xunit;

public class WindowTests
{
	/// <summary>
	/// IShape is looked up by name rather than by position; its third method is Move.
	/// </summary>
	static MethodInfo Move(GlavniProzor gp)
	{
		return gp.TLB.ar_interfaces.Single(i => i.Name == "IShape").ar_methods[2];
	}

	/// <summary>
	/// Returns one column's texts in the list's current display order, so sorting and filtering
	/// show up in the result.
	/// </summary>
	static string[] Column(ListView list, int column)
	{
		return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
	}

	[Fact]
	public void StartsWithItsTabsAndMenu()
	{
		GlavniProzor gp = Helpers.Window();
		Assert.Equal(new[] { "General", "Help", "Attributes", "Type Related Info" }, gp.TabKontrola.TabPages.Cast<TabPage>().Take(4).Select(p => p.Text));
		Assert.Equal(new[] { "&File", "&Tools", "&Help" }, gp.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
		Assert.Equal(new[] { "&Find...", "&Convert..." }, gp.Menu.MenuItems[1].MenuItems.Cast<MenuItem>().Select(m => m.Text));
		// Before any load the window already holds an empty TLBInfo, so TLB is not null.
		Assert.Equal(0, gp.TLB.no_interfaces);
		gp.Close();
	}

	[Fact]
	public void LoadingTheTestLibraryFillsTheLibraryAndTheTree()
	{
		GlavniProzor gp = Helpers.Loaded();
		TLBInfo tlb = gp.TLB;
		Assert.Equal("TestLib", tlb.Name);
		Assert.Equal("1.2 100 TestLib.chm", tlb.VersionHigh + "." + tlb.VersionLow + " " + tlb.helpctx + " " + tlb.helpfajl);
		// The base interfaces IUnknown and IDispatch appear among the model's interfaces, between
		// IShape and IDualShape.
		Assert.Equal(new[] { "IShape", "IUnknown", "IDispatch", "IDualShape", "DShapeEvents" }, tlb.ar_interfaces.Select(i => i.Name));
		Assert.True(tlb.ar_interfaces.All(i => i.baseitf));
		Assert.Equal("IDispatch", tlb.ar_interfaces[3].inherited);
		Assert.True(tlb.ar_interfaces[3].dual);
		Assert.Equal("Blue=-5", tlb.ar_enums[0].ar_constants[2].Name + "=" + tlb.ar_enums[0].ar_constants[2].Value);
		Assert.Equal("short[4] tag", tlb.ar_structures[0].ar_members[2].Type + " " + tlb.ar_structures[0].ar_members[2].Name);
		Assert.Equal("Value", tlb.ar_unions[0].Name);
		Assert.Equal("long", tlb.ar_aliases[0].Type);
		Assert.Equal("ShapeHelpers", tlb.ar_modules[0].Name);
		Assert.Equal(new[] { "IDualShape", "DShapeEvents", "IShape" }, tlb.ar_classes[0].ar_interfaces.Select(i => i.Name));
		// The method keeps a reference to the interface that owns it.
		Assert.Same(tlb.ar_interfaces[0], Move(gp).ii);
		Assert.Equal(1, Move(gp).Invoke);
		// Flags 10 is the out bit 2 plus the retval bit 8 of COM's parameter flags, the same value
		// the library reader reports.
		Assert.Equal("VARIANT_BOOL* ok 10", Move(gp).ar_params[4].Type + " " + Move(gp).ar_params[4].Name + " " + Move(gp).ar_params[4].Flags);

		TreeNode root = Helpers.Get<TreeView>(gp, "Stablo").Nodes[0];
		Assert.Same(tlb, root.Tag);
		Assert.Equal(new[] { "Interfaces", "Structures", "Enums", "Unions", "Aliases", "Modules", "CoClasses" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
		Assert.IsType<InterfaceListInfo>(root.Nodes[0].Tag);
		// Nodes carry their model objects in Tag, and model objects keep their nodes; the tests
		// below select an item by passing its node to FFSel.
		Assert.Same(Move(gp), Move(gp).node.Tag);
		Assert.Same(Move(gp).ar_params[0], Move(gp).node.Nodes[0].Tag);
		Assert.Same(tlb.ar_structures[0].ar_members[0], tlb.ar_structures[0].node.Nodes[0].Tag);
		Assert.Equal(new[] { "IDualShape", "DShapeEvents", "IShape" }, tlb.ar_classes[0].node.Nodes.Cast<TreeNode>().Select(n => n.Text));
		gp.Close();
	}

	[Fact]
	public void TheLoaderDrawsANameAsSoonAsItIsSet()
	{
		Loader ld = new Loader();
		ld.Show();
		ld.LoadName.Text = "IShape";
		// The label's bounds are turned into screen coordinates because CopyFromScreen reads what
		// is on the screen.
		Rectangle r = ld.LoadName.RectangleToScreen(ld.LoadName.ClientRectangle);
		Bitmap shot = new Bitmap(r.Width, r.Height);
		using (Graphics g = Graphics.FromImage(shot))
			g.CopyFromScreen(r.Location, Point.Empty, r.Size);
		ld.Close();
		// The label's white ground and its dark text, drawn while no paint message is handled.
		Assert.Equal(Color.White.ToArgb(), shot.GetPixel(r.Width - 5, r.Height / 2).ToArgb());
		// Some pixel in the left half of the middle row must be dark, since the label's text
		// starts at the left.
		Assert.Contains(Enumerable.Range(0, r.Width / 2).Select(x => shot.GetPixel(x, r.Height / 2).GetBrightness()), v => v < 0.5);
	}

	[Fact]
	public void AFileThatIsNoTypeLibraryLeavesTheWindowAsItWas()
	{
		GlavniProzor gp = Helpers.Loaded();
		TreeNode root = Helpers.Get<TreeView>(gp, "Stablo").Nodes[0];
		string junk = Path.GetTempFileName();
		File.WriteAllText(junk, "no type library");
		// Modal closes the message box, so the failed load returns instead of waiting for a click.
		var seen = Helpers.Modal(() => gp.LoadFromPath(junk));
		File.Delete(junk);
		Assert.Contains("is not a type library", Assert.Single(seen));
		// The name, the interface count and the root node all match the earlier load, so a failed
		// load leaves the model and the tree in place.
		Assert.Equal("TestLib", gp.TLB.Name);
		Assert.Equal(5, gp.TLB.no_interfaces);
		Assert.Same(root, Helpers.Get<TreeView>(gp, "Stablo").Nodes[0]);
		gp.Close();
	}

	[Fact]
	public void RegistryFormListsFiltersSortsAndLoadsTheRegisteredLibraries()
	{
		RegistryKey typelib = Registry.ClassesRoot.CreateSubKey("TypeLib");
		// Three entries go under TypeLib: the test library with a win32 path, one with only a
		// win64 path, and one whose win32 file does not exist.
		typelib.CreateSubKey(@"{6B29FC40-CA47-1067-B31D-00DD010662DA}\1.2").SetValue("", "TestLib");
		typelib.CreateSubKey(@"{6B29FC40-CA47-1067-B31D-00DD010662DA}\1.2\0\win32").SetValue("", TypeLibraryTests.TestLib);
		typelib.CreateSubKey(@"{00000000-1111-2222-3333-444444444444}\1.0").SetValue("", "Only 64 bit");
		typelib.CreateSubKey(@"{00000000-1111-2222-3333-444444444444}\1.0\0\win64").SetValue("", "/nowhere.tlb");
		typelib.CreateSubKey(@"{00000000-5555-2222-3333-444444444444}\2.0").SetValue("", "Another");
		typelib.CreateSubKey(@"{00000000-5555-2222-3333-444444444444}\2.0\0\win32").SetValue("", "/nowhere.tlb");
		try
		{
			GlavniProzor gp = Helpers.Window();
			Helpers.Get<MenuItem>(gp, "menuRegistry").PerformClick();
			RegistryForm rf = Helpers.Get<RegistryForm>(gp, "rf");
			ListView list = Helpers.Get<ListView>(rf, "List");
			// Two rows come from three entries: the one with only a win64 path is left out, while
			// the one with the missing file is still listed. The rows are sorted here because no
			// column sort has been applied yet.
			Assert.Equal(new[] { "Another", "TestLib" }, Column(list, 0).OrderBy(s => s));
			Assert.Equal("2", Helpers.Get<Label>(rf, "CountTotal").Text);

			// The version filter keeps only 1.2, and the GUID filter matches part of a GUID, so
			// "5555" leaves Another alone.
			Helpers.Get<TextBox>(rf, "TVer").Text = "1.2";
			Assert.Equal("1", Helpers.Get<Label>(rf, "CountFilter").Text);
			Helpers.Get<TextBox>(rf, "TVer").Text = "";
			Helpers.Get<TextBox>(rf, "TGuid").Text = "5555";
			Assert.Equal(new[] { "Another" }, Column(list, 0));
			Helpers.Get<TextBox>(rf, "TGuid").Text = "";

			// The first click on the name column sorts ascending, and a second click on the same
			// column reverses the order.
			Helpers.Call(rf, "Col_Clk", list, new ColumnClickEventArgs(0));
			Assert.Equal(new[] { "Another", "TestLib" }, Column(list, 0));
			Helpers.Call(rf, "Col_Clk", list, new ColumnClickEventArgs(0));
			Assert.Equal(new[] { "TestLib", "Another" }, Column(list, 0));

			// With no row selected, the load button only shows a message.
			var seen = Helpers.Modal(() => Helpers.Call(rf, "button1_Click", rf, EventArgs.Empty));
			Assert.Contains("You must select a TLB source first !", Assert.Single(seen));

			// After the descending sort, row 0 is TestLib, whose win32 path is the real file, so
			// the double click loads it into gp.
			list.Items[0].Selected = true;
			Helpers.Call(rf, "dbl_clk", list, EventArgs.Empty);
			Assert.Equal("TestLib", gp.TLB.Name);
			gp.Close();
		}
		finally
		{
			// The whole TypeLib key is deleted, along with any other entries it held.
			Registry.ClassesRoot.DeleteSubKeyTree("TypeLib");
		}
	}

	[Fact]
	public void SelectingAMethodLeavesTheChosenPageShowing()
	{
		GlavniProzor gp = Helpers.Loaded();
		// Page 4 is chosen before the method is selected, and selecting it must not switch to
		// another page.
		gp.TabKontrola.SelectedIndex = 4;
		gp.FFSel(Move(gp).node);
		Assert.True(gp.TabKontrola.TabPages[4].Visible);
		Assert.False(gp.TabKontrola.TabPages[3].Visible);
		gp.TabKontrola.SelectedIndex = 3;
		Assert.True(gp.TabKontrola.TabPages[3].Visible);
		// Back on page 3, the parameter list holds Move's parameters in declaration order.
		Assert.Equal(new[] { "to", "c", "h", "v", "ok" }, Column(gp.ParamLista, 0));
		gp.Close();
	}

	[Fact]
	public void FindListsTheItemsAndAClickSelectsOne()
	{
		GlavniProzor gp = Helpers.Loaded();
		Helpers.Get<MenuItem>(gp, "menuFind").PerformClick();
		FindForm ff = Helpers.Get<FindForm>(gp, "ff");
		// interfaces 3 (IUnknown and IDispatch left out) + 5 methods, 1 alias, 1 class, 1 enum + 3
		// constants, 1 module, 1 structure + 3 members, 1 union + 2 members
		Assert.Equal("22", Helpers.Get<Label>(ff, "Total").Text);
		Assert.Equal("22", Helpers.Get<Label>(ff, "BrojTipova").Text);
		// The list narrows as the text changes; "mov" matches only Move, whose kind column reads
		// Method.
		ff.textBox1.Text = "mov";
		Assert.Equal("1", Helpers.Get<Label>(ff, "BrojTipova").Text);
		ListView list = Helpers.Get<ListView>(ff, "Lista");
		Assert.Equal(new[] { "Method" }, Column(list, 1));
		list.Items[0].Selected = true;
		Helpers.Call(ff, "klik", list, EventArgs.Empty);
		// A click selects, in the main tree, the node of the item in the selected row.
		Assert.Same(Move(gp).node, Helpers.Get<TreeView>(gp, "Stablo").SelectedNode);
		// A click that leaves no row selected keeps the tree's selection.
		list.Items[0].Selected = false;
		Helpers.Call(ff, "klik", list, EventArgs.Empty);
		Assert.Same(Move(gp).node, Helpers.Get<TreeView>(gp, "Stablo").SelectedNode);
		gp.Close();
	}

	[Fact]
	public void SelectingItemsFillsThePropertyTabs()
	{
		GlavniProzor gp = Helpers.Loaded();
		// TBText and HBText are the arrays of text boxes that FFSel fills, in the order the
		// assertions below read them.
		TextBox[] tb = Helpers.Get<TextBox[]>(gp, "TBText");
		TextBox[] hb = Helpers.Get<TextBox[]>(gp, "HBText");
		gp.FFSel(gp.TLB.ar_interfaces[3].node);
		Assert.Equal("IDispatch", tb[3].Text);
		Assert.True(Helpers.Get<CheckBox[]>(gp, "TypeFlags")[6].Checked);

		gp.FFSel(Move(gp).node);
		// For a method, the boxes show its name, member id, return type and kind; the help boxes
		// show its help string, help context, help file and calling convention.
		Assert.Equal(new[] { "Move", "1610678274", "HRESULT", "Method" }, tb.Select(t => t.Text));
		Assert.Equal(new[] { "Moves the shape", "210", "TestLib.chm", "stdcall" }, hb.Take(4).Select(t => t.Text));
		gp.TabKontrola.SelectedIndex = 2;
		// With a method selected, the Attributes page shows the Atributi2 panel instead of
		// Atributi1, and page 3 is titled Parameters.
		Assert.True(gp.Atributi2.Visible);
		Assert.False(gp.Atributi1.Visible);
		Assert.Equal("Parameters", gp.TabKontrola.TabPages[3].Text);
		Assert.Equal(new[] { "to", "c", "h", "v", "ok" }, Column(gp.ParamLista, 0));

		// After other methods were shown, one click on a column sorts once.
		gp.FFSel(gp.TLB.ar_interfaces[0].ar_methods[0].node);
		gp.FFSel(gp.TLB.ar_interfaces[0].ar_methods[1].node);
		gp.FFSel(Move(gp).node);
		// Calling OnColumnClick on the list itself raises the column click just as a user's click
		// would.
		Helpers.Call(gp.ParamLista, "OnColumnClick", new ColumnClickEventArgs(1));
		// Column 1 is sorted ascending exactly once, and not by ordinal order: an ordinal compare
		// would put VARIANT_BOOL* before Value, since 'A' sorts before 'a'.
		Assert.Equal(new[] { "Color", "Handle", "Point*", "Value", "VARIANT_BOOL*" }, Column(gp.ParamLista, 1));
		gp.Close();
	}
}

/*
 * Runs the whole conversion on the test library. Each test gets a loaded main window aimed at a
 * fresh temporary destination, sets a few fields, clicks Convert, and then reads the written pages
 * or the text of the Output window. xUnit builds a new instance for every test, so the constructor
 * and Dispose bracket each one. Dispose removes the destination and the compiler location file, so
 * no test sees another's output or compiler setting.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TLB2CHM;
using Xunit;

public class ConvertTests : IDisposable
{
	readonly string dest = Path.Combine(Path.GetTempPath(), "tlb2chm-" + Guid.NewGuid());
	/// <summary>
	/// The file naming the help compiler's folder; only the compiler test writes it, and the
	/// not-found test relies on its absence.
	/// </summary>
	readonly string hhwpath = Path.Combine(GlavniProzor.WorkingDirectory, "hhwpath.dat");
	readonly GlavniProzor gp = Helpers.Loaded();

	public ConvertTests()
	{
		Directory.CreateDirectory(dest);
		gp.dsttext.Text = dest;
	}

	public void Dispose()
	{
		// The forms are copied to a list first, because closing one removes it from
		// Application.OpenForms while that collection is being walked.
		foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
			f.Close();
		File.Delete(hhwpath);
		Directory.Delete(dest, true);
	}

	string Page(string path)
	{
		return File.ReadAllText(Path.Combine(dest, path));
	}

	string Convert()
	{
		Helpers.Get<MenuItem>(gp, "menuConvert").PerformClick();
		// Single needs exactly one Output window open, which holds because Dispose closed the
		// previous test's windows.
		Output o = Application.OpenForms.OfType<Output>().Single();
		return Helpers.Get<TextBox>(o, "KompajlerIzlaz").Text;
	}

	[Fact]
	public void ConvertWritesThePagesIndexesTocAndProject()
	{
		Helpers.Get<TextBox>(gp, "componentName").Text = "Shapes Component";
		gp.FFSel(gp.TLB.ar_structures[0].node);
		Helpers.Get<TextBox>(gp, "ShortDesc").Text = "A point on the page.";
		// The answer sets the color dialog to 0x12, 0x34, 0x56 before Modal closes it with OK; the
		// style sheet check below reads that back as #123456.
		Helpers.Modal(() => Helpers.Call(gp, "Boja_Click", gp.BODYLINK, EventArgs.Empty), DialogResult.OK,
			f => Helpers.Get<ColorDialog>(gp, "colorDialog").Color = Color.FromArgb(0x12, 0x34, 0x56));
		Convert();

		Assert.Contains("<A HREF=\"Move.htm\"><B>Move</B></A>", Page("html/interfaces/IShape/index.htm"));
		Assert.Contains("<B>HRESULT   Draw(", Page("html/interfaces/IDualShape/Draw.htm"));
		// The get and the put of the property Width each keep a page.
		Assert.Contains("<A HREF=\"put_Width.htm\"><B>Width</B></A>", Page("html/interfaces/IShape/index.htm"));
		Assert.Contains("[out,retval]", Page("html/interfaces/IShape/Width.htm"));
		Assert.Contains("[in]", Page("html/interfaces/IShape/put_Width.htm"));
		Assert.Contains("    short[4] tag", Page("html/structures/Point/index.htm"));
		Assert.Contains("<P>A point on the page.</P>", Page("html/structures/Point/index.htm"));
		Assert.Contains("Blue  = -5", Page("html/enums/Color/index.htm"));
		Assert.Contains("typedef union tag_Value", Page("html/unions/Value/index.htm"));
		Assert.Contains("<A HREF=\"Handle.htm\">", Page("html/aliases/index.htm"));
		Assert.Contains("<A HREF=\"IDualShape/index.htm\">", Page("html/interfaces/index.htm"));
		Assert.Contains("Shapes Component Overview", Page("html/reference.htm"));
		Assert.Contains("html\\interfaces\\IShape\\Move.htm", Page("TOC.hhc"));
		Assert.Contains("html\\interfaces\\IShape\\put_Width.htm", Page("TOC.hhc"));
		Assert.Contains("Compiled file=TestLib.chm", Page("TestLib.hhp"));
		Assert.Contains("<UL>", Page("Index.hhk"));
		Assert.Contains("a:link\n\t{\n\tcolor: #123456;", Page("html/tlbstyle.css").Replace("\r", ""));
		Assert.True(File.Exists(Path.Combine(dest, "html/gfx/logo.gif")));
		Assert.Contains("resizeText", Page("html/start.js"));

		// Unregistered: every fourth topic is a registration notice and each footer says so.
		Assert.Contains("PLEASE REGISTER TLB2HTML !", Page("html/interfaces/IDispatch/index.htm"));
		Assert.Contains("<u><b>UNREGISTERED</b></u>", Page("html/interfaces/IShape/index.htm"));
	}

	[Fact]
	public void AMethodPageLinksTheTypesOfItsParameters()
	{
		MethodInfo move = gp.TLB.ar_interfaces[0].ar_methods[2];
		gp.FFSel(move.ar_params[0].node);
		Helpers.Get<TextBox>(gp, "ShortDesc").Text = "Where the shape goes.";
		// WriteFile is called directly with dest as its folder, so the page lands at
		// dest/Move.htm, while its links still climb two folders with ../../.
		move.WriteFile(dest, gp.TLB, new Output(gp, false));
		string page = Page("Move.htm");
		Assert.Contains("[in] Where the shape goes.", page);
		Assert.Contains("<A HREF=\"../../structures/Point/index.htm\"><B>Point</B></A>", page);
		Assert.Contains("<A HREF=\"../../enums/Color/index.htm\"><B>Color</B></A>", page);
		Assert.Contains("<A HREF=\"../../aliases/Handle.htm\"><B>Handle</B></A>", page);
		Assert.Contains("<A HREF=\"../../unions/Value/index.htm\"><B>Value</B></A>", page);
	}

	[Fact]
	public void TheCompilerStandInMakesTheChmAndTheLogIsSaved()
	{
		// Points the compiler file at stubs/hhw, four folders above the program's working
		// directory, so Convert runs the compiler found there.
		File.WriteAllText(hhwpath, Path.GetFullPath(Path.Combine(GlavniProzor.WorkingDirectory, "..", "..", "..", "..", "stubs", "hhw")));
		string log = Convert();
		Assert.Contains("Writing CHM TestLib.chm", log);
		Assert.True(new FileInfo(Path.Combine(dest, "TestLib.chm")).Length > 0);

		Output o = Application.OpenForms.OfType<Output>().Single();
		string saved = Path.Combine(dest, "compile.log");
		SaveFileDialog dialog = Helpers.Get<SaveFileDialog>(o, "SaveLogDialog");
		// The answer fills the save dialog's file name box and presses its save button through
		// their private fields, so the log is written to that path.
		Helpers.Modal(() => Helpers.Call(o, "SaveLog_Click", o, EventArgs.Empty), DialogResult.OK, f =>
		{
			Helpers.Get<ComboBox>(dialog, "fileNameComboBox").Text = saved;
			Helpers.Get<Button>(dialog, "openSaveButton").PerformClick();
		});
		Assert.Contains("Writing CHM TestLib.chm", File.ReadAllText(saved));
	}

	[Fact]
	public void WithoutACompilerItSaysTheInstallationWasNotFound()
	{
		// With no compiler file the whole output is this one line, yet the project file has
		// already been written to the destination.
		Assert.Equal("HTML Help Workshop Installation not found ! \r\n", Convert());
		Assert.True(File.Exists(Path.Combine(dest, "TestLib.hhp")));
	}

	[Fact]
	public void ConvertWithNoLibraryOrDestinationSaysSo()
	{
		gp.dsttext.Text = "";
		// The second check uses a fresh window that never loaded a library, since gp keeps its
		// library and only lacks a destination.
		Assert.Contains("You must select the destination folder first !", Assert.Single(Helpers.Modal(() => Helpers.Get<MenuItem>(gp, "menuConvert").PerformClick())));
		GlavniProzor empty = Helpers.Window();
		Assert.Contains("You must load a type library first !", Assert.Single(Helpers.Modal(() => Helpers.Get<MenuItem>(empty, "menuConvert").PerformClick())));
	}
}

/*
 * Checks the paths taken without a valid registration. FileFilter reads the registration values
 * from the local machine registry and answers false when they are missing or the code does not
 * fit. The Register, Export IDL and About menu items each open one modal dialog, whose texts Modal
 * collects. The last test writes the loaded library out as IDL text.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using TLB2CHM;
using Xunit;

public class RegistrationTests
{
	/// <summary>
	/// The registry key FileFilter reads. The first test deletes it before and after, passing false
	/// so that a missing key throws nothing.
	/// </summary>
	const string Key = "SOFTWARE\\Drareto Graphics Group";

	[Fact]
	public void FileFilterAnswersUnregisteredWithoutAKeyOrWithACodeThatDoesNotFit()
	{
		Registry.LocalMachine.DeleteSubKeyTree(Key, false);
		Assert.False(GlavniProzor.FileFilter());
		RegistryKey key = Registry.LocalMachine.CreateSubKey(Key);
		try
		{
			key.SetValue("First name", "Jane");
			Assert.False(GlavniProzor.FileFilter());
			key.SetValue("Last name", "Example");
			key.SetValue("e-mail", "jane@example.org");
			// Every code the rule gives is twelve digits.
			key.SetValue("code", "not a code");
			Assert.False(GlavniProzor.FileFilter());
		}
		finally
		{
			Registry.LocalMachine.DeleteSubKeyTree(Key, false);
		}
	}

	[Fact]
	public void RegisterShowsTheFormWhoseRuleRejectsAWrongCode()
	{
		GlavniProzor gp = Helpers.Window();
		Assert.Contains("Register TLB2CHM|", Assert.Single(Helpers.Modal(() => Helpers.Get<MenuItem>(gp, "menuRegister").PerformClick())));

		// The form is opened on its own, not modally, so its text boxes can be filled before the
		// register button is pressed inside Modal.
		EnterFileFilter form = new EnterFileFilter();
		form.Show();
		Helpers.Get<TextBox>(form, "First").Text = "Jane";
		Helpers.Get<TextBox>(form, "Last").Text = "Example";
		Helpers.Get<TextBox>(form, "email").Text = "jane@example.org";
		// The two parts are four and eight characters, twelve in all but letters, so the rule
		// rejects them and the button stays enabled for another try.
		Helpers.Get<TextBox>(form, "code1").Text = "abcd";
		Helpers.Get<TextBox>(form, "code2").Text = "efghijkl";
		var seen = Helpers.Modal(() => Helpers.Get<Button>(form, "registerbutton").PerformClick());
		Assert.Contains("Invalid registration code !", Assert.Single(seen));
		Assert.True(Helpers.Get<Button>(form, "registerbutton").Enabled);
		form.Close();
		gp.Close();
	}

	[Fact]
	public void ExportIdlUnregisteredShowsThePleaseRegisterDialog()
	{
		GlavniProzor gp = Helpers.Loaded();
		string seen = Assert.Single(Helpers.Modal(() => Helpers.Get<MenuItem>(gp, "menuExportIDL").PerformClick()));
		Assert.StartsWith("Please Register !|", seen);
		Assert.Contains("This option is omitted from unregisered version.", seen);
		gp.Close();
	}

	[Fact]
	public void AboutShowsTheBoxWithItsLinks()
	{
		GlavniProzor gp = Helpers.Window();
		string seen = Assert.Single(Helpers.Modal(() => Helpers.Get<MenuItem>(gp, "menuAbout").PerformClick()));
		Assert.StartsWith("About TLB2CHM|", seen);
		// In the collected string each control's text is followed by a bar, so bars on both sides
		// match a whole link label.
		Assert.Contains("|www.drareto.example|", seen);
		Assert.Contains("|tlb2chm@drareto.example|", seen);
		gp.Close();
	}

	[Fact]
	public void ToIdlWritesTheTestLibrary()
	{
		GlavniProzor gp = Helpers.Loaded();
		// An enum without constants is added to the loaded library, to see that toIDL still writes
		// an empty body for it.
		EnumInfo empty = new EnumInfo();
		empty.Name = "Empty";
		gp.TLB.AddEnum(empty);
		// toIDL's lines are joined with bare line feeds, so the expected texts below use \n alone.
		string idl = string.Join("\n", gp.TLB.toIDL().Cast<string>());
		Assert.Contains("    typedef enum\n    {\n\n    } Empty;", idl);
		Assert.Contains("library TestLib\n{\n\n   // Forward declare all types\n   interface IShape;\n", idl);
		Assert.Contains("    typedef enum\n    {\n        Red  = 0,\n        Green  = 1,\n        Blue  = -5\n\n    } Color;", idl);
		Assert.Contains("    typedef struct tag_Point\n    {\n        long    x;\n", idl);
		Assert.Contains("    typedef union tag_Value\n    {\n        long    l;\n        double    d;\n", idl);
		Assert.Contains("    typedef long  Handle;", idl);
		Assert.Contains("        HRESULT   Move( [in] Point* to, [in] Color c, [in] Handle h, [in] Value v, [out,retval] VARIANT_BOOL* ok );", idl);
		Assert.Contains("        dual,\n        oleautomation,\n        helpstring(\"A drawable shape\"),\n    ]\n    interface IDualShape : IDispatch", idl);
		Assert.Contains("    coclass Shape\n    {\n            interface IDualShape;\n            interface DShapeEvents;\n            interface IShape;\n    }", idl);
		gp.Close();
	}
}

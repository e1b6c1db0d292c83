/*
 * Reads the test type library through TypeLibrary.Load and checks what it reports, both for the
 * library and for each kind of type it holds. It also checks that a library is found inside a file
 * with other bytes before and after it. Finally, a file holding only the signature text must be
 * rejected with NotATypeLibraryException.
 */
using System;
using System.IO;
using System.Linq;
using LIB2USRLib;
using Xunit;

public class TypeLibraryTests
{
	/// <summary>
	/// The library is expected in a data folder beside the test assembly; the other test classes
	/// load it through this path too.
	/// </summary>
	public static readonly string TestLib = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "TestLib.tlb");

	[Fact]
	public void ReadsEachKindOfTheTestLibrary()
	{
		TypeLibrary lib = TypeLibrary.Load(TestLib);
		Assert.Equal("TestLib", lib.Name);
		Assert.Equal(new Guid("6B29FC40-CA47-1067-B31D-00DD010662DA"), lib.Guid);
		Assert.Equal(new uint[] { 1, 2 }, new[] { lib.VersionMajor, lib.VersionMinor });
		Assert.Equal("TLB2CHM test library", lib.HelpString);
		Assert.Equal(100u, lib.HelpContext);
		Assert.Equal("TestLib.chm", lib.HelpFile);

		LibType color = lib.Types.Single(t => t.Name == "Color");
		Assert.Equal(TypeKind.Enum, color.Kind);
		Assert.Equal(110u, color.HelpContext);
		Assert.Equal(new[] { "Red=0", "Green=1", "Blue=-5" }, color.Variables.Select(v => v.Name + "=" + v.Value));

		LibType point = lib.Types.Single(t => t.Name == "Point");
		Assert.Equal(TypeKind.Record, point.Kind);
		Assert.Equal("short[4]", point.Variables[2].Type);
		Assert.Null(point.Variables[0].Value);

		Assert.Equal("long", lib.Types.Single(t => t.Kind == TypeKind.Alias && t.Name == "Handle").AliasType);
		Assert.Equal(new[] { "long", "double" }, lib.Types.Single(t => t.Kind == TypeKind.Union).Variables.Select(v => v.Type));

		LibType shape = lib.Types.Single(t => t.Name == "IShape");
		Assert.Equal(TypeKind.Interface, shape.Kind);
		Assert.Equal("IUnknown", shape.BaseInterface.Name);
		Assert.False(shape.BaseInterface.Imported);
		// The values follow COM's INVOKEKIND: 2 is a property get, 4 a property put and 1 a plain
		// method, matching Width's two accessors and Move.
		Assert.Equal(new short[] { 2, 4, 1 }, shape.Functions.Select(f => f.InvokeKind));
		LibFunction move = shape.Functions[2];
		Assert.Equal("HRESULT", move.ReturnType);
		Assert.Equal("stdcall", move.CallingConvention);
		Assert.Equal("Moves the shape", move.HelpString);
		Assert.Equal(210u, move.HelpContext);
		Assert.Equal(new[] { "Point* to", "Color c", "Handle h", "Value v", "VARIANT_BOOL* ok" }, move.Params.Select(p => p.Type + " " + p.Name));
		// The return parameter carries the out and retval bits together, which the main window
		// later shows as 10.
		Assert.Equal((ushort)(ParamFlags.PARAMFLAG_FOUT | ParamFlags.PARAMFLAG_FRETVAL), move.Params[4].Flags);

		LibType dual = lib.Types.Single(t => t.Name == "IDualShape");
		Assert.Equal(TypeKind.Dispatch, dual.Kind);
		Assert.Equal(0x1140, dual.Flags);
		Assert.Equal("IDispatch", dual.BaseInterface.Name);
		Assert.Equal(1, dual.Functions[0].MemberId);
		Assert.Equal("BSTR", dual.Functions[0].Params[0].Type);

		Assert.Equal("void", lib.Types.Single(t => t.Name == "DShapeEvents").Functions[0].ReturnType);

		LibType coclass = lib.Types.Single(t => t.Kind == TypeKind.CoClass);
		// These are COM implementation type flags: 1 marks the default interface, 3 the default
		// source interface, and 0 neither.
		Assert.Equal(new[] { "IDualShape 1", "DShapeEvents 3", "IShape 0" }, coclass.Interfaces.Select(i => i.Name + " " + i.Flags));

		LibType module = lib.Types.Single(t => t.Kind == TypeKind.Module);
		Assert.Equal("shapes.dll", module.DllName);
		Assert.Equal("Area", module.Functions[0].Name);
	}

	[Fact]
	public void FindsTheLibraryEmbeddedAfterOtherBytes()
	{
		string dll = Path.GetTempFileName();
		byte[] prefix = new byte[333];
		// The prefix carries the four signature letters at offset 10 with zeros after them. The
		// loader therefore meets a signature with no library behind it before it reaches the real
		// one, 333 bytes in.
		prefix[10] = (byte)'M'; prefix[11] = (byte)'S'; prefix[12] = (byte)'F'; prefix[13] = (byte)'T';
		File.WriteAllBytes(dll, prefix.Concat(File.ReadAllBytes(TestLib)).Concat(new byte[50]).ToArray());
		try
		{
			TypeLibrary lib = TypeLibrary.Load(dll);
			Assert.Equal("TestLib", lib.Name);
			Assert.Equal(lib.Types.Count, TypeLibrary.Load(TestLib).Types.Count);
		}
		finally
		{
			File.Delete(dll);
		}
	}

	[Fact]
	public void RejectsAFileThatIsNoTypeLibrary()
	{
		string file = Path.GetTempFileName();
		// The text begins with the signature letters, so the rejection has to come from what
		// follows them.
		File.WriteAllText(file, "MSFT but no type library here");
		try
		{
			NotATypeLibraryException e = Assert.Throws<NotATypeLibraryException>(() => TypeLibrary.Load(file));
			Assert.Contains("not a type library", e.Message);
		}
		finally
		{
			File.Delete(file);
		}
	}
}

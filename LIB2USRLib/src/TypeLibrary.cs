/*
 * Parses a type library image held wholly in memory. Load reads the file, and Read finds the MSFT
 * header anywhere in the bytes, so a library inside an executable's resource is found as well.
 * Read then records where each segment table lies and hands every type-info entry to ReadType.
 * ReadType, ReadFunction and ReadVariable build the Lib* objects, resolving names, strings, GUIDs,
 * references and type descriptions through NameAt, StringAt, GuidAt, HrefName and TypeName. All
 * those readers add the header position kept in start, so they give meaningful results only after
 * Read has set start and the segment offsets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LIB2USRLib
{
	/// <summary>
	/// TYPEKIND of a type in the library.
	/// </summary>
	public enum TypeKind
	{
		/// <summary>
		/// ReadType casts the low four bits of a type-info word to this enum, and LoadFromPath
		/// indexes a name array with it, so the numeric values must stay as they are.
		/// </summary>
		Enum		= 0,
		Record		= 1,
		Module		= 2,
		Interface	= 3,
		Dispatch	= 4,
		CoClass		= 5,
		Alias		= 6,
		Union		= 7
	}

	/// <summary>
	/// A reference to an interface: its name, whether it comes from another library, and the
	/// IMPLTYPEFLAGS it has in a coclass.
	/// </summary>
	public class InterfaceRef
	{
		public string	Name;
		/// <summary>
		/// True when either of the hreftype's two low bits is set, meaning HrefName resolved it
		/// through the import table instead of this file's type infos.
		/// </summary>
		public bool		Imported;
		/// <summary>
		/// Copied from the coclass reference record; a base interface always gets 0.
		/// </summary>
		public int		Flags;
	}

	public class LibParam
	{
		public string	Name;
		public string	Type;
		/// <summary>
		/// Raw flag word of the parameter entry; its low bits are the ParamFlags values.
		/// </summary>
		public ushort	Flags;
	}

	public class LibFunction
	{
		public string	Name;
		public int		MemberId;
		/// <summary>
		/// Four bits taken from the packed word of the function record.
		/// </summary>
		public short	InvokeKind;
		/// <summary>
		/// One of the CallingConventions names, or the number as text when it is past the end of
		/// that table.
		/// </summary>
		public string	CallingConvention;
		public ushort	Flags;
		public string	ReturnType;
		public string	HelpString;
		public uint		HelpContext;
		/// <summary>
		/// Stays 0 when the fixed part of the function record is too short to hold it; the two help
		/// fields above stay at their defaults the same way.
		/// </summary>
		public uint		HelpStringContext;
		public List<LibParam>	Params = new List<LibParam>();
	}

	public class LibVariable
	{
		public string	Name;
		public int		MemberId;
		public string	Type;
		public ushort	Flags;
		public string	HelpString;
		public uint		HelpContext;
		public uint		HelpStringContext;
		/// <summary> The value of a constant as text, null for other variables. </summary>
		public string	Value;
	}

	public class LibType
	{
		public TypeKind	Kind;
		public string	Name;
		public Guid		Guid;
		public uint		VersionMajor;
		public uint		VersionMinor;
		/// <summary>
		/// Low 16 bits of the type-info flags word; LoadFromPath hands them to setflags.
		/// </summary>
		public ushort	Flags;
		public string	HelpString;
		public uint		HelpContext;
		public uint		HelpStringContext;
		/// <summary> Base interface of an interface or dispinterface, null where there is none. </summary>
		public InterfaceRef	BaseInterface;
		/// <summary> The aliased type of an alias. </summary>
		public string	AliasType;
		/// <summary> DLL name of a module. </summary>
		public string	DllName;
		public List<LibFunction>	Functions = new List<LibFunction>();
		public List<LibVariable>	Variables = new List<LibVariable>();
		/// <summary> The interfaces of a coclass. </summary>
		public List<InterfaceRef>	Interfaces = new List<InterfaceRef>();
	}

	/// <summary>
	/// Raised for a file that holds no type library.
	/// </summary>
	public class NotATypeLibraryException : Exception
	{
		public NotATypeLibraryException(string path)
			: base("The file " + path + " is not a type library.")
		{
		}
	}

	/// <summary>
	/// A type library read from a MSFT format file: a .tlb/.olb, or a .dll/.ocx/.exe that holds
	/// one in its TYPELIB resource.
	/// </summary>
	public class TypeLibrary
	{
		public string	Name;
		public Guid		Guid;
		public uint		VersionMajor;
		public uint		VersionMinor;
		public int		Lcid;
		public string	HelpString;
		public uint		HelpContext;
		public string	HelpFile;
		public List<LibType>	Types = new List<LibType>();

		/// <summary>
		/// HrefName gives imported references with these GUIDs their usual names; any other
		/// imported GUID prints as GUID text.
		/// </summary>
		static readonly Guid IUnknownGuid	= new Guid("00000000-0000-0000-C000-000000000046");
		static readonly Guid IDispatchGuid	= new Guid("00020400-0000-0000-C000-000000000046");
		/// <summary>
		/// Indexed by a four-bit field of the function record; values 9 to 15 fall outside the
		/// table and print as numbers.
		/// </summary>
		static readonly string[] CallingConventions = { "fastcall", "cdecl", "pascal", "macpascal", "stdcall",
			"fpfastcall", "syscall", "mpwcdecl", "mpwpascal" };

		/// <summary>
		/// start is the offset of the MSFT header inside data; every offset the readers take is
		/// relative to it.
		/// </summary>
		byte[]	data;
		int		start;
		/// <summary>
		/// Segment offsets read from the segment directory in Read, each relative to start.
		/// </summary>
		int		typeInfoTab, importInfo, refTab, guidTab, nameTab, stringTab, typeDescTab, arrayDescTab, customData;

		/// <summary>
		/// The whole file is read at once; a file without the header throws
		/// NotATypeLibraryException, and file errors come straight from File.ReadAllBytes.
		/// </summary>
		public static TypeLibrary Load(string path)
		{
			TypeLibrary lib = new TypeLibrary();
			lib.Read(File.ReadAllBytes(path), path);
			return lib;
		}

		/// <summary>
		/// Reads at pos bytes past the header; a position beyond the data throws from BitConverter.
		/// </summary>
		int Int(int pos)
		{
			return BitConverter.ToInt32(data, start + pos);
		}

		short Short(int pos)
		{
			return BitConverter.ToInt16(data, start + pos);
		}

		/// <summary>
		/// Decodes with Encoding.Default, so characters outside ASCII depend on the platform's
		/// default encoding.
		/// </summary>
		string Chars(int pos, int length)
		{
			return Encoding.Default.GetString(data, start + pos, length);
		}

		/// <summary>
		/// A name entry keeps its length in the low byte of the int at +8 and its characters from
		/// +12; a negative offset means no name and yields "". Example: offset 0x20 reads the
		/// length at nameTab+0x28 and the text from nameTab+0x2C.
		/// </summary>
		string NameAt(int offset)
		{
			return offset < 0 ? "" : Chars(nameTab + offset + 12, Int(nameTab + offset + 8) & 0xFF);
		}

		/// <summary>
		/// A string entry is a 16-bit length followed by the characters; a negative offset yields
		/// "".
		/// </summary>
		string StringAt(int offset)
		{
			return offset < 0 ? "" : Chars(stringTab + offset + 2, Short(stringTab + offset) & 0xFFFF);
		}

		/// <summary>
		/// A negative offset yields Guid.Empty; otherwise the 16 bytes at that point of the GUID
		/// table are taken in the byte order Guid(byte[]) uses.
		/// </summary>
		Guid GuidAt(int offset)
		{
			if (offset < 0)
				return Guid.Empty;
			byte[] g = new byte[16];
			Array.Copy(data, start + guidTab + offset, g, 0, 16);
			return new Guid(g);
		}

		void Read(byte[] bytes, string path)
		{
			data = bytes;
			start = -1;
			// Byte-by-byte scan for "MSFT" followed by a fixed 32-bit value; the first match is
			// used, and no match throws below.
			for (int i = 0; i + 8 <= data.Length; i++)
				if (data[i] == 'M' && data[i+1] == 'S' && data[i+2] == 'F' && data[i+3] == 'T'
					&& BitConverter.ToInt32(data, i + 4) == 0x00010002)
				{
					start = i;
					break;
				}
			if (start < 0)
				throw new NotATypeLibraryException(path);

			int nrtypeinfos = Int(0x20);
			// The segment directory comes after the 0x54-byte header, 4 more bytes when header
			// flag 0x100 is set, and one 4-byte offset per type info. Example: 3 type infos with
			// the bit clear put it at 0x54 + 12 = 0x60.
			int seg = 0x54 + ((Int(0x14) & 0x100) != 0 ? 4 : 0) + 4 * nrtypeinfos;
			// Directory entries are 16 bytes apart and the first int of each is that segment's
			// offset; entries 2, 4 and 6 are not read.
			typeInfoTab		= Int(seg);
			importInfo		= Int(seg + 1*16);
			refTab			= Int(seg + 3*16);
			guidTab			= Int(seg + 5*16);
			nameTab			= Int(seg + 7*16);
			stringTab		= Int(seg + 8*16);
			typeDescTab		= Int(seg + 9*16);
			arrayDescTab	= Int(seg + 10*16);
			customData		= Int(seg + 11*16);

			Guid			= GuidAt(Int(0x08));
			Lcid			= Int(0x0C);
			// The version word holds the major number in its low 16 bits and the minor in the high
			// 16; ReadType splits each type's version the same way.
			VersionMajor	= (uint)Int(0x18) & 0xFFFF;
			VersionMinor	= (uint)Int(0x18) >> 16;
			HelpString		= StringAt(Int(0x24));
			HelpContext		= (uint)Int(0x2C);
			Name			= NameAt(Int(0x38));
			HelpFile		= StringAt(Int(0x3C));

			// Type-info entries are fixed 0x64-byte records laid end to end.
			for (int i = 0; i < nrtypeinfos; i++)
				Types.Add(ReadType(typeInfoTab + i * 0x64));
		}

		LibType ReadType(int ti)
		{
			LibType t = new LibType();
			// Only the low four bits carry the kind; the rest of the word is masked off.
			t.Kind				= (TypeKind)(Int(ti) & 0xF);
			t.Guid				= GuidAt(Int(ti + 0x2C));
			t.Flags				= (ushort)Int(ti + 0x30);
			t.Name				= NameAt(Int(ti + 0x34));
			t.VersionMajor		= (uint)Int(ti + 0x38) & 0xFFFF;
			t.VersionMinor		= (uint)Int(ti + 0x38) >> 16;
			t.HelpString		= StringAt(Int(ti + 0x3C));
			t.HelpStringContext	= (uint)Int(ti + 0x40);
			t.HelpContext		= (uint)Int(ti + 0x44);
			// datatype1 below means something different for each kind: a reference, a list head, a
			// type descriptor or a string offset.
			int cImplTypes		= Short(ti + 0x4C);
			int datatype1		= Int(ti + 0x54);

			switch (t.Kind)
			{
				case TypeKind.Interface:
				case TypeKind.Dispatch:
					// With no implemented types or a datatype1 of -1 BaseInterface stays null.
					if (cImplTypes > 0 && datatype1 != -1)
						t.BaseInterface = Reference(datatype1, 0);
					break;
				case TypeKind.CoClass:
					// Coclass references form a chain in the reference table: hreftype at +0,
					// flags at +4, offset of the next record at +12, with -1 ending it. The walk
					// also stops once cImplTypes references are read.
					for (int r = datatype1; r != -1 && t.Interfaces.Count < cImplTypes; r = Int(refTab + r + 12))
						t.Interfaces.Add(Reference(Int(refTab + r), Int(refTab + r + 4)));
					break;
				case TypeKind.Alias:
					t.AliasType = TypeName(datatype1);
					break;
				case TypeKind.Module:
					t.DllName = StringAt(datatype1);
					break;
			}

			int cElement	= Int(ti + 0x18);
			// Function count in the low 16 bits, variable count in the high 16. Example:
			// 0x00020005 gives 5 functions, 2 variables, n = 7.
			int nfuncs		= cElement & 0xFFFF;
			int nvars		= (cElement >> 16) & 0xFFFF;
			int n			= nfuncs + nvars;
			if (n == 0)
				return t;
			// The member area begins with its own length; that many bytes after the length word
			// come three arrays of n ints: member ids, name offsets, record offsets.
			int mem			= Int(ti + 0x04);
			int arrays		= mem + Int(mem) + 4;
			for (int k = 0; k < n; k++)
			{
				// Record offsets count from the first record, 4 bytes past mem. Functions come
				// first in all three arrays, so k below nfuncs is a function.
				int rec		= mem + 4 + Int(arrays + 4 * (2 * n + k));
				int id		= Int(arrays + 4 * k);
				string name	= NameAt(Int(arrays + 4 * (n + k)));
				if (k < nfuncs)
					t.Functions.Add(ReadFunction(rec, id, name));
				else
					t.Variables.Add(ReadVariable(rec, id, name));
			}
			return t;
		}

		LibFunction ReadFunction(int rec, int id, string name)
		{
			LibFunction f = new LibFunction();
			f.Name			= name;
			f.MemberId		= id;
			f.ReturnType	= TypeName(Int(rec + 0x04));
			f.Flags			= (ushort)Int(rec + 0x08);
			int packed		= Int(rec + 0x10);
			// Bits 3-6 of the packed word are the invoke kind and bits 8-11 the calling
			// convention.
			f.InvokeKind	= (short)((packed >> 3) & 0xF);
			int cc			= (packed >> 8) & 0xF;
			f.CallingConvention = cc < CallingConventions.Length ? CallingConventions[cc] : cc.ToString();
			int nparams		= Short(rec + 0x14);
			// Only the low 16 bits of the first word are the record length.
			int reclen		= Int(rec) & 0xFFFF;
			// 12-byte parameter entries fill the end of the record, with 4 more bytes each when
			// bit 0x1000 is set; the rest is the fixed part, whose size decides which optional
			// fields exist. Example: reclen 0x3C, 2 parameters, bit clear gives 0x24, so help
			// context and help string are read but not the help string context.
			int fixedlen	= reclen - nparams * 12 - ((packed & 0x1000) != 0 ? nparams * 4 : 0);
			if (fixedlen >= 0x1C)
				f.HelpContext = (uint)Int(rec + 0x18);
			if (fixedlen >= 0x20)
				f.HelpString = StringAt(Int(rec + 0x1C));
			if (fixedlen >= 0x30)
				f.HelpStringContext = (uint)Int(rec + 0x2C);
			for (int p = 0; p < nparams; p++)
			{
				// Parameter p is the p-th 12-byte entry counted back from the record end: type,
				// name offset, flags.
				int pos			= rec + reclen - 12 * (nparams - p);
				LibParam lp		= new LibParam();
				lp.Type			= TypeName(Int(pos));
				lp.Name			= NameAt(Int(pos + 4));
				lp.Flags		= (ushort)Int(pos + 8);
				f.Params.Add(lp);
			}
			return f;
		}

		LibVariable ReadVariable(int rec, int id, string name)
		{
			LibVariable v = new LibVariable();
			v.Name		= name;
			v.MemberId	= id;
			v.Type		= TypeName(Int(rec + 0x04));
			v.Flags		= (ushort)Int(rec + 0x08);
			// Only the low byte is the length here, unlike the 16 bits of a function record.
			int reclen	= Int(rec) & 0xFF;
			if (reclen >= 0x18)
				v.HelpContext = (uint)Int(rec + 0x14);
			if (reclen >= 0x1C)
				v.HelpString = StringAt(Int(rec + 0x18));
			if (reclen >= 0x28)
				v.HelpStringContext = (uint)Int(rec + 0x24);
			// Kind 2 is a constant, whose value word goes to ConstantValue; other variables keep
			// Value null.
			if (Short(rec + 0x0C) == 2)
				v.Value = ConstantValue(Int(rec + 0x10));
			return v;
		}

		string ConstantValue(int v)
		{
			// A negative word holds the value itself in its low 26 bits, printed unsigned:
			// 0x80000005 gives "5". Otherwise it is an offset in the custom-data segment to a
			// 16-bit variant type followed by the value.
			if (v < 0)
				return (v & 0x03FFFFFF).ToString();
			int pos = customData + v;
			switch (Short(pos))
			{
				case 4:		return BitConverter.ToSingle(data, start + pos + 2).ToString();
				case 5:		return BitConverter.ToDouble(data, start + pos + 2).ToString();
				// A string value has a 32-bit length after the type and its characters after that.
				case 8:		return Chars(pos + 6, Int(pos + 2));
				case 11:	return Short(pos + 2) != 0 ? "TRUE" : "FALSE";
				case 17:	return data[start + pos + 2].ToString();
				case 18:	return ((ushort)Short(pos + 2)).ToString();
				// Both unsigned 32-bit variant types print without a sign.
				case 19:
				case 23:	return ((uint)Int(pos + 2)).ToString();
				case 20:	return BitConverter.ToInt64(data, start + pos + 2).ToString();
				case 21:	return BitConverter.ToUInt64(data, start + pos + 2).ToString();
				case 2:		return Short(pos + 2).ToString();
				case 16:	return ((sbyte)data[start + pos + 2]).ToString();
				// Any other variant type is read as a signed 32-bit integer.
				default:	return Int(pos + 2).ToString();
			}
		}

		/// <summary>
		/// The interface that a hreftype names: one of this file, or an imported one.
		/// </summary>
		InterfaceRef Reference(int hreftype, int flags)
		{
			InterfaceRef r = new InterfaceRef();
			r.Flags		= flags;
			// Either low bit set sends HrefName to the import table.
			r.Imported	= (hreftype & 3) != 0;
			r.Name		= HrefName(hreftype);
			return r;
		}

		string HrefName(int hreftype)
		{
			if ((hreftype & 3) == 0)
				return NameAt(Int(typeInfoTab + (hreftype / 0x64) * 0x64 + 0x34));
			// The two low bits are flags, so they are cleared to get the import entry's offset.
			int imp = importInfo + (hreftype & ~3);
			// Without bit 0x10000 the int at +8 is printed as "#" and the number; with it, that
			// int is a GUID-table offset.
			if ((Int(imp) & 0x10000) == 0)
				return "#" + Int(imp + 8);
			Guid g = GuidAt(Int(imp + 8));
			if (g == IUnknownGuid)
				return "IUnknown";
			if (g == IDispatchGuid)
				return "IDispatch";
			return g.ToString();
		}

		/// <summary>
		/// The type as IDL writes it.
		/// </summary>
		string TypeName(int type)
		{
			// A negative descriptor is an inline base type in its low 12 bits; otherwise it is an
			// offset in the type-descriptor table.
			if (type < 0)
				return BaseTypeName(type & 0xFFF);
			int pos	= typeDescTab + type;
			int vt	= Short(pos) & 0xFFF;
			// b negative means a holds an inline base type; otherwise a is another descriptor
			// offset, which TypeName follows recursively.
			int a	= Short(pos + 4);
			int b	= Short(pos + 6);
			switch (vt)
			{
				case 26:
					return (b < 0 ? BaseTypeName(a & 0xFFF) : TypeName(a & 0xFFFF)) + "*";
				case 27:
					return "SAFEARRAY(" + (b < 0 ? BaseTypeName(a & 0xFFF) : TypeName(a & 0xFFFF)) + ")";
				case 29:
					// The two halves join into a hreftype: a 0x0064 with b 0 gives 0x64.
					return HrefName((a & 0xFFFF) | (b << 16));
				case 28:
				{
					// Array descriptor: element type at +0, its inline sign at +2, dimension count
					// at +4, then 8 bytes per dimension whose first int is printed. Example:
					// element long with 3 and 4 gives long[3][4].
					int ad		= arrayDescTab + (a & 0xFFFF);
					int elem	= Short(ad);
					string s	= Short(ad + 2) < 0 ? BaseTypeName(elem & 0xFFF) : TypeName(elem & 0xFFFF);
					int dims	= Short(ad + 4);
					for (int d = 0; d < dims; d++)
						s += "[" + Int(ad + 8 + 8 * d) + "]";
					return s;
				}
				default:
					// Any other variant type names a plain base type.
					return BaseTypeName(vt);
			}
		}

		static string BaseTypeName(int vt)
		{
			switch (vt)
			{
				case 2:		return "short";
				case 3:		return "long";
				case 4:		return "float";
				case 5:		return "double";
				case 6:		return "CURRENCY";
				case 7:		return "DATE";
				case 8:		return "BSTR";
				case 9:		return "IDispatch*";
				case 10:	return "SCODE";
				case 11:	return "VARIANT_BOOL";
				case 12:	return "VARIANT";
				case 13:	return "IUnknown*";
				case 14:	return "DECIMAL";
				case 16:	return "char";
				case 17:	return "unsigned char";
				case 18:	return "unsigned short";
				case 19:	return "unsigned long";
				case 20:	return "int64";
				case 21:	return "uint64";
				case 22:	return "int";
				case 23:	return "unsigned int";
				case 24:	return "void";
				case 25:	return "HRESULT";
				case 30:	return "LPSTR";
				case 31:	return "LPWSTR";
				// Unknown codes print as VT_ and the number instead of failing.
				default:	return "VT_" + vt;
			}
		}
	}
}

// Stand-in for type library registration (RegisterTypeLib, as an installer or a registration tool
// calls it on Windows), which this machine has not: it reads the type library file it is given with
// LIB2USRLib and writes the HKEY_CLASSES_ROOT\TypeLib entry that RegistryForm lists, in the
// registry Mono uses.
using System;
using System.IO;
using LIB2USRLib;
using Microsoft.Win32;

namespace RegTlb
{
	class RegTypeLib
	{
		/// <summary>
		/// TypeLib\{GUID}\major.minor (hex) holds the help string, or the name where there is none;
		/// under it, lcid (hex)\win32 holds the file's full path.
		/// </summary>
		static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("usage: regtlb <type library file>");
				return 2;
			}
			string path = Path.GetFullPath(args[0]);
			TypeLibrary lib;
			try
			{
				lib = TypeLibrary.Load(path);
			}
			catch (Exception e) when (e is NotATypeLibraryException || e is IOException)
			{
				Console.Error.WriteLine(e.Message);
				return 1;
			}
			string guid = lib.Guid.ToString("B").ToUpper();
			using (RegistryKey version = Registry.ClassesRoot.CreateSubKey(string.Format(@"TypeLib\{0}\{1:x}.{2:x}", guid, lib.VersionMajor, lib.VersionMinor)))
			{
				version.SetValue("", string.IsNullOrEmpty(lib.HelpString) ? lib.Name : lib.HelpString);
				using (RegistryKey win32 = version.CreateSubKey(string.Format(@"{0:x}\win32", lib.Lcid)))
					win32.SetValue("", path);
			}
			Console.WriteLine("Registered " + lib.Name + " " + guid + " from " + path);
			return 0;
		}
	}
}

using System;

namespace LIB2USRLib
{
	/// <summary>
	/// PARAMFLAGS bits of a parameter, as the type library stores them.
	/// </summary>
	[Flags]
	public enum ParamFlags
	{
		PARAMFLAG_FIN		= 1,
		PARAMFLAG_FOUT		= 2,
		PARAMFLAG_FLCID		= 4,
		PARAMFLAG_FRETVAL	= 8
	}
}

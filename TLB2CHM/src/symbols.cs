using System.Collections;
using System.Windows.Forms;


/// <summary>
/// Summary description for symbols.
/// </summary>
internal class Symbols
{
	internal static Hashtable PrimaryTable;
	internal static Hashtable SecondaryTable;
}

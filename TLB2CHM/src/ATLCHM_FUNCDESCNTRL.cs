namespace TLB2CHM
{
	/// <summary>
	/// Invoke kinds of a method as FindForm names them; the values are those MethodInfo.setupdialog
	/// labels the same way.
	/// </summary>
	public class ATLCHM_FUNCDESCNTRL
	{
		public const short INVOKE_FUNC				= 0;
		public const short INVOKE_EVENTFUNC			= 1;
		public const short INVOKE_PROPERTYGET		= 2;
		public const short INVOKE_PROPERTYPUT		= 4;
		public const short INVOKE_PROPERTYPUTREF	= 8;
	}
}

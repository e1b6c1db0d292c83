/*
 * Gives the type-library item classes a common base. BaseInfo holds the boolean attribute fields,
 * remarks and a short description, and requires gettype, setupdialog and toIDL. Info supplies
 * neutral defaults for all three and decodes ushort flag words into the boolean fields, one bit
 * per field. Its types enum lists kind codes that some subclasses return from gettype.
 */
using System;
using Microsoft.Win32;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace TLB2CHM
{
	public abstract class BaseInfo
	{
		public bool appobject;
		public bool	cancreate;
		public bool licensed;
		public bool predefined;
		public bool hidden;
		public bool control;
		public bool dual;
		public bool nonext;
		public bool olea;
		public bool restricted;
		public bool aggreg;
		public bool replace;
		public bool dispatch;
		public bool reverse;
		public bool proxy;
		public bool source;
		public bool bindable;
		public bool requestedit;
		public bool displaybindable;
		public bool defaultbindable;
		public bool defaultcollectionelem;
		public bool uidefault;
		public bool nonbrowsable;
		public bool immediatebindable;
		public bool read_only;

		public string remarks;
		public string shortdesc;

		abstract public int gettype();
		abstract public int setupdialog(GlavniProzor GP);
		abstract public StringCollection toIDL();

	}

	public class Info : BaseInfo
	{
		/// <summary>
		/// The kind codes that gettype, FindType and the See Also switches use.
		/// </summary>
		public enum types
		{
			interf		= 3,
			structure	= 4,
			alias		= 5,
			enums		= 7,
			union		= 16
		}

		/// <summary>
		/// Both text fields start as empty strings instead of null.
		/// </summary>
		public Info()
		{
			remarks = shortdesc = "";
		}
		override public int gettype() {return 0;}
		override public int setupdialog(GlavniProzor GP) {return 0;}
		/// <summary>
		/// Maps bits 0 to 14 of the flag word onto fifteen fields, one bit each, and ignores bit
		/// 15. Example: Flags 0x0042 has bits 1 and 6 set, so cancreate and dual become true and
		/// the other thirteen become false.
		/// </summary>
		public int setflags(ushort Flags)
		{
			appobject = (Flags & (1<<0))==0 ? false : true;
			cancreate = (Flags & (1<<1))==0 ? false : true;
			licensed = (Flags & (1<<2))==0 ? false : true;
			predefined = (Flags & (1<<3))==0 ? false : true;
			hidden = (Flags & (1<<4))==0 ? false : true;
			control = (Flags & (1<<5))==0 ? false : true;
			dual = (Flags & (1<<6))==0 ? false : true;
			nonext = (Flags & (1<<7))==0 ? false : true;
			olea = (Flags & (1<<8))==0 ? false : true;
			restricted = (Flags & (1<<9))==0 ? false : true;
			aggreg = (Flags & (1<<10))==0 ? false : true;
			replace = (Flags & (1<<11))==0 ? false : true;
			dispatch = (Flags & (1<<12))==0 ? false : true;
			reverse = (Flags & (1<<13))==0 ? false : true;
			proxy = (Flags & (1<<14))==0 ? false : true;
			return 0;
		}
		/// <summary>
		/// Reads a second word with a different layout, bits 0 to 12. It also writes hidden,
		/// restricted and replace, which setflags writes too, so whichever of the two runs last
		/// decides those three. Every other field is left as it was.
		/// </summary>
		public int setflags2(ushort Flags)
		{
			read_only = (Flags & (1<<0))==0 ? false : true;
			source = (Flags & (1<<1))==0 ? false : true;
			bindable = (Flags & (1<<2))==0 ? false : true;
			requestedit = (Flags & (1<<3))==0 ? false : true;
			displaybindable = (Flags & (1<<4))==0 ? false : true;
			defaultbindable = (Flags & (1<<5))==0 ? false : true;
			hidden = (Flags & (1<<6))==0 ? false : true;
			restricted = (Flags & (1<<7))==0 ? false : true;
			defaultcollectionelem = (Flags & (1<<8))==0 ? false : true;
			uidefault = (Flags & (1<<9))==0 ? false : true;
			nonbrowsable = (Flags & (1<<10))==0 ? false : true;
			replace = (Flags & (1<<11))==0 ? false : true;
			immediatebindable = (Flags & (1<<12))==0 ? false : true;
			return 0;
		}
		override public StringCollection toIDL()
		{
			return new StringCollection();
		}
	}
}

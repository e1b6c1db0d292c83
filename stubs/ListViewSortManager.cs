// Stand-in for the outside ListViewSortManager component, which no package registry serves: the
// members that TLB2CHM calls, sorting a ListView by the text of a clicked column.
using System;
using System.Collections;
using System.Windows.Forms;

namespace TLB2CHM
{
	/// <summary>
	/// Sorts the rows of a ListView by one column; a second Sort of the same column reverses the order.
	/// The forms call Sort from their own ColumnClick handlers.
	/// </summary>
	public class ListViewSortManager
	{
		ListView	list;
		Type[]		sorters;
		int			column = -1;
		bool		ascending;

		/// <param name="sorters">one comparer type a column, made with (column, ascending)</param>
		public ListViewSortManager(ListView list, params Type[] sorters)
		{
			this.list		= list;
			this.sorters	= sorters;
		}

		public void Sort(int column)
		{
			ascending		= column == this.column ? !ascending : true;
			this.column		= column;
			list.ListViewItemSorter = (IComparer)Activator.CreateInstance(sorters[column], column, ascending);
			list.Sort();
		}
	}

	/// <summary>
	/// Compares two rows by the text of one column.
	/// </summary>
	public class ListViewTextSort : IComparer
	{
		int		column;
		bool	ascending;

		public ListViewTextSort(int column, bool ascending)
		{
			this.column		= column;
			this.ascending	= ascending;
		}

		public int Compare(object x, object y)
		{
			int c = String.Compare(Text((ListViewItem)x), Text((ListViewItem)y), StringComparison.CurrentCultureIgnoreCase);
			return ascending ? c : -c;
		}

		string Text(ListViewItem item)
		{
			return column < item.SubItems.Count ? item.SubItems[column].Text : "";
		}
	}
}

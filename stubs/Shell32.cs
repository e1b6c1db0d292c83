// Stand-in for the Shell32 COM library, which is not on this machine: the members that TLB2CHM
// calls, browsing for a folder with the Windows Forms folder browser.
using System.IO;
using System.Windows.Forms;

namespace Shell32
{
	public interface IShellDispatch
	{
		/// <summary> The folder the user picked, or null when the browse was cancelled. </summary>
		Folder BrowseForFolder(int hwnd, string title, int options, object rootFolder);
	}

	public class ShellClass : IShellDispatch
	{
		public Folder BrowseForFolder(int hwnd, string title, int options, object rootFolder)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.Description = title;
				if (dialog.ShowDialog() != DialogResult.OK)
					return null;
				return new Folder(dialog.SelectedPath);
			}
		}
	}

	public class Folder
	{
		string path;

		public Folder(string path)
		{
			this.path = path;
		}

		/// <summary> The display name: the last part of the path. </summary>
		public string Title
		{
			get { return Path.GetFileName(path); }
		}

		public Folder ParentFolder
		{
			get { return new Folder(Path.GetDirectoryName(path)); }
		}

		/// <summary> The item of this folder with that name; a missing one raises FileNotFoundException. </summary>
		public FolderItem ParseName(string name)
		{
			string item = Path.Combine(path, name);
			if (!File.Exists(item) && !Directory.Exists(item))
				throw new FileNotFoundException("No such item", item);
			return new FolderItem(item);
		}
	}

	public class FolderItem
	{
		public string Path;

		public FolderItem(string path)
		{
			Path = path;
		}
	}
}

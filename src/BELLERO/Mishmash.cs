/*
 * Small helpers for WinForms and the Windows shell: a disposable guard that pairs
 * TreeView.BeginUpdate with EndUpdate, a TimeSpan formatter, and lookups into the system
 * small-icon image list through SHGetFileInfo. The icon-index methods return -1 when the shell
 * call fails, so callers must check before using the index.
 */
using System;
using System.Windows.Forms;

namespace BELLERO
{
	/// <summary>
	/// Meant for a using block: the constructor suspends tree repainting and Dispose resumes it, so
	/// painting stays off until the instance is disposed.
	/// </summary>
	public class TreeViewBeginUpdate : IDisposable
	{
		private TreeView treeView;

		public TreeViewBeginUpdate(TreeView treeView)
		{
			this.treeView = treeView;
			treeView.BeginUpdate();
		}

		public void Dispose()
		{
			treeView.EndUpdate();
		}
	}

	//----------------------------------------------------------------

	public class TimeUtil
	{
		/// <summary>
		/// Leading zero units are dropped but seconds are always written. For example, 1 h 0 min 5
		/// s gives "1" + hours + "5" + seconds, with no minutes. Units are joined with no
		/// separator, so any spacing must be in the suffix strings.
		/// </summary>
		public static string ToString(TimeSpan ts, string day, string hours, string minutes, string seconds)
		{
			System.Text.StringBuilder b = new System.Text.StringBuilder();

			if(ts.Days > 0)
			{
				b.Append(ts.Days + day);
			}

			if(ts.Hours > 0)
			{
				b.Append(ts.Hours + hours);
			}

			if(ts.Minutes > 0)
			{
				b.Append(ts.Minutes + minutes);
			}

			b.Append(ts.Seconds + seconds);
			return b.ToString();
		}

		public static string ToString(TimeSpan ts)
		{
			return ToString(ts, Properties.Resources.StringRemainDays, Properties.Resources.StringRemainHours, Properties.Resources.StringRemainMinutes, Properties.Resources.StringRemainSeconds);
		}

		public static uint Tick()
		{
			int t = Environment.TickCount;

			if(t < 0)
			{
				return (uint)(t + Int32.MaxValue + 1);
			}
			else
			{
				return (uint)(t + Int32.MaxValue + 1);
			}
		}
	}

	//----------------------------------------------------------------

	public class SystemImageList
	{
		public static IntPtr GetImageList()
		{
			SHGFI flags = SHGFI.SYSICONINDEX | SHGFI.SMALLICON;
			SHFILEINFO info = new SHFILEINFO();
			return ShellApi.SHGetFileInfo(IntPtr.Zero, 0, ref info, flags);
		}

		public static int GetIconIndex(IntPtr pidl, SHGFI flags)
		{
			flags |= SHGFI.SYSICONINDEX | SHGFI.PIDL;
			SHFILEINFO info = new SHFILEINFO();
			IntPtr ret = ShellApi.SHGetFileInfo(pidl, 0, ref info, flags);

			if(ret == IntPtr.Zero)
			{
				return -1;
			}
			else
			{
				return info.iIcon;
			}
		}

		/// <summary>
		/// USEFILEATTRIBUTES makes the shell choose the icon from the name's extension and the
		/// given attributes, so path need not exist on disk.
		/// </summary>
		public static int GetVirtualIconIndex(string path, FILE_ATTRIBUTE attr, bool isOpen)
		{
			SHGFI flags = SHGFI.SYSICONINDEX | SHGFI.USEFILEATTRIBUTES;

			if(isOpen)
			{
				flags |= SHGFI.OPENICON;
			}

			SHFILEINFO info = new SHFILEINFO();
			IntPtr ret = ShellApi.SHGetFileInfo(path, attr, ref info, flags);

			if(ret == IntPtr.Zero)
			{
				return -1;
			}
			else
			{
				return info.iIcon;
			}
		}

		public static int GetVirtualIconIndex(string path, bool isOpen)
		{
			return GetVirtualIconIndex(path, FILE_ATTRIBUTE.NORMAL, isOpen);
		}

		public static int GetUnknownFileIconIndex()
		{
			return GetVirtualIconIndex("A", false);
		}

		public static int GetFolderIconIndex(bool isOpen)
		{
			return GetVirtualIconIndex("A", FILE_ATTRIBUTE.DIRECTORY, isOpen);
		}

		public static int GetUrlIconIndex()
		{
			return GetVirtualIconIndex("a.html", false);
		}
	}
}

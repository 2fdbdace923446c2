// Stand-in for the ShellLink shortcut writer (a wrapper of the Windows IShellLink COM object)
// that CharacterSetTreeNode.cs uses for "Create desktop shortcut"; that library is not available
// here. Only the members CharacterSetTreeNode.cs uses. Save() writes a plain text shortcut in the
// desktop-entry style (target, arguments, working folder, description, icon) at ShortCutFile;
// the icons are read with the framework's Icon.ExtractAssociatedIcon.
using System;
using System.Drawing;
using System.IO;
using System.Text;

namespace ISBoxer_Toolkit.Utils
{
	public class ShellLink : IDisposable
	{
		/// <summary>
		/// How the started program's window is shown (the Windows SW_ value)
		/// </summary>
		public enum LinkDisplayMode
		{
			edmNormal = 1,
		}

		public ShellLink()
		{
			DisplayMode = LinkDisplayMode.edmNormal;
		}

		public string ShortCutFile { get; set; }
		public string Target { get; set; }
		public string Arguments { get; set; }
		public string WorkingDirectory { get; set; }
		public string Description { get; set; }
		public LinkDisplayMode DisplayMode { get; set; }
		public string IconPath { get; set; }
		public int IconIndex { get; set; }

		/// <summary>
		/// The icon at IconIndex of the IconPath file, or null if there is none. The framework
		/// gives only a file's first icon, so any other index has none.
		/// </summary>
		public Icon LargeIcon
		{
			get
			{
				if (IconIndex != 0 || string.IsNullOrEmpty(IconPath) || !File.Exists(IconPath))
					return null;
				try
				{
					return Icon.ExtractAssociatedIcon(IconPath);
				}
				catch
				{
					return null;
				}
			}
		}

		public Icon SmallIcon
		{
			get
			{
				Icon large = LargeIcon;
				if (large == null)
					return null;
				try
				{
					return new Icon(large, 16, 16);
				}
				catch
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Writes the shortcut file, replacing one that is there
		/// </summary>
		public void Save()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("[Desktop Entry]");
			sb.AppendLine("Type=Application");
			sb.AppendLine("Name=" + Path.GetFileNameWithoutExtension(ShortCutFile));
			if (!string.IsNullOrEmpty(Description))
				sb.AppendLine("Comment=" + Description);
			sb.AppendLine("Exec=\"" + Target + "\"" + (string.IsNullOrEmpty(Arguments) ? "" : " " + Arguments));
			if (!string.IsNullOrEmpty(WorkingDirectory))
				sb.AppendLine("Path=" + WorkingDirectory);
			if (!string.IsNullOrEmpty(IconPath))
				sb.AppendLine("Icon=" + IconPath + "," + IconIndex);
			sb.AppendLine("ShowCommand=" + (int)DisplayMode);
			File.WriteAllText(ShortCutFile, sb.ToString(), new UTF8Encoding(false));
		}

		public void Dispose()
		{
		}
	}
}

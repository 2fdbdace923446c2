// Stand-in for the ZipStorer zip reader that RSSWatcher.cs calls as
// System.IO.Compression.ZipStorer, which is not available here. Only the members RSSWatcher.cs
// uses: Open(path, access), ReadCentralDir() giving entries with FilenameInZip, and
// ExtractFile(entry, encoding, out text). The reading is handed on to the framework's
// System.IO.Compression.ZipArchive.
using System.Collections.Generic;
using System.Text;

namespace System.IO.Compression
{
	public class ZipStorer : IDisposable
	{
		/// <summary>
		/// One file in the archive
		/// </summary>
		public struct ZipFileEntry
		{
			public string FilenameInZip;
		}

		private ZipArchive Archive;

		private ZipStorer(ZipArchive archive)
		{
			this.Archive = archive;
		}

		public static ZipStorer Open(string filename, FileAccess access)
		{
			FileStream stream = new FileStream(filename, FileMode.Open, access, FileShare.Read);
			try
			{
				return new ZipStorer(new ZipArchive(stream, ZipArchiveMode.Read, false));
			}
			catch
			{
				stream.Dispose();
				throw;
			}
		}

		/// <summary>
		/// The files in the archive, in the order of its central directory
		/// </summary>
		public List<ZipFileEntry> ReadCentralDir()
		{
			List<ZipFileEntry> result = new List<ZipFileEntry>();
			foreach (ZipArchiveEntry entry in this.Archive.Entries)
			{
				result.Add(new ZipFileEntry() { FilenameInZip = entry.FullName });
			}
			return result;
		}

		/// <summary>
		/// Reads one file of the archive as text in the given encoding. False if the archive has no
		/// such file or it cannot be read.
		/// </summary>
		public bool ExtractFile(ZipFileEntry zfe, Encoding encoding, out string text)
		{
			text = null;
			ZipArchiveEntry entry = this.Archive.GetEntry(zfe.FilenameInZip);
			if (entry == null)
				return false;
			try
			{
				using (Stream stream = entry.Open())
				using (StreamReader reader = new StreamReader(stream, encoding))
				{
					text = reader.ReadToEnd();
				}
				return true;
			}
			catch (InvalidDataException)
			{
				return false;
			}
			catch (IOException)
			{
				return false;
			}
		}

		public void Dispose()
		{
			if (this.Archive != null)
			{
				this.Archive.Dispose();
				this.Archive = null;
			}
		}
	}
}

/*
 * Holds version information for the running build and checks a web endpoint for a newer one,
 * offering to download and run an installer when one is found. UpdateChecker and Downloader share
 * a lock-guarded flag, so only one check or download runs at a time and a second caller returns at
 * once. UpdateCheckOnly fetches the server's XML and deserializes it into LatestVersion. Setting
 * LatestVersion, including to null on failure, raises LatestVersionUpdated. GatedUpdateChecker
 * compares LatestVersion with CurrentVersion through IsNewerThan and shows UpdateForm only when
 * the gap reaches MinVersionDifference.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Threading;
using ISBoxer_Toolkit.Forms;
using System.Diagnostics;

namespace ISBoxer_Toolkit
{
	public class ISBoxerVersionInfo
	{
		#region FORCE TLS1.2 FOR MICROSOFT ONLY!!
#pragma warning disable 0169, 0219
		[XmlIgnore]
		private const System.Security.Authentication.SslProtocols _Tls12 = System.Security.Authentication.SslProtocols.Tls12;
		[XmlIgnore]
		private const SecurityProtocolType Tls12 = SecurityProtocolType.Tls12;
#pragma warning restore 0169, 0219
		#endregion

		/// <summary>
		/// Smallest gap that makes GatedUpdateChecker offer an update; with Minor, a newer version
		/// that differs only in Date or Revision is not offered.
		/// </summary>
		static public VersionDifference MinVersionDifference = VersionDifference.Minor;
		/// <summary>
		/// The values are ordered so that a plain &gt;= compares sizes of gap: Older &lt; None &lt;
		/// Revision &lt; Date &lt; Minor &lt; Major.
		/// </summary>
		public enum VersionDifference
		{
			Older = -1,
			None = 0,
			Revision = 1,
			Date = 2,
			Minor = 3,
			Major = 4,
		}
		// Where the update check asks for the latest version (appSettings "UpdateCheckURL" of the program's config)
		static public string UpdateCheckURL = System.Configuration.ConfigurationSettings.AppSettings["UpdateCheckURL"] ?? "https://updates.example/downloads/mods/ISBoxerVersionInfo.php";
		static private object UpdateSync = new object();
		static bool CheckingUpdates = false;
		/// <summary>
		/// Describes the running build; when VersionString is set, IsNewerThan compares the dotted
		/// version strings instead of the build numbers.
		/// </summary>
		static public ISBoxerVersionInfo CurrentVersion = new ISBoxerVersionInfo()
		{
			BuildNumber = 42,
			BuildNumberMinor = 0,
			VersionString = AboutISBoxer.AssemblyVersion,
			UpdateURL = "http://downloads.example/downloads/mods/ISBoxerSuite.41.exe",
			Message = "ISBoxer 41.1.0506.1 - http://product.example/wiki/ISBoxer_41\r\n    * ISBoxer 41 is finally here!\r\n    * Menus are the new Click Bars! A new Standard Menu for MMO players is ready for you to overlay on your Action Bar!\r\n    * The new Quick Setup Wizard is the new Quick Setup Wizard! Improved CPU Strategy recommendations, configuration styles for different types of games, and more!\r\n    * The in-game ISBoxer Control Panel and other widgets have a sexy new skin!\r\n"
		};
		static private ISBoxerVersionInfo _LatestVersion = null;
		static public ISBoxerVersionInfo LatestVersion
		{
			get
			{
				return _LatestVersion;
			}
			// The event fires on every assignment, with null sender and args, even when the new
			// value is null.
			set
			{
				_LatestVersion = value;
				if (LatestVersionUpdated != null)
				{
					LatestVersionUpdated(null, null);
				}
			}
		}
		static public event EventHandler LatestVersionUpdated;

		public uint BuildNumber
		{
			get;
			set;
		}
		public uint BuildNumberMinor
		{
			get;
			set;
		}
		public string VersionString
		{
			get;
			set;
		}
		public string UpdateURL
		{
			get;
			set;
		}
		public string Message
		{
			get;
			set;
		}

		/// <summary>
		/// Writes this instance to the file as XML, overwriting it, and shows the exception and
		/// returns false on any error.
		/// </summary>
		public bool Store(string filename)
		{
			try
			{
				XmlSerializer ser = new XmlSerializer(this.GetType());
				using (TextWriter writer = new StreamWriter(filename, false))
				{
					ser.Serialize(writer, this);
				}
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
				return false;
			}
		}

		/// <summary>
		/// Returns at once if another check or download holds the flag; every exception is
		/// swallowed, so the flag is always cleared afterwards.
		/// </summary>
		static public void UpdateChecker()
		{
			lock (UpdateSync)
			{
				if (CheckingUpdates)
				{
					return;
				}
				CheckingUpdates = true;
			}
			try
			{
				GatedUpdateChecker();
			}
			catch
			{ }
			CheckingUpdates = false;
		}

		/// <summary>
		/// Reuses the last LatestVersion without checking again, and only downloads when the user
		/// accepts the dialog.
		/// </summary>
		static public void Downloader()
		{
			lock (UpdateSync)
			{
				if (CheckingUpdates)
				{
					return;
				}
				CheckingUpdates = true;
			}
			try
			{
				UpdateForm dialog = new UpdateForm(LatestVersion);
				if (dialog.ShowDialog() != DialogResult.OK)
				{
					CheckingUpdates = false;
					return;
				}
				DownloadAndUpdate();
			}
			catch
			{ }
			CheckingUpdates = false;
		}

		static public void UpdateCheckOnly()
		{
			// Sets TLS 1.2 process-wide for WebClient requests before the request is made.
			System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
			using (WebClient cli = new WebClient())
			{
				try
				{
					string updateString = null;
					// Still false when the catch runs, so a failed request is retried exactly once
					// after 500 ms; a second WebException reaches the outer catch.
					bool firstTry = false;
					try
					{
						updateString = cli.DownloadString(
							UpdateCheckURL + "?version=" + ISBoxerVersionInfo.CurrentVersion.BuildNumber.ToString() + "&minor=" + ISBoxerVersionInfo.CurrentVersion.BuildNumberMinor.ToString());
					}
					catch (WebException)
					{
						if (!firstTry)
						{
							firstTry = true;
							System.Threading.Thread.Sleep(500);
							updateString = cli.DownloadString(
								UpdateCheckURL + "?version=" + ISBoxerVersionInfo.CurrentVersion.BuildNumber.ToString() + "&minor=" + ISBoxerVersionInfo.CurrentVersion.BuildNumberMinor.ToString());
						}
						else
						{
							throw;
						}
					}
					if (string.IsNullOrEmpty(updateString))
					{
						MessageBox.Show("updateString is null or empty");
						// Every failure path leaves LatestVersion null, which callers read as "no
						// update information".
						LatestVersion = null;
						return;
					}
					XmlSerializer ser = new XmlSerializer(typeof(ISBoxerVersionInfo));
					using (TextReader reader = new StringReader(updateString))
					{
						LatestVersion = (ISBoxerVersionInfo)ser.Deserialize(reader);
						return;
					}
				}
				catch (WebException wex)
				{
					MessageBox.Show(wex.ToString());
					LatestVersion = null;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.ToString());
					LatestVersion = null;
				}
			}
		}

		static void DownloadAndUpdate()
		{
			var latest = LatestVersion;
			if (latest == null)
			{
				return;
			}
			try
			{
				// Removes an older installer left in the working directory; a missing or locked
				// file is ignored here.
				System.IO.File.Delete("ISBoxerSuiteUpdater.exe");
			}
			catch
			{ }
			using (WebClient cli = new WebClient())
			{
				try
				{
					cli.DownloadFile(LatestVersion.UpdateURL, "ISBoxerSuiteUpdater.exe");
					// Starts the installer silently, with the program's folder as the install
					// target; if it starts, the main form is closed through BeginInvoke so that
					// Close runs on the UI thread.
					var p = Process.Start("ISBoxerSuiteUpdater.exe", "/S /D=" + Program.ISBoxerPath);
					if (p != null)
					{
						Program.MainForm.BeginInvoke(new MethodInvoker(Program.MainForm.Close));
					}
				}
				catch
				{
					MessageBox.Show("Update failed. You can download and install the update manually from the ISBoxer web site.");
				}
			}
		}

		static void GatedUpdateChecker()
		{
			ISBoxerVersionInfo v = null;
			// Only when the executable runs from one of these build output folders is the current
			// version written out as XML.
			if (Application.ExecutablePath.Contains(@"C:\BuildRoot\ISBoxer Toolkit\ISBoxer Toolkit 2\bin\Release")
				|| Application.ExecutablePath.Contains(@"C:\BuildShared\ISBoxer\bin\Release"))
			{
				CurrentVersion.Store("ISBoxerSuite.CurrentVersion.XML");
			}
			UpdateCheckOnly();
			v = LatestVersion;
			if (v == null)
			{
				return;
			}
			if (v.IsNewerThan(CurrentVersion) >= MinVersionDifference)
			{
				UpdateForm dialog = new UpdateForm(LatestVersion);
				if (dialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				DownloadAndUpdate();
			}
		}

		/// <summary>
		/// Parses exactly four dot-separated integers. On a null string the result is null.
		/// Otherwise parsing stops at the first bad or missing token and leaves the rest at 0, so
		/// "41.1" gives [41,1,0,0] and "41.1.0506.1" gives [41,1,506,1].
		/// </summary>
		static public int[] VersionStringToArray(String versionString)
		{
			int[] ints = null;
			try
			{
				String[] toks = versionString.Split('.');
				ints = new int[4];
				for (int j = 0; j < 4; ++j)
				{
					ints[j] = Int32.Parse(toks[j]);
				}
			}
			catch
			{ }
			return ints;
		}
		public VersionDifference IsNewerThan(int me, int other, VersionDifference ifNewer)
		{
			if (me == other)
			{
				return VersionDifference.None;
			}
			return (me > other) ? ifNewer : VersionDifference.Older;
		}
		/// <summary>
		/// Compares the parts from left to right and the first part that differs decides the
		/// result. For example, 41.1.0506.1 against 41.0.0101.9 returns Minor. A lower part returns
		/// Older at any level.
		/// </summary>
		public VersionDifference IsNewerThan(String otherVersionString)
		{
			int[] me = VersionStringToArray(VersionString);
			int[] other = VersionStringToArray(otherVersionString);
			VersionDifference ret = IsNewerThan(me[0], other[0], VersionDifference.Major);
			if (ret != VersionDifference.None)
			{
				return ret;
			}
			ret = IsNewerThan(me[1], other[1], VersionDifference.Minor);
			if (ret != VersionDifference.None)
			{
				return ret;
			}
			ret = IsNewerThan(me[2], other[2], VersionDifference.Date);
			if (ret != VersionDifference.None)
			{
				return ret;
			}
			ret = IsNewerThan(me[3], other[3], VersionDifference.Revision);
			return ret;
		}
		/// <summary>
		/// Compares build numbers only when the other version has no string. A version with a
		/// string beats one without it by Minor. Otherwise a lower BuildNumber gives Older, a
		/// higher one gives Major, a higher BuildNumberMinor gives Minor, and every other case
		/// gives None.
		/// </summary>
		public VersionDifference IsNewerThan(ISBoxerVersionInfo other)
		{
			if (String.IsNullOrEmpty(other.VersionString))
			{
				if (!String.IsNullOrEmpty(this.VersionString))
				{
					return VersionDifference.Minor;
				}
				if (BuildNumber < other.BuildNumber)
				{
					return VersionDifference.Older;
				}
				if (BuildNumber > other.BuildNumber)
				{
					return VersionDifference.Major;
				}
				if (BuildNumberMinor > other.BuildNumberMinor)
				{
					return VersionDifference.Minor;
				}
				return VersionDifference.None;
			}
			return IsNewerThan(other.VersionString);
		}
	}
}

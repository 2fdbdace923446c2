/*
 * Runs each background job that talks to another machine against processes on this one and checks
 * the result. StandInServer starts stubs/server/server.py, reads its URL from the "listening on "
 * line, and collects its output lines in Log on the reader thread. Tests therefore read Log under
 * a lock and poll it with WaitFor. The update check and the feeds are pointed at that server
 * through a static URL or the default web proxy. The helper test also starts a second copy of the
 * program under mono with its own folders. Static settings are put back in finally blocks so later
 * tests start clean.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.TreeNodes;
using Xunit;

namespace ISBoxer_Toolkit.Tests
{
    /// <summary>
    /// The background jobs that talk to other machines, each pointed at this one: the update check and the
    /// status bar feeds at the stand-in server stubs/server/server.py, the Multiple Computer Helper at a second
    /// instance of the program on 127.0.0.1.
    /// </summary>
    public class BackgroundJobsTests
    {
        /// <summary>
        /// Runs stubs/server/server.py on a free port of 127.0.0.1 with the given folder; Log holds its request lines.
        /// </summary>
        sealed class StandInServer : IDisposable
        {
            /// <summary>
            /// Set by the output handler on the reader thread, before started is signalled, so it
            /// is filled in once the constructor returns.
            /// </summary>
            public string Url;
            /// <summary>
            /// Written by the output handler on another thread; every reader must lock it, as the
            /// tests do.
            /// </summary>
            public List<string> Log = new List<string>();
            Process process;

            /// <summary>
            /// args is appended as-is after --dir, so the caller quotes any paths inside it.
            /// </summary>
            public StandInServer(string dir, string args = "")
            {
                // Signalled once the server prints its address; the constructor blocks on it so
                // Url is usable afterwards.
                var started = new ManualResetEvent(false);
                var psi = new ProcessStartInfo("python3", "\"" + Path.Combine(TestHost.Root, "stubs", "server", "server.py") + "\" --dir \"" + dir + "\" " + args)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                };
                // Output is redirected and read asynchronously, so no console window or shell is
                // involved.
                process = Process.Start(psi);
                process.OutputDataReceived += (s, e) =>
                {
                    // A null Data marks the end of the output stream when the process exits.
                    if (e.Data == null) return;
                    lock (Log) Log.Add(e.Data);
                    // "listening on " is 13 characters, so Substring(13) keeps only the address
                    // after it.
                    if (e.Data.StartsWith("listening on ")) { Url = e.Data.Substring(13); started.Set(); }
                };
                process.BeginOutputReadLine();
                // Fails the test if no address line appears within 20 seconds, for example when
                // python3 is missing or the script fails to start.
                Assert.True(started.WaitOne(20000), "the stand-in server did not start");
            }

            public void Dispose()
            {
                // Killing an already exited process throws, hence the check; WaitForExit then
                // makes sure it is gone before the next test starts another server.
                if (!process.HasExited) process.Kill();
                process.WaitForExit();
            }
        }

        /// <summary>
        /// Port 0 makes the system choose a free loopback port. The listener is stopped straight
        /// away, so the number can be handed to another socket.
        /// </summary>
        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Single throws unless exactly one context menu item has this text, so a missing or
        /// duplicated entry fails the test.
        /// </summary>
        static ToolStripItem MenuItem(TreeNode node, string text)
        {
            return node.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == text);
        }

        /// <summary>
        /// Polls every 200 ms until done returns true or the given number of seconds has passed.
        /// For example, 10 seconds allows about 50 tries.
        /// </summary>
        static bool WaitFor(Func<bool> done, int seconds)
        {
            for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(200))
            {
                try
                {
                    // An IOException from done counts as not yet and the loop tries again. Any
                    // other exception ends the test.
                    if (done()) return true;
                }
                catch (IOException) { } // a file still being written
            }
            // Timed out; callers wrap this in Assert.True with a message.
            return false;
        }

        /// <summary>
        /// Each case gives the version string the server answers with, the difference expected
        /// against the running version, and whether the update offer dialog appears. Only Minor and
        /// Major differences lead to an offer.
        /// </summary>
        [Theory]
        [InlineData(null, ISBoxerVersionInfo.VersionDifference.None, false)] // the stand-in's own answer
        [InlineData("41.1.506.1", ISBoxerVersionInfo.VersionDifference.Older, false)]
        [InlineData("42.0.0.7", ISBoxerVersionInfo.VersionDifference.Revision, false)]
        [InlineData("42.1.0.0", ISBoxerVersionInfo.VersionDifference.Minor, true)]
        [InlineData("43.0.0.0", ISBoxerVersionInfo.VersionDifference.Major, true)]
        public void UpdateCheckReadsTheAnswerAndOffersOnlyANewerVersion(string served, ISBoxerVersionInfo.VersionDifference difference, bool offered)
        {
            // With served null, the answer is the file shipped next to server.py, which the
            // expected values treat as the running version, so nothing is newer.
            string dir = TestHost.NewFolder("update");
            string answer = Path.Combine(dir, "ISBoxerVersionInfo.xml");
            if (served == null)
                File.Copy(Path.Combine(TestHost.Root, "stubs", "server", "ISBoxerVersionInfo.xml"), answer);
            using (var server = new StandInServer(dir))
            {
                // Written only after the server has started, because the UpdateURL inside the
                // answer needs server.Url.
                if (served != null)
                    File.WriteAllText(answer, "<ISBoxerVersionInfo><BuildNumber>42</BuildNumber><BuildNumberMinor>0</BuildNumberMinor><VersionString>" + served
                        + "</VersionString><UpdateURL>" + server.Url + "/ISBoxerSuiteUpdater.exe</UpdateURL></ISBoxerVersionInfo>");
                // The check asks the server for this path, and the log assertion below expects the
                // version and minor numbers added as query parameters.
                ISBoxerVersionInfo.UpdateCheckURL = server.Url + "/downloads/mods/ISBoxerVersionInfo.php";

                // The check shows its dialogs (the update offer, or an error) on the calling thread; each is
                // noted and dismissed, so an offer is declined and nothing is downloaded.
                List<string> shown = TestHost.WithDialogs(ISBoxerVersionInfo.UpdateChecker);

                // With no served string, the expected latest version is the running version's own
                // string.
                Assert.Equal(served ?? ISBoxerVersionInfo.CurrentVersion.VersionString, ISBoxerVersionInfo.LatestVersion.VersionString);
                Assert.Equal(difference, ISBoxerVersionInfo.LatestVersion.IsNewerThan(ISBoxerVersionInfo.CurrentVersion));
                // The list of dialog names shown must be exactly ["UpdateForm"] when an update is
                // offered, and empty otherwise.
                Assert.Equal(offered ? new[] { "UpdateForm" } : new string[0], shown);
                // the server's log lines are read on another thread
                Assert.True(WaitFor(() => { lock (server.Log) return server.Log.Any(l => l.Contains("/ISBoxerVersionInfo.php?version=42&minor=0 ")); }, 10));
                // No request for the updater executable shows that the dismissed offer downloaded
                // nothing.
                lock (server.Log) Assert.DoesNotContain(server.Log, l => l.Contains("ISBoxerSuiteUpdater"));
            }
        }

        /// <summary>
        /// items alternate title and description, so it must have an even length; an odd count
        /// would index past the end.
        /// </summary>
        static string Rss(params string[] items)
        {
            // The XML is built by plain string joining, so titles and descriptions must already be
            // XML-escaped, as the callers' &lt;br/&gt; is.
            string xml = "<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>t</title>";
            for (int i = 0; i < items.Length; i += 2)
                xml += "<item><title>" + items[i] + "</title><description>" + items[i + 1] + "</description></item>";
            return xml + "</channel></rss>";
        }

        /// <summary>
        /// Each CheckFeed call moves the status bar on to the next feed. The first call shows the
        /// forum, and the second shows the chat room.
        /// </summary>
        [Fact]
        public void FeedsArchiveFillsTheStatusBarOneFeedAtATime()
        {
            string dir = TestHost.NewFolder("feeds");
            // The feed files go in a feeds subfolder of the served folder.
            Directory.CreateDirectory(Path.Combine(dir, "feeds"));
            // Newest item first; the description is cut at its first <br/>.
            File.WriteAllText(Path.Combine(dir, "feeds", "isboxerforum.xml"), Rss("Newest post", "First line&lt;br/&gt;more", "Older post", "x&lt;br/&gt;y"));
            // Only a leading live stream is shown, so this feed shows nothing.
            File.WriteAllText(Path.Combine(dir, "feeds", "isboxerstreams.xml"), Rss("[Twitch] Offline: someone", "", "[Twitch] LIVE: later", ""));
            // Two Member elements under the one channel give the count of 2 asserted below.
            File.WriteAllText(Path.Combine(dir, "feeds", "channels.xml"),
                "<Channels Timestamp=\"1\"><Channel name=\"#isboxer\" url=\"http://chat.invalid/\"><Topic>t</Topic><Member name=\"a\" joined=\"1\" rank=\"\" last=\"1\"/><Member name=\"b\" joined=\"1\" rank=\"\" last=\"1\"/></Channel></Channels>");

            var form = TestHost.NewMainForm(new ISBoxerToolkitProfile());
            // The status bar text box and the link field are private, so they are read through
            // reflection by their field names.
            var status = (RichTextBox)typeof(MainForm).GetField("richTextBox1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            var link = typeof(MainForm).GetField("status_link", BindingFlags.Instance | BindingFlags.NonPublic);

            // Kept so the process-wide default proxy can be put back in finally, whatever the
            // asserts do.
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            using (var server = new StandInServer(dir))
            {
                // As the proxy setting of a run's config does: the feeds' http address is asked of the stand-in.
                WebRequest.DefaultWebProxy = new WebProxy(server.Url) { BypassProxyOnLocal = false };
                try
                {
                    // InitFeeds comes before the first CheckFeed.
                    RSSWatcher.InitFeeds();
                    RSSWatcher.CheckFeed();
                    Assert.StartsWith("ISBoxer Forums latest post: Newest post First line -- generated ", status.Text);
                    Assert.Equal("http://multibox.example/forum", link.GetValue(form));

                    // A second call moves on, and the status text now shows the chat room's member
                    // count.
                    RSSWatcher.CheckFeed();
                    Assert.StartsWith("ISBoxer Chat Room currently has 2 chatters.", status.Text);
                }
                finally
                {
                    // Restored before the log check, so later tests are not routed through a
                    // server that is about to be killed.
                    WebRequest.DefaultWebProxy = proxy;
                }
                // A request line holding the full http address shows that aggregate.zip was
                // fetched through the proxy, which is the server.
                Assert.True(WaitFor(() => { lock (server.Log) return server.Log.Any(l => l.Contains("GET http://multibox.example/feeds/aggregate.zip ")); }, 10));
            }
        }

        [Fact]
        public void ExportOnAllComputersSetsTheProfileOfAnotherInstanceAndExportsThere()
        {
            // The other computer: a second instance of the program with its own folder, Inner Space copy and
            // helper port, started with the helper on.
            string other = TestHost.NewFolder("other-computer");
            // The test runs from the build output, so the program and the files it needs are
            // copied from there.
            string exeDir = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            foreach (string f in new[] { "ISBoxer Toolkit.exe", "ISBoxer Toolkit.exe.config", "libISBoxerNative.so" })
                File.Copy(Path.Combine(exeDir, f), Path.Combine(other, f));
            // The helper state saved as on makes the other instance start its helper at launch;
            // the two NeverShow settings keep those forms from opening there.
            File.WriteAllText(Path.Combine(other, "ISBoxerToolkitGlobalSettings.XML"),
                "<ISBoxerToolkitGlobalSettings><LastMultiplePCHelperState>true</LastMultiplePCHelperState>"
                + "<NeverShowCompatibilityForm>true</NeverShowCompatibilityForm><NeverShowCPUThrottleForm>true</NeverShowCPUThrottleForm></ISBoxerToolkitGlobalSettings>");
            string otherIS = TestHost.NewFolder("other-InnerSpace");
            // cp -a with "/." copies the folder's contents, hidden files included, into otherIS.
            Process.Start(new ProcessStartInfo("cp", "-a \"" + Path.Combine(TestHost.Root, "stubs", "InnerSpace") + "/.\" \"" + otherIS + "\"") { UseShellExecute = false }).WaitForExit();
            string registry = TestHost.NewFolder("other-registry");
            // Mono's file-based registry keeps keys as nested folders with a values.xml; this Path
            // value points the other instance at its own Inner Space copy.
            string key = Path.Combine(registry, "LocalMachine", "software", "microsoft", "windows", "currentversion", "app paths", "innerspace.exe");
            Directory.CreateDirectory(key);
            File.WriteAllText(Path.Combine(key, "values.xml"), "<values><value name=\"Path\" type=\"string\">" + otherIS + "</value></values>");

            // This computer: the profile to send, and an Inner Space copy of its own.
            var profile = new ISBoxerToolkitProfile();
            // This name is later searched for in both exported profile files to prove the profile
            // was sent.
            profile.Computers.Add(new Computer { Name = "Computer sent by the test" });
            var form = TestHost.NewMainForm(profile);
            string myIS = TestHost.UseInnerSpaceCopy();
            // The tree is rebuilt after the Inner Space copy is chosen, and the Computers node is
            // taken from it.
            form.MainPage.ResetTree();
            ComputersRoot computers = form.MainPage.ISBoxerTreeRoot.ComputersRoot;

            // Each instance listens on one port and sends to the other's, so the two are given
            // crossed.
            int myPort = FreePort(), otherPort = FreePort();
            // server.py gets the other instance's config path, both ports and the name
            // other-computer, which the beacon check below expects as the hostname.
            using (var server = new StandInServer(Path.Combine(TestHost.Root, "stubs", "server"),
                "--helper \"" + Path.Combine(other, "ISBoxer Toolkit.exe.config") + "\" " + otherPort + " " + myPort + " other-computer"))
            {
                var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(other, "ISBoxer Toolkit.exe") + "\"")
                {
                    UseShellExecute = false,
                    WorkingDirectory = other,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                };
                // MONO_IOMAP=all lets the program's paths match files whose letter case differs.
                psi.EnvironmentVariables["MONO_IOMAP"] = "all";
                // Points the other instance's registry lookups at the folder set up above.
                psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
                // A separate HOME keeps the other instance's per-user files apart from this
                // process.
                psi.EnvironmentVariables["HOME"] = TestHost.NewFolder("other-home");
                Process instance = Process.Start(psi);
                // Both redirected streams are read and thrown away, so the child cannot block on a
                // full pipe.
                instance.OutputDataReceived += delegate { };
                instance.ErrorDataReceived += delegate { };
                instance.BeginOutputReadLine();
                instance.BeginErrorReadLine();
                try
                {
                    // This helper, as the settings of a run's config point it, started from the Computers node.
                    MultiPCBeacon.BeaconAddress = IPAddress.Loopback;
                    MultiPCBeacon.Port = myPort;
                    MultiPCBeacon.RemotePort = otherPort;
                    MultiPCBeacon.Name = "test-computer";
                    MenuItem(computers, Localizers.Menus.StartTerm(Localizers.Terms.MultipleComputerHelper)).PerformClick();
                    // Up to 90 seconds, since the other instance has to start under mono before it
                    // sends a beacon.
                    Assert.True(WaitFor(() => MultiPCBeacon.Instance.GetComputers().Any(c => c.Hostname == "other-computer" && c.IPAddress == "127.0.0.1"), 90),
                        "the other instance's beacon did not arrive");

                    // File > Export All to Inner Space on all Computers: here, then copy and export there.
                    var item = (ToolStripMenuItem)typeof(MainForm).GetField("exportAllToInnerSpaceOnAllPCsToolStripMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    // The only dialog allowed is the completion message; any other dialog makes
                    // the list differ.
                    Assert.Equal(new[] { "Copy and Export completed." }, TestHost.WithDialogs(item.PerformClick));

                    Assert.Contains("Computer sent by the test", File.ReadAllText(Path.Combine(myIS, "Scripts", "ISBoxer Toolkit Profile.XML")));
                    string exported = Path.Combine(otherIS, "Scripts", "ISBoxer Toolkit Profile.XML");
                    // The other instance exports on its own after receiving the profile, so this
                    // waits up to 30 seconds.
                    Assert.True(WaitFor(() => File.Exists(exported) && File.ReadAllText(exported).Contains("Computer sent by the test"), 30),
                        "the other instance did not export the profile it was sent");

                    MenuItem(computers, Localizers.Menus.StopTerm(Localizers.Terms.MultipleComputerHelper)).PerformClick();
                    Assert.False(MultiPCBeacon.Instance.Started);
                }
                finally
                {
                    // Stops the beacon and ends the other instance even after a failed assert, so
                    // nothing keeps running into later tests.
                    MultiPCBeacon.Instance.Stop();
                    if (!instance.HasExited) instance.Kill();
                    instance.WaitForExit();
                }
            }
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

// Program keeps the profile, the settings and the Inner Space folder in static members: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ISBoxer_Toolkit.Tests
{
    /// <summary>
    /// What the tests share: a private registry for Mono (the Inner Space folder setter writes one key) and a
    /// fresh copy of the Inner Space stand-in folder (stubs/InnerSpace) for each test that exports or launches.
    /// </summary>
    public static class TestHost
    {
        public static readonly string Root = FindRoot();

        static TestHost()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", NewFolder("registry"));
        }

        static string FindRoot([CallerFilePath] string thisFile = "")
        {
            // this file is tests/ISBoxer_Toolkit.Tests/TestHost.cs
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(thisFile), "..", ".."));
        }

        public static string NewFolder(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "isbtk-tests", name + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Copies stubs/InnerSpace (with its executable stand-ins) to a new folder and makes it the program's
        /// Inner Space folder, which reloads GameConfiguration.XML, InputDevices.XML and InnerSpace.XML.
        /// </summary>
        public static string UseInnerSpaceCopy()
        {
            string dir = NewFolder("InnerSpace");
            var cp = Process.Start(new ProcessStartInfo("cp", "-a \"" + Path.Combine(Root, "stubs", "InnerSpace") + "/.\" \"" + dir + "\"") { UseShellExecute = false });
            cp.WaitForExit();
            Program.ISPath = dir;
            return dir;
        }
    }
}

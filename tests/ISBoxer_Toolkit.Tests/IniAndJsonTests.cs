/*
 * Tests the INI reader and writer and the JSON parser on their own, on text in temp files or
 * strings. INI sections and keys are found without regard to case, and values are read through
 * static helpers that take a default. The JSON test parses, edits, writes with WriteTo and parses
 * again, then compares the two trees.
 */
using System.IO;
using ISBoxer_Toolkit.Games;
using ISBoxer_Toolkit.JSON;
using Xunit;

namespace ISBoxer_Toolkit.Tests
{
    public class IniAndJsonTests
    {
        [Fact]
        public void IniFileIsReadChangedAndWrittenBack()
        {
            string path = Path.GetTempFileName();
            // Covers a comment line, a key before any section, spaces around "=", a value that
            // holds "=" and a blank line.
            File.WriteAllText(path, "; comment\nloose=1\n[Display]\nWidth = 1024\nTitle=a=b\n\n[Sound]\nMuted=0\n");

            INIFile ini = INIFile.ParseFile(path);
            // Lookups ignore case: "display" finds [Display] and "WIDTH" finds Width.
            var display = ini.GetSection("display").GetValuesDictionary();
            Assert.Equal("1024", INIFile.Section.GetValue(display, "WIDTH"));
            // Only the first "=" splits a line, so Title keeps "a=b".
            Assert.Equal("a=b", INIFile.Section.GetValue(display, "Title"));
            // A missing key returns the given default, here 7.
            Assert.Equal(7u, INIFile.Section.GetValue(display, "Missing", 7u));
            // Keys before the first header go in the section with the empty name.
            Assert.Equal("1", INIFile.Section.GetValue(ini.GetSection(string.Empty).GetValuesDictionary(), "loose"));

            var sound = ini.GetSection("Sound");
            // Values is a list of pairs, so a value is changed by replacing its pair at that
            // index.
            sound.Values[0] = new System.Collections.Generic.KeyValuePair<string, string>("Muted", "1");
            ini.WriteUTF8(path);

            INIFile again = INIFile.ParseFile(path);
            // The typed overload reads the written "1" back as 1u rather than the default 0u.
            Assert.Equal(1u, INIFile.Section.GetValue(again.GetSection("Sound").GetValuesDictionary(), "Muted", 0u));
            Assert.Equal("1024", INIFile.Section.GetValue(again.GetSection("Display").GetValuesDictionary(), "Width"));
            File.Delete(path);
        }

        [Fact]
        public void IniFileWithARepeatedSectionIsReadAsOneAndNoFileGivesNull()
        {
            string path = Path.GetTempFileName();
            // [A] and [a] differ only in case and are merged into one section.
            File.WriteAllText(path, "[A]\nx=1\n[a]\ny=2\n");
            var a = INIFile.ParseFile(path).GetSection("A").GetValuesDictionary();
            Assert.Equal("1", INIFile.Section.GetValue(a, "x"));
            Assert.Equal("2", INIFile.Section.GetValue(a, "y"));
            File.Delete(path);
            // ParseFile returns null once the file no longer exists.
            Assert.Null(INIFile.ParseFile(path));
        }

        [Fact]
        public void SwtorClientSettingsFixKeepsNonAsciiText()
        {
            Program.ToolkitProfile = new ISBoxer_Toolkit.Configs.ISBoxerToolkitProfile();
            string path = Path.GetTempFileName();
            // The Chat line holds a non-ASCII character, which the rewrite must keep.
            File.WriteAllText(path, "[Renderer]\nFullScreen = true\n[Chat]\nName = Zo\u00eb\n");
            ConfigCheckOption fix = ConfigCheckOption.AutoFix;
            // With AutoFix the check rewrites the file and returns true, turning FullScreen off
            // and leaving the other lines as they were.
            Assert.True(ISBoxer_Toolkit.Games.SWTOR.SWTORConfig.CheckConfigFile(new ISBoxer_Toolkit.Configs.Character(), path, ref fix));
            Assert.Equal(new[] { "[Renderer]", "FullScreen = false", "[Chat]", "Name = Zo\u00eb" }, File.ReadAllLines(path));
            File.Delete(path);
        }

        [Fact]
        public void JsonTextIsParsedIntoObjectsAndArraysAndWrittenBack()
        {
            // Holds a string number, a float, a boolean, and an array with an escaped quote, a
            // null and a negative number.
            string text = "{\"Client\": {\"GameLaunchWindowBehavior\": \"0\", \"Size\": 12.5, \"On\": true, \"Names\": [\"a\\\"b\", null, -3]}}";
            JsonBaseObject root = new JsonTextParser().Parse(text);

            JsonObjectCollection client = root.Object.GetObject("Client");
            Assert.Equal("0", client["GameLaunchWindowBehavior"].String.Value);
            Assert.Equal(12.5, client.GetValue("Size", 0.0));
            // Asked with an int default, 12.5 comes back as 12.
            Assert.Equal(12, client.GetValue("Size", 0));
            Assert.True(client.GetValue("On", false));
            Assert.Equal("x", client.GetValue("Absent", "x"));
            // The indexer gives null for an absent key, where GetValue gives the default.
            Assert.Null(client["Absent"]);
            JsonArrayCollection names = client.GetArray("Names");
            Assert.Equal(3, names.Count);
            Assert.Equal("a\"b", names[0].String.Value);
            // A JSON null reads as a Boolean whose Value is null.
            Assert.Null(names[1].Boolean.Value);

            client.Add(new JsonStringValue("SavedAccountNames", "me@example.org"));
            client["GameLaunchWindowBehavior"].String.Value = "2";
            var writer = new StringWriter();
            root.WriteTo(writer);

            JsonBaseObject again = new JsonTextParser().Parse(writer.ToString());
            // Equality compares content, so the re-parsed tree equals the edited one.
            Assert.Equal(root, again);
            Assert.Equal("2", again.Object.GetObject("Client").GetValue("GameLaunchWindowBehavior", ""));
            Assert.Equal("me@example.org", again.Object.GetObject("Client").GetValue("SavedAccountNames", ""));
        }

        [Fact]
        public void MalformedJsonGivesNull()
        {
            var parser = new JsonTextParser();
            // An unclosed object, trailing text after a complete value, and blank input all give
            // null.
            Assert.Null(parser.Parse("{\"a\": [1, 2}"));
            Assert.Null(parser.Parse("{\"a\": 1} trailing"));
            Assert.Null(parser.Parse("   "));
        }
    }
}

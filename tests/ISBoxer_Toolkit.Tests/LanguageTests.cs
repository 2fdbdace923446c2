/*
 * Creates a new language in the language editor, saves one translation, then selects the language
 * on the options page and checks that it takes effect. The expected strings are gathered from
 * every GetLocalString call in the program's source, so a text added there must also appear in the
 * editor's grid. The finally block restores the preferred localizer, removes the new one and
 * deletes its file, whatever the outcome.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.Pages;
using Xunit;

namespace ISBoxer_Toolkit.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void NewLanguage_ListsEveryEnglishText_AndASavedTranslationShowsOnceChosen()
        {
            Localizers.Instance.ReadAvailableLocalizers();
            Localizer preferred = Localizers.Instance.Preferred_Localizer;
            var keyboard = InputLanguage.CurrentInputLanguage.Culture;
            // The new language is expected to take the current keyboard input language, so its
            // file name is worked out the same way for the checks and for the clean-up.
            string file = new Localizer(keyboard.LCID, keyboard.DisplayName).GetFilename();
            // category|key|English text of each string the program asks for
            var texts = Regex.Matches(File.ReadAllText(Path.Combine(TestHost.Root, "src", "ISBoxer_Toolkit", "Localizers.cs")),
                "GetLocalString\\(\"([^\"]*)\", \"([^\"]*)\", \"([^\"]*)\"\\)").Cast<Match>()
                .Select(m => m.Groups[1] + "|" + m.Groups[2] + "|" + m.Groups[3]).Distinct().OrderBy(s => s);
            try
            {
                // Opened from the fallback localizer, whose rows carry the English texts.
                using (var editor = new LanguageEditor(Localizers.Instance.Fallback_Localizer))
                {
                    editor.Show();
                    // Creating the language must raise no message box.
                    Assert.Empty(TestHost.WithDialogs(((Button)editor.Controls["buttonNewLanguage"]).PerformClick));
                    var rows = ((DataGridView)editor.Controls["gridStrings"]).Rows.Cast<DataGridViewRow>().ToList();
                    // Both sides are sorted and joined as category|key|English, so every distinct
                    // GetLocalString call must have exactly one row.
                    Assert.Equal(texts, rows.Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value + "|" + r.Cells[2].Value).OrderBy(s => s));

                    // Column 3 holds the translation; only Terms|Characters gets one.
                    rows.Single(r => "Terms|Characters".Equals(r.Cells[0].Value + "|" + r.Cells[1].Value)).Cells[3].Value = "Personnages";
                    ((Button)editor.Controls["buttonSave"]).PerformClick();
                }

                // chosen on the Options page with the mouse, which under Mono leaves the combo unfocused
                using (TestHost.NewMainForm(new ISBoxerToolkitProfile()))
                using (var options = new ToolkitOptionsPage())
                {
                    var combo = (ComboBox)options.Controls["comboLanguage"];
                    // Setting the selected item alone switches the language; no OK or save is
                    // pressed.
                    combo.SelectedItem = combo.Items.OfType<Localizer>().Single(l => l.GetFilename() == file);
                }
                Assert.Equal("Personnages", Localizers.Terms.Characters);
                // A string with no translation falls back to its English text.
                Assert.Equal("Character", Localizers.Terms.Character);
            }
            finally
            {
                Localizers.Instance.Preferred_Localizer = preferred;
                Localizers.Instance.RemoveLocalizer(Localizers.Instance.GetLocalizer(keyboard.DisplayName));
                File.Delete(file);
            }
        }
    }
}

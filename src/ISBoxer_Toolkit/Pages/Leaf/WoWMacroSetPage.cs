using System.ComponentModel;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Pages.Leaf
{
    /// <summary>
    /// Page that chooses which character sets and characters a WoWMacroSet covers, and edits
    /// its description: the CrypticMacroSetPage, reading and writing a WoWMacroSet instead.
    /// </summary>
    public class WoWMacroSetPage : CrypticMacroSetPage
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WoWMacroSet WoWMacroSet { get; private set; }

        public WoWMacroSetPage(WoWMacroSet wms)
            : base(null)
        {
            WoWMacroSet = wms;
            Name = "WoWMacroSetPage";
            labelDescription.Text = Localizers.Pages.DescriptionOfTerm(Localizers.Terms.WoWMacroSet);
            ResetChanges();
        }

        public override void ResetChanges()
        {
            // The base constructor resets before WoWMacroSet is set; this constructor resets again.
            if (WoWMacroSet == null) { return; }
            SelectedCharacters = WoWMacroSet.GetCharacters();
            SelectedCharacterSets = WoWMacroSet.GetCharacterSets();
            richDescription.Text = WoWMacroSet.Description;
        }

        public override void ApplyChanges()
        {
            WoWMacroSet.SetCharacters(SelectedCharacters);
            WoWMacroSet.SetCharacterSets(SelectedCharacterSets);
            WoWMacroSet.Description = richDescription.Text;
        }
    }

}

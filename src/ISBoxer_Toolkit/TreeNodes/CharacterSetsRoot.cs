/*
 * Fills in the Character Set hooks of the generic ProfileListRoot base, so the main tree shows one
 * node per Character Set in the profile. The protected overrides tell the base where the live list
 * is, how to make a blank Character Set and its node, and how to take in an incoming one. The
 * public members are typed names for the base's Items and AddItem.
 */
using System.Collections.Generic;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using Localizers = ISBoxer_Toolkit.Localizers;

namespace ISBoxer_Toolkit.TreeNodes
{
    /// <summary>
    /// Section of the main tree holding one CharacterSetTreeNode per Character Set of the profile.
    /// </summary>
    public class CharacterSetsRoot : ProfileListRoot<CharacterSet, CharacterSetTreeNode>
    {
        public CharacterSetsRoot(IPropertyTreePanel panel)
            : base(panel, Localizers.Terms.CharacterSet, Localizers.Terms.CharacterSets, "Character_Sets",
                "You can right click this item to create a new Character Set. A Character Set is a team of Characters played together, one Character in each Slot.")
        {
        }

        /// <summary>
        /// The Character Sets in tree order; setting it rebuilds the nodes.
        /// </summary>
        public List<CharacterSet> CharacterSets
        {
            get { return Items; }
            set { Items = value; }
        }

        /// <summary>
        /// Read again on each access, so it returns whatever list Program.ToolkitProfile holds at
        /// that moment.
        /// </summary>
        protected override List<CharacterSet> ProfileList
        {
            get { return Program.ToolkitProfile.CharacterSets; }
        }

        protected override CharacterSet NewItem(string name)
        {
            return new CharacterSet() { Name = name };
        }

        protected override CharacterSet AddToProfile(CharacterSet characterset)
        {
            // Only the Character Set that OnImported returns goes back to the base; its stop flag
            // is not used.
            bool stop;
            return characterset.OnImported(out stop);
        }

        protected override CharacterSetTreeNode NewTreeNode(CharacterSet characterset)
        {
            return new CharacterSetTreeNode(PropertyTreePanel, characterset);
        }

        public CharacterSetTreeNode AddCharacterSet(CharacterSet characterset)
        {
            return AddItem(characterset);
        }
    }
}

/*
 * Gives the generic ProfileListRoot base the Character-specific pieces for the main tree's
 * Characters section: the profile's Character list, a named blank Character, its
 * CharacterTreeNode, and the import step for an incoming Character. The overrides are protected,
 * so they are called from the base; Characters and AddCharacter are typed names for its Items and
 * AddItem.
 */
using System.Collections.Generic;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using Localizers = ISBoxer_Toolkit.Localizers;

namespace ISBoxer_Toolkit.TreeNodes
{
    /// <summary>
    /// Section of the main tree holding one CharacterTreeNode per Character of the profile.
    /// </summary>
    public class CharactersRoot : ProfileListRoot<Character, CharacterTreeNode>
    {
        public CharactersRoot(IPropertyTreePanel panel)
            : base(panel, Localizers.Terms.Character, Localizers.Terms.Characters, "Characters",
                "You can right click this item to create a new Character. Characters can then be placed in the Slots of a Character Set.")
        {
        }

        /// <summary>
        /// The Characters in tree order; setting it rebuilds the nodes.
        /// </summary>
        public List<Character> Characters
        {
            get { return Items; }
            set { Items = value; }
        }

        protected override List<Character> ProfileList
        {
            get { return Program.ToolkitProfile.Characters; }
        }

        protected override Character NewItem(string name)
        {
            return new Character() { Name = name };
        }

        protected override Character AddToProfile(Character character)
        {
            // The returned Character is what the base gets back; the stop flag is discarded.
            bool stop;
            return character.OnImported(out stop);
        }

        protected override CharacterTreeNode NewTreeNode(Character character)
        {
            // Each node shares this section's panel.
            return new CharacterTreeNode(PropertyTreePanel, character);
        }

        public CharacterTreeNode AddCharacter(Character character)
        {
            return AddItem(character);
        }
    }
}

using System.Collections.Generic;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Controls;
using Localizers = ISBoxer_Toolkit.Localizers;

namespace ISBoxer_Toolkit.TreeNodes
{
    /// <summary>
    /// Section of the main tree holding one KeyMapTreeNode per Key Map of the profile, each with
    /// its Mapped Keys below it (so they can be dragged to another Key Map).
    /// </summary>
    public class KeyMapsRoot : ProfileListRoot<KeyMap, KeyMapTreeNode>
    {
        public KeyMapsRoot(IPropertyTreePanel panel)
            : base(panel, Localizers.Terms.KeyMap, Localizers.Terms.KeyMaps, "Key_Maps",
                "You can right click this item to create a new Key Map. A Key Map is a collection of Mapped Keys; assign Key Maps to Character Sets or Characters.")
        {
        }

        /// <summary>
        /// The Key Maps in tree order; setting it rebuilds the nodes.
        /// </summary>
        public List<KeyMap> KeyMaps
        {
            get { return Items; }
            set { Items = value; }
        }

        protected override List<KeyMap> ProfileList
        {
            get { return Program.ToolkitProfile.KeyMaps; }
        }

        protected override KeyMap NewItem(string name)
        {
            return new KeyMap() { Name = name };
        }

        protected override KeyMapTreeNode NewTreeNode(KeyMap keymap)
        {
            KeyMapTreeNode node = new KeyMapTreeNode(PropertyTreePanel, keymap);
            if (keymap.Mappings != null)
            {
                foreach (MappedKey mappedkey in keymap.Mappings)
                    node.AddMappedKey(mappedkey);
            }
            return node;
        }

        public KeyMapTreeNode AddKeyMap(KeyMap keymap)
        {
            return AddItem(keymap);
        }
    }
}

/*
 * Two fixed tree nodes that open the macro library root pages for World of Warcraft and Cryptic
 * Studios. Each has a constant label, which `ToString` repeats, and a help page name, and neither
 * can be renamed.
 */
using System.Windows.Forms;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages.Root;
using ISBoxer_Toolkit.Pages.Leaf;

namespace ISBoxer_Toolkit.TreeNodes {
    public class WoWHelperTreeNode : ISBoxerTreeNode {
        public WoWHelperTreeNode(IPropertyTreePanel panel)
            : base(panel) {
            Text = "World of Warcraft";
            WikiHelpURL = "World_of_Warcraft_Macro_Library";
        }

        public override string ToString() {
            return "World of Warcraft";
        }

        /// <summary>
        /// Returning false blocks label editing, so the constant label set in the constructor
        /// stays.
        /// </summary>
        public override bool Editable {
            get {
                return false;
            }
        }

        /// <summary>
        /// Builds a new World of Warcraft root page each time the node is selected.
        /// </summary>
        public override ISBoxerPageBase GetPage() {
            return new WoWHelperRootPage();
        }
    }

    public class CrypticHelperTreeNode : ISBoxerTreeNode {
        public CrypticHelperTreeNode(IPropertyTreePanel panel)
            : base(panel) {
            this.Text = "Cryptic Studios";
            WikiHelpURL = "Cryptic_Studios_Macro_Library";
        }

        public override string ToString() {
            return "Cryptic Studios";
        }

        /// <summary>
        /// Returning false blocks renaming, so the label always matches `ToString`.
        /// </summary>
        public override bool Editable {
            get {
                return false;
            }
        }

        /// <summary>
        /// Builds a new Cryptic Studios root page each time the node is selected.
        /// </summary>
        public override ISBoxerPageBase GetPage() {
            return new CrypticHelperRootPage();
        }
    }
}

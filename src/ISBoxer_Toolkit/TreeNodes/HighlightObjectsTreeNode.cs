/*
 * A tree node that opens the highlight-objects page for the container it was built with. The
 * second constructor also attaches a describable object. Both constructors set the same text and a
 * default "select an item" message.
 */
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages.Leaf;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Pages;

namespace ISBoxer_Toolkit.TreeNodes {
    public class HighlightObjectsTreeNode : BasicTreeNode {
        /// <summary>
        /// Handed to each new page made by `GetPage`.
        /// </summary>
        HighlightObjectsContainer Container;

        public HighlightObjectsTreeNode(IPropertyTreePanel panel, string text, HighlightObjectsContainer container)
            : base(panel, text) {
            this.Container = container;
            this.Text = text;
            this.Message = DefaultPage.SelectAnItem;
        }

        public HighlightObjectsTreeNode(IPropertyTreePanel panel, string text, IDescribable describable, HighlightObjectsContainer container)
            : base(panel, text, describable) {
            this.Container = container;
            this.Text = text;
            this.Message = DefaultPage.SelectAnItem;
            this.Describable = describable;
        }

        /// <summary>
        /// Builds a new page on each call, so the page always reflects the container's current
        /// state.
        /// </summary>
        public override ISBoxerPageBase GetPage() {
            return new HighlightObjectsPage(Container);
        }
    }
}

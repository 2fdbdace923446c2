/*
 * Builds a small fixed Samples branch: a root node holding a games node and a create node, both of
 * which show only a message page. The Localizers alias here points to Properties.Resources. None
 * of the three nodes can be renamed.
 */
using System.Windows.Forms;
using ISBoxer_Toolkit.Controls;
using Localizers = ISBoxer_Toolkit.Properties.Resources;

namespace ISBoxer_Toolkit.TreeNodes
{
    /// <summary>
    /// A leaf that shows the "no properties" text plus a notice that samples are not yet available.
    /// </summary>
    public class SamplesCreateRoot : BasicTreeNode
    {
        public SamplesCreateRoot(IPropertyTreePanel panel)
            : base(panel, Localizers.Terms.CreateSample)
        {
            Message = Pages.DefaultPage.NoProperties + " The Samples feature is brand new, please bear with us while we prepare Samples for you to download and make use of. Downloadable Samples will be included for a near-future release of ISBoxer Suite."           ;
        }
        public override bool Editable
        {
            get
            {
                return false;
            }
        }
    }
    /// <summary>
    /// Expands itself in its constructor and shows the same notice as the create node.
    /// </summary>
    public class SamplesGamesRoot : BasicTreeNode
    {
        public SamplesGamesRoot(IPropertyTreePanel panel)
            : base(panel, Localizers.Terms.Games)
        {
            Expand();
            Message = Pages.DefaultPage.NoProperties + " The Samples feature is brand new, please bear with us while we prepare Samples for you to download and make use of. Downloadable Samples will be included for a near-future release of ISBoxer Suite." ;
        }
        public override bool Editable
        {
            get
            {
                return false;
            }
        }
    }
    /// <summary>
    /// The constructor makes both child nodes, adds the games node before the create node, and then
    /// expands the root.
    /// </summary>
    public class SamplesTreeRoot : ISBoxerTreeNode
    {
        public SamplesTreeRoot(IPropertyTreePanel panel)
            : base(panel)
        {
            Text = "Samples";
            SamplesGamesRoot = new SamplesGamesRoot(panel);
            SamplesCreateRoot = new SamplesCreateRoot(panel);
            Nodes.Add(SamplesGamesRoot);
            Nodes.Add(SamplesCreateRoot);
            Expand();

        }
        public override bool Editable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Keeps references to the child nodes created in the constructor so other code can reach
        /// them without searching Nodes.
        /// </summary>
        public SamplesGamesRoot SamplesGamesRoot { get; private set; }

        public SamplesCreateRoot SamplesCreateRoot { get; private set; }

    }

}

/*
 * Supplies the Click Bar pieces to the generic ProfileListRoot base for the main tree's Click Bars
 * section: the profile's ClickBars list, how to build a named Click Bar and its node, and how an
 * incoming Click Bar is taken into the profile. ClickBars and AddClickBar wrap the base's Items
 * and AddItem with typed names.
 */
using System.Collections.Generic;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using Localizers = ISBoxer_Toolkit.Localizers;

namespace ISBoxer_Toolkit.TreeNodes
{
    /// <summary>
    /// Section of the main tree holding one ClickBarTreeNode per Click Bar of the profile.
    /// </summary>
    public class ClickBarsRoot : ProfileListRoot<ClickBar, ClickBarTreeNode>
    {
        public ClickBarsRoot(IPropertyTreePanel panel)
            : base(panel, Localizers.Terms.ClickBar, Localizers.Terms.ClickBars, "Click_Bars",
                "You can right click this item to create a new Click Bar. Create your Click Bars here, then add them to Characters.")
        {
        }

        /// <summary>
        /// The Click Bars in tree order; setting it rebuilds the nodes.
        /// </summary>
        public List<ClickBar> ClickBars
        {
            get { return Items; }
            set { Items = value; }
        }

        protected override List<ClickBar> ProfileList
        {
            get { return Program.ToolkitProfile.ClickBars; }
        }

        protected override ClickBar NewItem(string name)
        {
            // A new Click Bar has only its name set.
            return new ClickBar() { Name = name };
        }

        protected override ClickBar AddToProfile(ClickBar clickbar)
        {
            // Whatever OnImported returns is handed back to the base; its stop flag is dropped
            // here.
            bool stop;
            return clickbar.OnImported(out stop);
        }

        protected override ClickBarTreeNode NewTreeNode(ClickBar clickbar)
        {
            return new ClickBarTreeNode(PropertyTreePanel, clickbar);
        }

        public ClickBarTreeNode AddClickBar(ClickBar clickbar)
        {
            return AddItem(clickbar);
        }
    }
}

using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages;

namespace ISBoxer_Toolkit.TreeNodes
{
    /// <summary>
    /// Node holding the legacy WindowSnapper profiles (WindowSnapperProfileTreeNode children).
    /// The profiles are turned into Window Layouts when a profile is loaded.
    /// </summary>
    public class WindowSnapperProfilesRoot : ISBoxerTreeNode
    {
        readonly PropertyTreePanel Panel;

        public WindowSnapperProfilesRoot(PropertyTreePanel panel)
            : base(panel)
        {
            Panel = panel;
            Text = "WindowSnapper Profiles";
        }

        public override ISBoxerPageBase GetPage()
        {
            return new DefaultPage() { Message = DefaultPage.NoProperties };
        }

        public WindowSnapperProfileTreeNode AddWindowSnapperProfile(WindowSnapperProfile wsprofile)
        {
            WindowSnapperProfileTreeNode node = new WindowSnapperProfileTreeNode(Panel, wsprofile);
            Nodes.Add(node);
            return node;
        }

        public override bool Editable
        {
            get { return false; }
        }
    }
}

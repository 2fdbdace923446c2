/*
 * A read-only tree node whose page is a DefaultPage showing a message and an optional describable
 * item. The message starts as DefaultPage.SelectAnItem and can be replaced through Message.
 */
using System.Windows.Forms;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Pages.Leaf;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.TreeNodes
{
    public class BasicTreeNode : ISBoxerTreeNode
    {
        public BasicTreeNode(IPropertyTreePanel panel, string text) : base(panel)
        {
            Text = text;
            Message = DefaultPage.SelectAnItem;
        }

        public BasicTreeNode(IPropertyTreePanel panel, string text, IDescribable describable)
            : base(panel)
        {
            Text = text;
            Message = DefaultPage.SelectAnItem;
            Describable = describable;
        }

        public string Message { get; set; }
        public IDescribable Describable { get; set; }

        public override ISBoxerPageBase GetPage()
        {
            // A new page is built on every call and takes the current Message and Describable
            // values.
            return new DefaultPage() { Message = Message, Describable = Describable };
        }

        public override bool Editable
        {
            // Editable always returns false for this node type.
            get { return false; }
        }
    }
}

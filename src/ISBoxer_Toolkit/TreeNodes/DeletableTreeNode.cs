using System;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages;

namespace ISBoxer_Toolkit.TreeNodes
{
    /// <summary>
    /// Node that the user may remove from its tree (Del or the menu). In the object pages it
    /// stands for an assignment (a Key Map on a Character, a Character Set on a Computer ...);
    /// the page reads its remaining nodes when it applies its changes, so deleting here only
    /// takes the node away. Its page shows Message and the description of the object, if any.
    /// </summary>
    public class DeletableTreeNode : ISBoxerTreeNode
    {
        public DeletableTreeNode(IPropertyTreePanel panel, string text)
            : base(panel)
        {
            Text = text;
            Message = DefaultPage.NoProperties;
        }

        public DeletableTreeNode(IPropertyTreePanel panel, string text, object obj)
            : this(panel, text)
        {
            Object = obj;
        }

        public string Message { get; set; }

        /// <summary>
        /// The object this node stands for; null when built from a text alone.
        /// </summary>
        public object Object { get; private set; }

        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                if (Editable)
                {
                    menu.Items.Add(Localizers.Menus.Rename, null, OnRename);
                }
                menu.Items.Add(Localizers.Menus.Delete, null, OnDelete);
                if (Reorderable)
                {
                    menu.Items.Add("-");
                    menu.Items.Add(Localizers.Menus.MoveUp, null, OnMoveUp);
                    menu.Items.Add(Localizers.Menus.MoveDown, null, OnMoveDown);
                }
                return menu;
            }
            set
            {
                base.ContextMenuStrip = value;
            }
        }

        public override ISBoxerPageBase GetPage()
        {
            return new DefaultPage() { Message = Message, Describable = Object as IDescribable };
        }

        public override object GetObject()
        {
            return Object;
        }

        public override bool OnDelete()
        {
            return true;
        }

        protected void OnDelete(object sender, EventArgs e)
        {
            if (OnDelete())
            {
                Remove();
            }
        }

        protected void OnRename(object sender, EventArgs e)
        {
            SafeBeginEdit();
        }
    }
}

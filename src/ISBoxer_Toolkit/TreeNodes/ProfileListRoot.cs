using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Utils;
using Localizers = ISBoxer_Toolkit.Localizers;

namespace ISBoxer_Toolkit.TreeNodes
{
    /// <summary>
    /// Section of the main tree holding one node per object of one of the profile's lists
    /// (Characters, Key Maps ...): its page gives a hint, its menu creates, sorts, copies and
    /// pastes the objects, and Items gives them in tree order.
    /// </summary>
    public abstract class ProfileListRoot<T, TNode> : ISBoxerTreeNode
        where T : class, INamed
        where TNode : ISBoxerTreeNode
    {
        readonly string Term;
        readonly string Terms;
        readonly string Message;

        /// <param name="term">name of one object, e.g. Character</param>
        /// <param name="terms">name of the section, e.g. Characters</param>
        /// <param name="message">hint shown on the section's page, after DefaultPage.NoProperties</param>
        protected ProfileListRoot(IPropertyTreePanel panel, string term, string terms, string wikiHelpURL, string message)
            : base(panel)
        {
            Term = term;
            Terms = terms;
            Message = message;
            Text = terms;
            WikiHelpURL = wikiHelpURL;
        }

        /// <summary>
        /// The profile's list of these objects.
        /// </summary>
        protected abstract List<T> ProfileList { get; }

        /// <summary>
        /// A new object named name, not yet in the profile.
        /// </summary>
        protected abstract T NewItem(string name);

        /// <summary>
        /// The node showing item (not yet added to the tree).
        /// </summary>
        protected abstract TNode NewTreeNode(T item);

        /// <summary>
        /// Puts a newly created item into the profile; returns the object the profile now holds
        /// for it, or null when nothing was added.
        /// </summary>
        protected virtual T AddToProfile(T item)
        {
            ProfileList.Add(item);
            return item;
        }

        /// <summary>
        /// The objects in tree order; setting it rebuilds the nodes.
        /// </summary>
        protected List<T> Items
        {
            get
            {
                List<T> list = new List<T>();
                foreach (TNode node in Nodes)
                    list.Add((T)node.GetObject());
                return list;
            }
            set
            {
                Nodes.Clear();
                if (value == null)
                    return;
                foreach (T item in value)
                    AddItem(item);
            }
        }

        public override ISBoxerPageBase GetPage()
        {
            return new DefaultPage()
            {
                Message = DefaultPage.NoProperties + " " + Message,
            };
        }

        /// <summary>
        /// The menu items that create objects.
        /// </summary>
        protected virtual void AddCreateItems(ContextMenuStrip menu)
        {
            menu.Items.Add(Localizers.Menus.CreateTerm(Term), null, OnCreate);
        }

        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                AddCreateItems(menu);
                menu.Items.Add("-");
                menu.Items.Add(Localizers.Menus.Sort, null, OnSort);
                menu.Items.Add(Localizers.Menus.CopyTerm(Terms), null, OnCopyToClipboard);
                if (Clipboard.ContainsText())
                {
                    Box box = Box.Deserialize(Clipboard.GetText());
                    if (box != null)
                    {
                        Type t = box.Type;
                        if (t == typeof(T))
                            menu.Items.Add(Localizers.Menus.PasteTerm(Term), null, OnPasteBoxFromClipboard);
                        else if (t == typeof(List<T>))
                            menu.Items.Add(Localizers.Menus.PasteTerm(Terms), null, OnPasteBoxFromClipboard);
                    }
                }
                return menu;
            }
            set
            {
                base.ContextMenuStrip = value;
            }
        }

        private TNode FindTreeNode(T item)
        {
            foreach (TNode node in Nodes)
            {
                if (node.GetObject() == item)
                    return node;
            }
            return null;
        }

        private void OnCreate(object sender, EventArgs e)
        {
            T item = NewItem(Localizers.Trees.NewTerm(Term));
            T added = AddToProfile(item);
            if (added == null)
                return;
            if (added == item)
            {
                TNode node = AddItem(added);
                Expand();
                node.SafeBeginEdit();
                return;
            }
            Expand();
            TNode existing = FindTreeNode(added);
            if (existing != null)
                TreeView.SelectedNode = existing;
        }

        private void OnSort(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeSorting);
                return;
            }
            ProfileList.Sort(CompareNamed);
            Program.MainForm.MainPage.ResetTree();
        }

        public override bool OnCopyToClipboard()
        {
            OnCopyToClipboard(null, null);
            return true;
        }

        private void OnCopyToClipboard(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                return;
            }
            Clipboard.SetText(Box.BoxObject(ProfileList).Serialize());
        }

        protected TNode AddItem(T item)
        {
            TNode node = NewTreeNode(item);
            Nodes.Add(node);
            return node;
        }

        public override bool Editable
        {
            get { return false; }
        }
    }
}

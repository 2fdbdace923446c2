/*
 * Tree node for one click bar Image, backed by the ClickBarImage from the constructor. The image
 * also lives in the shared ClickBarImage.Images list: copy adds to it, delete removes from it, and
 * reorder replaces Program.GlobalSettings.Images with the root's list. The node can sit directly
 * under a ClickBarImagesRoot or one level lower, under an image set node, which OnCopy allows for.
 */
using System;
using System.Windows.Forms;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages.Leaf;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Utils;
using ClickBarImage = ISBoxer_Toolkit.Configs.ClickBar.Image;

namespace ISBoxer_Toolkit.TreeNodes
{
    public class ClickBarImageTreeNode : ISBoxerTreeNode
    {
        public ClickBarImage ClickBarImage { get; private set; }
        public ClickBarImageTreeNode(IPropertyTreePanel panel, ClickBarImage cbar) : base(panel) {
            ClickBarImage = cbar;
            Text = cbar.Name;
            WikiHelpURL = "Image";
            // Tag points at the same image object, so code holding only the TreeNode can reach it.
            Tag = ClickBarImage;
        }

        public override bool Reorderable { get { return true; } }
        /// <summary>
        /// Saves a drag-reorder only when the direct parent is a ClickBarImagesRoot.
        /// </summary>
        public override void OnOrderChanged() {
            ClickBarImagesRoot root = Parent as ClickBarImagesRoot;
            if(root == null) { return; }
            Program.GlobalSettings.Images = root.ClickBarImages;
        }

        public override ISBoxerPageBase GetPage() {
            return new ClickBarImageLeafPage(ClickBarImage);
        }

        void OnCopy(object sender, EventArgs e)
        {
            if (!PropertyTreePanel.FinishCurrentPage()) { return; }
            // The root is the parent, or the grandparent when the image sits inside an image set
            // node.
            ClickBarImagesRoot root = Parent as ClickBarImagesRoot;
            // The copy goes into the global Images list and gets its node from the root, then a
            // rename starts on that node.
            if (root == null) { root = Parent.Parent as ClickBarImagesRoot; }
            ClickBarImage New = new ClickBarImage(ClickBarImage);
            New.Name = Localizers.Trees.CopyOfItem(ClickBarImage.Name);
            ClickBarImage.Images.Add(New);
            root.AddClickBarImage(New).SafeBeginEdit();
        }

        void OnDelete(object sender, EventArgs e)
        {
            if (OnDelete())
            {
                Remove();
            }
        }

        void OnRename(object sender, EventArgs e)
        {
            SafeBeginEdit();
        }

        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                ContextMenuStrip ret = new ContextMenuStrip();
                ret.Items.Add(Localizers.Menus.MakeCopy, null, OnCopy);
                ret.Items.Add(Localizers.Menus.Rename, null, OnRename);
                ret.Items.Add(Localizers.Menus.Delete, null, OnDelete);
                ret.Items.Add("-");
                ret.Items.Add(Localizers.Menus.CopyTerm(Localizers.Terms.Image), null, OnCopyToClipboard);
                return ret;
            }

            set
            {
                base.ContextMenuStrip = value;
            }
        }

        public override bool OnCopyToClipboard()
        {
            OnCopyToClipboard(null, null);
            return true;
        }

        void OnCopyToClipboard(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                return;
            }
            Clipboard.SetText(ISBoxer_Toolkit.Utils.Box.BoxObject(ClickBarImage).Serialize());
        }

        /// <summary>
        /// After confirmation, removes the image from the global list and calls ObjectRemoved with
        /// it; returns whether the node should be removed.
        /// </summary>
        public override bool OnDelete()
        {
            if (MessageBox.Show("Are you sure you want to delete the Image '" + ClickBarImage.Name + "'?", "Please confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                ClickBarImage.Images.Remove(ClickBarImage);
                Program.ToolkitProfile.ObjectRemoved(ClickBarImage);
                return true;
            }
            return false;
        }

        public override string ToString() {
            return ClickBarImage.Name;
        }

        /// <summary>
        /// Refuses a name that FindImage finds on a different image; renaming to the current name
        /// passes. No other check is made on the text.
        /// </summary>
        public override bool OnEditLabel(string newtext) {
            ClickBarImage x = ClickBarImage.FindImage(newtext);
            if(x != null && !ReferenceEquals(x, ClickBarImage)) {
                return false;
            }
            ClickBarImage.Name = newtext;
            return true;
        }

        public override bool Editable { get { return true; } }

        public override object GetObject() {
            return this.ClickBarImage;
        }
    }
}

/*
 * Tree node for a named image set: a grouping label whose children are ClickBarImageTreeNodes. The
 * set exists only as a string that each child image holds in its ImageSet property, so renaming
 * the set rewrites that string on every child. From its menu, images can be added from files, and
 * the set can be written to an XML file or copied to the clipboard as an ImageSet built from the
 * child nodes. Every loop over Nodes casts each child to ClickBarImageTreeNode, so any child of
 * another type would throw InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ISBoxer_Toolkit.Utils;
using ISBoxer_Toolkit.Controls;
using System.IO;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Pages;
using ClickBarImage = ISBoxer_Toolkit.Configs.ClickBar.Image;

namespace ISBoxer_Toolkit.TreeNodes
{
    public class ImageSetTreeNode : DeletableTreeNode
    {

        /// <summary>
        /// Plain set name; the node's Text adds an "Image Set: " prefix around it.
        /// </summary>
        public string ImageSet { get; private set; }
        public ImageSetTreeNode(IPropertyTreePanel panel, string imageSet) : base(panel, imageSet) {
            this.ImageSet = imageSet;
            this.WikiHelpURL = "Image_Set";
            this.Text = GetDisplayText;
        }

        string GetDisplayText {
            get {
                return "Image Set: " + ImageSet;
            }
        }
        public override bool Editable { get { return true; } }
        /// <summary>
        /// During label editing the node shows the bare name, so the user edits only the name;
        /// PostAfterEditLabel puts the prefix back.
        /// </summary>
        public override void PreBeginEditLabel() {
            Text = ImageSet;
        }
        public override void PostAfterEditLabel() {
            Text = GetDisplayText;
        }
        /// <summary>
        /// Accepts any text without checks and copies it into each child image's ImageSet, keeping
        /// the images tied to the renamed set.
        /// </summary>
        public override bool OnEditLabel(string newtext) {
            ImageSet = newtext;
            foreach(ClickBarImageTreeNode node in Nodes) {
                node.ClickBarImage.ImageSet = newtext;
            }
            return true;
        }

        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                ContextMenuStrip ret = new ContextMenuStrip();
                ret.Items.Add(Localizers.Menus.CreateTerm(Localizers.Terms.Image), null, OnCreateClickBarImage);
                ret.Items.Add("-");
                ret.Items.Add(Localizers.Menus.Rename, null, OnRename);
                ret.Items.Add(Localizers.Menus.Delete, null, OnDelete);
                ret.Items.Add("-");
                ret.Items.Add("Generate XML File", null, OnGenerateFile);
                ret.Items.Add(Localizers.Menus.CopyTerm(Localizers.Terms.ImageSet), null, OnCopyToClipboard);

                // Paste items appear only when the clipboard text deserializes to a Box holding a
                // single Image or a List of Images.
                if (Clipboard.ContainsText()) {
                    Box b = Box.Deserialize(Clipboard.GetText());
                    if (b != null) {
                        Type t = b.Type;
                        if (t == typeof(ClickBarImage)) {
                            ret.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.Image), null, OnPasteBoxFromClipboard);
                        } else if (t == typeof(List<ClickBarImage>)) {
                            ret.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.Images), null, OnPasteBoxFromClipboard);
                        }
                    }
                }

                return ret;
            }

            set
            {
                base.ContextMenuStrip = value;
            }
        }

        void OnSort(Object sender, EventArgs e)
        {

            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeSorting);
                return;
            }

            ClickBarImage.Images.Sort(ISBoxerTreeNode.CompareNamed);
            Program.MainForm.MainPage.ResetTree();
        }


        /// <summary>
        /// Saves the set as XML, defaulting to the ISBoxer Images scripts folder. It builds an
        /// ImageSet from the child nodes in tree order and reports success only when Store returns
        /// true.
        /// </summary>
        void OnGenerateFile(object sender, EventArgs e) {
            SaveFileDialog dialog = new SaveFileDialog() {
                DefaultExt = "xml",
                Filter = "XML files|*.xml|All Files|*.*",
                RestoreDirectory = true,
                InitialDirectory = Program.ISPath + "\\Scripts\\ISBoxer Images\\",
            };
            if (dialog.ShowDialog() == DialogResult.OK) {
                if (!string.IsNullOrEmpty(dialog.FileName)) {
                    ImageSet group = new ImageSet() {
                        Name = ImageSet,
                    };
                    foreach (ClickBarImageTreeNode node in Nodes) {
                        group.Images.Add(node.ClickBarImage);
                    }
                    if (group.Store(dialog.FileName)) {
                        MessageBox.Show("Image Set stored to " + dialog.FileName);
                    }
                }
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
            // Builds a temporary ImageSet from the children and calls PrepareForStorage with its
            // own BasePath before it is serialized.
            ImageSet copy = new ImageSet();
            copy.Name = this.ImageSet;
            foreach (ClickBarImageTreeNode node in Nodes) {
                copy.Images.Add(node.ClickBarImage);
            }
            copy.PrepareForStorage(copy.BasePath);

            Clipboard.SetText(ISBoxer_Toolkit.Utils.Box.BoxObject(copy).Serialize());
        }


        public override ISBoxerPageBase GetPage()
        {
            return new DefaultPage() {
                Message = DefaultPage.NoProperties + " You can right click this item to create a new Image for use in a Menu or Click Bar.",
            };
        }

        void OnCreateClickBarImage(object sender, EventArgs e)
        {
            FileInfo finfo;
            // Adding a trailing backslash makes FileInfo treat the whole path as a folder. For
            // "C:\Imgs\", Name is "" and DirectoryName is "C:\Imgs", which the dialog then opens.
            // A path FileInfo rejects falls back to ISBoxerPath.
            try
            {
                if (string.IsNullOrEmpty(Program.GlobalSettings.LastImagePath))
                {
                    finfo = new FileInfo(Program.ISBoxerPath + "\\");
                }
                else
                {
                    finfo = new FileInfo(Program.GlobalSettings.LastImagePath + "\\");
                }
            }
            catch
            {
                finfo = new FileInfo(Program.ISBoxerPath + "\\");
            }

            OpenFileDialog dialog = new OpenFileDialog()
            {
                FileName = finfo.Name,
                InitialDirectory = finfo.DirectoryName,
                RestoreDirectory = true,
                Multiselect = true
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string[] filenames = dialog.FileNames;
                if (filenames == null) { return; }

                // Remembers the folder of the first chosen file for the next time the dialog
                // opens.
                if (filenames.Length > 0) {
                    Program.GlobalSettings.LastImagePath = new FileInfo(filenames[0]).DirectoryName;
                } else {
                    Program.GlobalSettings.LastImagePath = finfo.DirectoryName;
                }

                // With one file, a name that FindImage already knows cancels silently. Otherwise
                // the image is added to the global list and this set, and a rename starts on its
                // node.
                if(filenames.Length == 1) {
                    finfo = new FileInfo(filenames[0]);
                    if(ClickBarImage.FindImage(finfo.Name) != null) {
                        return;
                    }
                    ClickBarImage cbi = new ClickBarImage() {
                        Name = finfo.Name, Filename = filenames[0], ImageSet = ImageSet
                    };
                    ClickBarImage.Images.Add(cbi);
                    ClickBarImageTreeNode img = AddClickBarImage(cbi);
                    Expand();
                    img.SafeBeginEdit();
                } else {
                    // With several files, each one whose file name is already used is skipped, the
                    // rest are added, and no rename is started.
                    foreach (string file in filenames) {
                        if(ClickBarImage.FindImage(Path.GetFileName(file)) != null) {
                            continue;
                        }
                        finfo = new FileInfo(file);
                        ClickBarImage cbi = new ClickBarImage() {
                            Name = finfo.Name,
                            Filename = file,
                            ImageSet = ImageSet,
                        };
                        ClickBarImage.Images.Add(cbi);
                        AddClickBarImage(cbi);
                    }
                    Expand();
                }
            }

        }


        /// <summary>
        /// Creates the child node and attaches it; callers must also add the image to
        /// ClickBarImage.Images, because this only updates the tree.
        /// </summary>
        public ClickBarImageTreeNode AddClickBarImage(ClickBarImage img) {
            ClickBarImageTreeNode node = new ClickBarImageTreeNode(PropertyTreePanel, img);
            Nodes.Add(node);
            return node;
        }

    }
}

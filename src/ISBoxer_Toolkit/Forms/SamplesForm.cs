/*
 * Shows one samples window and keeps a session-wide sample list in static fields that outlive the
 * window. MySamples takes the list from Sample.DownloadedSamples on first use, or an empty list if
 * that is null. Create turns the clipboard contents into a new Sample, appends it to that list,
 * marks it changed and adds a node for it. SaveMySamples stores the whole list to the samples file
 * only while the changed flag is set. Import puts a copy of the selected sample into the profile,
 * but only after the main page agrees to finish its current page.
 */
namespace ISBoxer_Toolkit.Forms
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using ISBoxer_Toolkit.Configs;
    using ISBoxer_Toolkit.Controls;
    using ISBoxer_Toolkit.TreeNodes;
    using ISBoxer_Toolkit.Utils;

    /// <summary>
    /// Help > Samples: browses the samples kept in the samples file, imports the selected one into
    /// the profile, and creates a new sample from the object on the clipboard (as copied with
    /// "Copy ... to Clipboard" in the main tree). New samples are written to the samples file by
    /// SaveMySamples, which runs when the program saves on exit.
    /// </summary>
    public class SamplesForm : Form
    {
        /// <summary>
        /// The samples file, the one Sample.DownloadedSamples reads
        /// </summary>
        private const string SamplesFilename = "ISBoxerToolkit.Samples.XML";

        /// <summary>
        /// This is the one open window. ShowSamplesForm replaces it once it has been disposed.
        /// </summary>
        private static SamplesForm Instance;
        /// <summary>
        /// This stays null until MySamples is first read, and SaveMySamples treats null as nothing
        /// to write.
        /// </summary>
        private static List<Sample> _MySamples;
        /// <summary>
        /// This is set when a sample is created and cleared only after a successful Store, so a
        /// failed store is tried again on the next save.
        /// </summary>
        private static bool MySamplesChanged;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private PropertyTreePanel propertyTreePanel1;
        private Panel panelBottom;
        private Button buttonImport;
        private GroupBox groupCreate;
        private Label labelGame;
        private TextBox textGame;
        private Label labelShortDescription;
        private TextBox textShortDescription;
        private Label labelAuthor;
        private TextBox textAuthor;
        private Label labelMoreInformation;
        private TextBox textMoreInformation;
        private Button buttonCreate;
        private SamplesDownloadedRoot SamplesDownloadedRoot;
        private SamplesCreateRoot SamplesCreateRoot;

        /// <summary>
        /// Initializes a new instance of SamplesForm
        /// </summary>
        public SamplesForm()
        {
            this.InitializeComponent();
            this.Text = Localizers.Terms.Samples;

            this.SamplesDownloadedRoot = new SamplesDownloadedRoot(this.propertyTreePanel1);
            // The root shows Sample.DownloadedSamples; when that list could not be read, the
            // samples made since are kept in a list of their own and shown here as well.
            if (MySamples != Sample.DownloadedSamples)
            {
                foreach (Sample sample in MySamples)
                {
                    this.SamplesDownloadedRoot.AddSample(sample);
                }
            }

            this.SamplesCreateRoot = new SamplesCreateRoot(this.propertyTreePanel1);
            this.propertyTreePanel1.Tree.Nodes.Add(this.SamplesDownloadedRoot);
            this.propertyTreePanel1.Tree.Nodes.Add(this.SamplesCreateRoot);
            this.propertyTreePanel1.Tree.AfterSelect += new TreeViewEventHandler(this.Tree_AfterSelect);
            this.buttonImport.Enabled = false;
        }

        /// <summary>
        /// The samples of the samples file plus those made in this session
        /// </summary>
        private static List<Sample> MySamples
        {
            get
            {
                // Sample.DownloadedSamples is read only once; later calls return the same list,
                // including the samples added to it.
                if (_MySamples == null)
                {
                    _MySamples = Sample.DownloadedSamples;
                    // A null list from the file is replaced by an empty one, so that Add in
                    // buttonCreate_Click always has a list to add to.
                    if (_MySamples == null)
                    {
                        _MySamples = new List<Sample>();
                    }
                }

                return _MySamples;
            }
        }

        /// <summary>
        /// Shows the samples window, bringing it forward if it is already open
        /// </summary>
        public static void ShowSamplesForm()
        {
            // A new window is created the first time and after the old one has been closed and
            // disposed. Otherwise the existing window is shown and activated.
            if (Instance == null || Instance.IsDisposed)
            {
                Instance = new SamplesForm();
            }

            Instance.Show();
            Instance.Activate();
        }

        /// <summary>
        /// Writes the samples to the samples file, if a sample was made since it was read
        /// </summary>
        public static void SaveMySamples()
        {
            // Nothing is written if no sample was made, or if the list was never loaded.
            if (!MySamplesChanged || _MySamples == null)
            {
                return;
            }

            // The whole list is boxed and stored, not just the new samples. If BoxObject returns
            // null or Store returns false, the changed flag stays set.
            Box box = Box.BoxObject(_MySamples);
            if (box != null && box.Store(SamplesFilename))
            {
                MySamplesChanged = false;
            }
        }

        private Sample SelectedSample
        {
            get
            {
                // Only SampleMyNode nodes carry a sample, so selecting a root or any other node
                // gives null and disables Import.
                SampleMyNode node = this.propertyTreePanel1.Tree.SelectedNode as SampleMyNode;
                return node == null ? null : node.Sample;
            }
        }

        private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.buttonImport.Enabled = this.SelectedSample != null;
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            Sample sample = this.SelectedSample;
            if (sample == null)
            {
                return;
            }

            // If the current page cannot be finished, a message is shown and nothing is imported.
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeImporting);
                return;
            }

            // A copy is imported, as a paste does, so that the sample keeps its own objects
            Program.ToolkitProfile.Import(Box.BoxObject(sample).UnboxObject<Sample>());
            // These calls run only after Import has changed the profile.
            Program.DelayedLoad();
            Program.MainForm.MainPage.ResetTree();
        }

        /// <summary>
        /// Makes a sample of the object (or list of objects) on the clipboard
        /// </summary>
        private void buttonCreate_Click(object sender, EventArgs e)
        {
            // Clipboard text is deserialized into a Box. With no text, or a box without a type, o
            // stays null and the check below shows the message.
            Box box = Clipboard.ContainsText() ? Box.Deserialize(Clipboard.GetText()) : null;
            object o = (box == null || box.Type == null) ? null : box.UnboxObject();

            // A VariousObjects on the clipboard is used as it is. Any other enumerable is added
            // item by item, and a single object is wrapped, so a copied list of two objects gives
            // two entries.
            VariousObjects objects = o as VariousObjects;
            if (objects == null)
            {
                objects = new VariousObjects();
                if (o is IEnumerable)
                {
                    foreach (object item in (IEnumerable)o)
                    {
                        objects.AddObject(item);
                    }
                }
                else if (o != null)
                {
                    objects.AddObject(o);
                }
            }

            Box content = Box.BoxObject(objects);
            // The check is whether the serialized XML root has any child elements, so nothing on
            // the clipboard, or an empty collection, leads to the message instead of an empty
            // sample.
            if (content == null || !XDocument.Parse(content.SerializedObject).Root.HasElements)
            {
                MessageBox.Show("Copy the object to make a Sample of to the clipboard first (\"Copy ... to Clipboard\" in the main tree).");
                return;
            }

            Sample sample = new Sample()
            {
                Game = this.textGame.Text,
                ShortDescription = this.textShortDescription.Text,
                Author = this.textAuthor.Text,
                MoreInformation = this.textMoreInformation.Text,
                Objects = objects,
            };
            // The new sample goes into the shared list, so SaveMySamples will include it.
            MySamples.Add(sample);
            MySamplesChanged = true;

            // Selecting the new node raises AfterSelect, which enables Import for it.
            this.propertyTreePanel1.Tree.SelectedNode = this.SamplesDownloadedRoot.AddSample(sample);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The label is placed 3 pixels below the y of its text box so that the two line up. It is
        /// used only by InitializeComponent.
        /// </summary>
        private Label NewLabel(string name, string text, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(6, y + 3);
            label.Name = name;
            label.Text = text;
            return label;
        }

        /// <summary>
        /// Each text box starts at x 110 and stretches with the group box, and the caller gives its
        /// tab order.
        /// </summary>
        private TextBox NewTextBox(string name, int y, int tabIndex)
        {
            TextBox text = new TextBox();
            text.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            text.Location = new Point(110, y);
            text.Name = name;
            text.Size = new Size(460, 20);
            text.TabIndex = tabIndex;
            return text;
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.propertyTreePanel1 = new PropertyTreePanel();
            this.panelBottom = new Panel();
            this.buttonImport = new Button();
            this.groupCreate = new GroupBox();
            this.labelGame = this.NewLabel("labelGame", "Game", 19);
            this.textGame = this.NewTextBox("textGame", 19, 0);
            this.labelShortDescription = this.NewLabel("labelShortDescription", "Short description", 45);
            this.textShortDescription = this.NewTextBox("textShortDescription", 45, 1);
            this.labelAuthor = this.NewLabel("labelAuthor", "Author", 71);
            this.textAuthor = this.NewTextBox("textAuthor", 71, 2);
            this.labelMoreInformation = this.NewLabel("labelMoreInformation", "More information", 97);
            this.textMoreInformation = this.NewTextBox("textMoreInformation", 97, 3);
            this.buttonCreate = new Button();
            this.panelBottom.SuspendLayout();
            this.groupCreate.SuspendLayout();
            this.SuspendLayout();
            //
            // propertyTreePanel1
            //
            this.propertyTreePanel1.Dock = DockStyle.Fill;
            this.propertyTreePanel1.Name = "propertyTreePanel1";
            this.propertyTreePanel1.TabIndex = 0;
            //
            // buttonImport
            //
            this.buttonImport.Location = new Point(12, 6);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new Size(230, 23);
            this.buttonImport.TabIndex = 0;
            this.buttonImport.Text = "Import the selected Sample into my profile";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new EventHandler(this.buttonImport_Click);
            //
            // buttonCreate
            //
            this.buttonCreate.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonCreate.Location = new Point(380, 124);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new Size(190, 23);
            this.buttonCreate.TabIndex = 4;
            this.buttonCreate.Text = "Create from the clipboard";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new EventHandler(this.buttonCreate_Click);
            //
            // groupCreate
            //
            this.groupCreate.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupCreate.Controls.Add(this.labelGame);
            this.groupCreate.Controls.Add(this.textGame);
            this.groupCreate.Controls.Add(this.labelShortDescription);
            this.groupCreate.Controls.Add(this.textShortDescription);
            this.groupCreate.Controls.Add(this.labelAuthor);
            this.groupCreate.Controls.Add(this.textAuthor);
            this.groupCreate.Controls.Add(this.labelMoreInformation);
            this.groupCreate.Controls.Add(this.textMoreInformation);
            this.groupCreate.Controls.Add(this.buttonCreate);
            this.groupCreate.Location = new Point(12, 35);
            this.groupCreate.Name = "groupCreate";
            this.groupCreate.Size = new Size(576, 153);
            this.groupCreate.TabIndex = 1;
            this.groupCreate.TabStop = false;
            this.groupCreate.Text = "Create a Sample from the object copied to the clipboard";
            //
            // panelBottom
            //
            this.panelBottom.Controls.Add(this.buttonImport);
            this.panelBottom.Controls.Add(this.groupCreate);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(600, 196);
            this.panelBottom.TabIndex = 1;
            //
            // SamplesForm
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(600, 560);
            this.Controls.Add(this.propertyTreePanel1);
            this.Controls.Add(this.panelBottom);
            this.Name = "SamplesForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.groupCreate.ResumeLayout(false);
            this.groupCreate.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

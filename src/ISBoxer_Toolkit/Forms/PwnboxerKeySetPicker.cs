/*
 * Asks the user to choose one of several named key lists. The constructor puts the dictionary's
 * keys into the list box and selects the first one. Once the dialog closes with OK, the caller
 * reads SelectedKeyList, which looks the chosen name up again in the same dictionary. OK, Enter
 * and a double-click accept, and Cancel and Esc cancel.
 */
namespace ISBoxer_Toolkit.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// When a Pwnboxer configuration holds more than one key list, asks which one to import
    /// </summary>
    internal class PwnboxerKeySetPicker : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Label label1;
        private ListBox listKeyLists;
        private Button buttonOk;
        private Button buttonCancel;
        /// <summary>
        /// This is the caller's dictionary. Its keys are the strings shown in the list, so the
        /// lookup in SelectedKeyList can find them.
        /// </summary>
        private Dictionary<string, Pwnboxer.KeyboardConfiguration.KeyList> KeyLists;

        /// <summary>
        /// Initializes a new instance of PwnboxerKeySetPicker
        /// </summary>
        /// <param name="keylists">The key lists by name, e.g. "KeySet 1 List 2"</param>
        public PwnboxerKeySetPicker(Dictionary<string, Pwnboxer.KeyboardConfiguration.KeyList> keylists)
        {
            this.InitializeComponent();
            this.KeyLists = keylists;
            // The names appear in the dictionary's enumeration order, since the list box is not
            // sorted.
            foreach (string name in keylists.Keys)
            {
                this.listKeyLists.Items.Add(name);
            }

            // An empty dictionary leaves nothing selected, and SelectedKeyList then returns null.
            if (this.listKeyLists.Items.Count > 0)
            {
                this.listKeyLists.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Gets the key list selected, or null
        /// </summary>
        public Pwnboxer.KeyboardConfiguration.KeyList SelectedKeyList
        {
            get
            {
                Pwnboxer.KeyboardConfiguration.KeyList list;
                string name = this.listKeyLists.SelectedItem as string;
                // This is null when no item is selected, and the key lookup is then skipped.
                if (name != null && this.KeyLists.TryGetValue(name, out list))
                {
                    return list;
                }

                return null;
            }
        }

        private void listKeyLists_DoubleClick(object sender, EventArgs e)
        {
            // A double-click with no selection does nothing. Otherwise setting DialogResult closes
            // the dialog when it is shown modally, just as OK does.
            if (this.listKeyLists.SelectedItem != null)
            {
                this.DialogResult = DialogResult.OK;
            }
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.listKeyLists = new ListBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(200, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Which Pwnboxer key list should be imported?";
            //
            // listKeyLists
            //
            this.listKeyLists.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.listKeyLists.Location = new Point(12, 28);
            this.listKeyLists.Name = "listKeyLists";
            this.listKeyLists.Size = new Size(260, 160);
            this.listKeyLists.TabIndex = 1;
            this.listKeyLists.DoubleClick += new EventHandler(this.listKeyLists_DoubleClick);
            //
            // buttonOk
            //
            this.buttonOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(116, 196);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            //
            // buttonCancel
            //
            this.buttonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(197, 196);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // PwnboxerKeySetPicker
            //
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(284, 231);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.listKeyLists);
            this.Controls.Add(this.label1);
            this.Name = "PwnboxerKeySetPicker";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Pwnboxer Key List";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

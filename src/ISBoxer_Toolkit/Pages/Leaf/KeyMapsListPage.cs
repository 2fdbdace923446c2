/*
 * Edits one CharacterSet's Key Map white or black list: three radio buttons choose the list type,
 * and a multi-select list box, filled from the toolkit profile's Key Maps, chooses the Key Maps
 * the list names. ResetChanges copies the set's stored values into the controls, and ApplyChanges
 * writes the controls back to the set; both return early while CharacterSet is null. The
 * constructor, SetCharacterSet and the Undo menu item reset the page, while the Apply menu item
 * and Finish apply it. A stored entry is matched to a list item by its exact text, so an entry
 * with no matching item stays unselected and is absent after the next apply.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;
using System.ComponentModel;

using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;


namespace ISBoxer_Toolkit.Pages.Leaf
{
    /// <summary>
    /// A specialty configuration page for defaults of white/black lists.
    /// 
    /// </summary>
    public class KeyMapsListPage : ISBoxerPageBase
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.RadioButton radioNoList;
        private System.Windows.Forms.ListBox listKeyMaps;
        private System.Windows.Forms.RadioButton radioBlacklist;
        private System.Windows.Forms.RadioButton radioWhitelist;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;




        /// <summary>
        /// Hidden from designer serialization; it is set only by the constructor and
        /// SetCharacterSet.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CharacterSet CharacterSet
        {
            get;
            private set;
        }
        public KeyMapsListPage(CharacterSet cset)
        {
            InitializeComponent();

            CharacterSet = cset;

            // Load list of Key Maps from the profile
            if (Program.ToolkitProfile.KeyMaps != null)
            {
                foreach (KeyMap km in Program.ToolkitProfile.KeyMaps)
                {
                    listKeyMaps.Items.Add(km);
                }
            }

            // Add context menu
            ContextMenuStrip cms;
            cms = new ContextMenuStrip();
            cms.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
            cms.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);
            this.ContextMenuStrip = cms;

            // Runs after the list box is filled, because selecting the stored Key Maps looks them
            // up among the list items.
            ResetChanges();
        }
        public void SetCharacterSet(CharacterSet cset)
        {
            CharacterSet = cset;

            // Loads the new set's values into the controls, discarding any edits that were not
            // applied.
            ResetChanges();
        }

        private void OnUndo(object sender, EventArgs e)
        {
            ResetChanges();
        }
        private void OnApply(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        /// <summary>
        /// Blacklist is checked first, then Whitelist, and any other radio state reads as Ignore.
        /// The setter changes no radio button for a value outside the three cases.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private RepeaterProfile.ListType WhiteOrBlackListType
        {
            get
            {
                if (radioBlacklist.Checked)
                {
                    return RepeaterProfile.ListType.BlackList;
                }
                else if (radioWhitelist.Checked)
                {
                    return RepeaterProfile.ListType.WhiteList;
                }
                else
                {
                    return RepeaterProfile.ListType.Ignore;
                }
            }
            set
            {
                switch (value)
                {
                    case RepeaterProfile.ListType.Ignore:
                        radioNoList.Checked = true;
                        break;

                    case RepeaterProfile.ListType.WhiteList:
                        radioWhitelist.Checked = true;
                        break;

                    case RepeaterProfile.ListType.BlackList:
                        radioBlacklist.Checked = true;
                        break;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<KeyMapLooseRef> SelectedKeyMaps
        {
            get
            {
                // An empty list box yields null rather than an empty list, so applying stores null
                // when the profile has no Key Maps. If items exist but none is selected, the
                // result is an empty list.
                if (listKeyMaps.Items.Count == 0)
                {
                    return null;
                }

                List<KeyMapLooseRef> keyMapsSelected = new List<KeyMapLooseRef>();
                foreach (KeyMap km in listKeyMaps.SelectedItems)
                {
                    // Lots of ways to fail - be as safe as we can
                    try
                    {
                        keyMapsSelected.Add(new KeyMapLooseRef() { KeyMap = km });
                    }
                    catch { }
                }
                return keyMapsSelected;
            }
            set
            {
                // Clearing first makes a reset replace the previous selection; a null value leaves
                // nothing selected.
                listKeyMaps.ClearSelected();
                if (value == null) return;

                foreach (KeyMapLooseRef keyMapLooseRef in value)
                {
                    // FindStringExact compares against each item's display text and returns -1
                    // when nothing matches, so that entry is skipped.
                    int index = listKeyMaps.FindStringExact(keyMapLooseRef.KeyMapString);
                    if (index >= 0)
                    {
                        listKeyMaps.SetSelected(index, true);
                    }
                }
            }
        }
        
        public override void ResetChanges()
        {
            if (CharacterSet == null) return;

            // Get Selected Items
            SelectedKeyMaps = CharacterSet.KeyMapWhiteOrBlackList;
            WhiteOrBlackListType = CharacterSet.KeyMapWhiteOrBlackListType;
         }
        public override void ApplyChanges()
        {
            if (CharacterSet == null) return;

            CharacterSet.KeyMapWhiteOrBlackList = SelectedKeyMaps;
            CharacterSet.KeyMapWhiteOrBlackListType = WhiteOrBlackListType;
        }
        public override bool Finish()
        {
            // If the base class rejects finishing, nothing is written and false is returned.
            if (!base.Finish()) return false;

            ApplyChanges();

            return true;
        }


        /// <summary>
        /// Disposes the designer components container when called from Dispose, then the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.radioNoList = new System.Windows.Forms.RadioButton();
            this.listKeyMaps = new System.Windows.Forms.ListBox();
            this.radioBlacklist = new System.Windows.Forms.RadioButton();
            this.radioWhitelist = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioNoList
            // 
            this.radioNoList.AutoSize = true;
            this.radioNoList.Location = new System.Drawing.Point(17, 14);
            this.radioNoList.Name = "radioNoList";
            this.radioNoList.Size = new System.Drawing.Size(127, 17);
            this.radioNoList.TabIndex = 7;
            this.radioNoList.TabStop = true;
            this.radioNoList.Text = "No White or Black list";
            this.radioNoList.UseVisualStyleBackColor = true;
            // 
            // listKeyMaps
            // 
            this.listKeyMaps.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listKeyMaps.FormattingEnabled = true;
            this.listKeyMaps.Location = new System.Drawing.Point(43, 83);
            this.listKeyMaps.Name = "listKeyMaps";
            this.listKeyMaps.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listKeyMaps.Size = new System.Drawing.Size(241, 108);
            this.listKeyMaps.TabIndex = 6;
            // 
            // radioBlacklist
            // 
            this.radioBlacklist.AutoSize = true;
            this.radioBlacklist.Location = new System.Drawing.Point(17, 60);
            this.radioBlacklist.Name = "radioBlacklist";
            this.radioBlacklist.Size = new System.Drawing.Size(299, 17);
            this.radioBlacklist.TabIndex = 5;
            this.radioBlacklist.TabStop = true;
            this.radioBlacklist.Text = "Black list - allow Key Maps if they are NOT selected below";
            this.radioBlacklist.UseVisualStyleBackColor = true;
            // 
            // radioWhitelist
            // 
            this.radioWhitelist.AutoSize = true;
            this.radioWhitelist.Location = new System.Drawing.Point(17, 37);
            this.radioWhitelist.Name = "radioWhitelist";
            this.radioWhitelist.Size = new System.Drawing.Size(306, 17);
            this.radioWhitelist.TabIndex = 4;
            this.radioWhitelist.TabStop = true;
            this.radioWhitelist.Text = "White list - allow Key Maps ONLY if they are selected below";
            this.radioWhitelist.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.radioNoList);
            this.groupBox1.Controls.Add(this.listKeyMaps);
            this.groupBox1.Controls.Add(this.radioBlacklist);
            this.groupBox1.Controls.Add(this.radioWhitelist);
            this.groupBox1.Location = new System.Drawing.Point(3, 57);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(376, 207);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(376, 48);
            this.label1.TabIndex = 9;
            this.label1.Text = "Drag a Key Map from the main tree to the tree on the left to have this Character S" +
                "et load it by default. A White or Black list can be configured below to prevent " +
                "unintended Key Maps from being loaded (now or later).";
            // 
            // KeyMapsListPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Name = "KeyMapsListPage";
            this.Size = new System.Drawing.Size(388, 267);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

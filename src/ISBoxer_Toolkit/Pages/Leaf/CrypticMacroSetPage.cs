/*
 * Edits which character sets and characters a CrypticMacroSet enables, plus its description,
 * through two multi-select lists and a text box. The constructor fills both lists from the global
 * toolkit profile and then calls ResetChanges, which copies the macro set's current choices into
 * the list selections. ApplyChanges writes the selections and the description back to the macro
 * set. Selections are matched by name, so an entry stored in the macro set but absent from the
 * profile is not selected and is not among the items ApplyChanges passes back.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;

namespace ISBoxer_Toolkit.Pages.Leaf
{
    public class CrypticMacroSetPage : ISBoxerPageBase
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private ListBox listCharacters;
        private ListBox listCharacterSets;
        private Label label1;
        private Label label2;
        protected Label labelDescription;
        protected RichTextBoxAuto richDescription;

        /// <summary>
        /// Hidden from designer serialization so the form designer does not try to persist the
        /// edited object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrypticMacroSet CrypticMacroSet { get; private set; }


        public CrypticMacroSetPage(CrypticMacroSet macroSet)
        {
            CrypticMacroSet = macroSet;
            InitializeComponent();

            labelDescription.Text = Localizers.Pages.DescriptionOfTerm(Localizers.Terms.CrypticMacroSet);

       
            // Both lists must be filled before ResetChanges runs, because selection is restored by
            // looking names up among these items.
            if (Program.ToolkitProfile.CharacterSets != null)
            {
                foreach (var set in Program.ToolkitProfile.CharacterSets)
                {
                    listCharacterSets.Items.Add(set);
                }
            }

            if (Program.ToolkitProfile.Characters != null)
            {
                foreach (var character in Program.ToolkitProfile.Characters)
                {
                    listCharacters.Items.Add(character);
                }
            }

            ResetChanges();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Character> SelectedCharacters
        {
            get
            {
                // Returns null only when the list has no items at all. With items but nothing
                // highlighted it returns an empty list, so callers can tell "no characters exist"
                // from "none chosen".
                if (listCharacters.Items.Count == 0) { return null; }

                List<Character> o = new List<Character>();
                foreach (var item in listCharacters.SelectedItems)
                {
                    o.Add((Character)item);
                }
                return o;
            }
            set
            {
                // Clearing first makes the setter replace the selection instead of adding to it,
                // and a null value therefore leaves nothing selected.
                listCharacters.ClearSelected();
                if (value == null) { return; }
                
                foreach (Character prof in value)
                {
                    // FindStringExact compares against each item's displayed text, so this relies
                    // on a Character's display string equalling its Name. A name with no match is
                    // skipped silently; for example, a value of {Ann, Bob} with only "Bob" listed
                    // selects just Bob.
                    int index = listCharacters.FindStringExact(prof.Name);
                    if (index >= 0)
                    {
                        listCharacters.SetSelected(index, true);
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<CharacterSet> SelectedCharacterSets
        {
            get
            {
                // Follows the same null-versus-empty rule as SelectedCharacters.
                if (listCharacterSets.Items.Count == 0) { return null; }

                List<CharacterSet> o = new List<CharacterSet>();
                foreach (var item in listCharacterSets.SelectedItems)
                {
                    o.Add((CharacterSet)item);
                }
                return o;
            }
            set
            {
                listCharacterSets.ClearSelected();
                if (value == null) { return; }

                foreach (CharacterSet set in value)
                {
                    int index = listCharacterSets.FindStringExact(set.Name);
                    if (index >= 0)
                    {
                        listCharacterSets.SetSelected(index, true);
                    }
                }
            }
        }

        public override void ResetChanges()
        {
            // Reloads all three editors from the macro set, discarding any unsaved edits.
            SelectedCharacters = CrypticMacroSet.GetCharacters();
            SelectedCharacterSets = CrypticMacroSet.GetCharacterSets();
            richDescription.Text = CrypticMacroSet.Description;
        }

        public override void ApplyChanges()
        {
            CrypticMacroSet.SetCharacters(SelectedCharacters);
            CrypticMacroSet.SetCharacterSets(SelectedCharacterSets);
            CrypticMacroSet.Description = richDescription.Text;
        }

        public override bool Finish()
        {
            // Edits are committed only when the base page agrees the page can finish; otherwise
            // the macro set is left untouched.
            if (!base.Finish()) { return false; }
            ApplyChanges();
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.listCharacterSets = new ListBox();
            this.listCharacters = new ListBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.labelDescription = new Label();
            this.richDescription = new RichTextBoxAuto();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.listCharacters, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.listCharacterSets, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Location = new Point(0, 126);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(386, 155);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // listCharacterSets
            // 
            this.listCharacterSets.Dock = DockStyle.Fill;
            this.listCharacterSets.FormattingEnabled = true;
            this.listCharacterSets.Location = new Point(3, 23);
            this.listCharacterSets.Name = "listCharacterSets";
            this.listCharacterSets.SelectionMode = SelectionMode.MultiSimple;
            this.listCharacterSets.Size = new Size(187, 129);
            this.listCharacterSets.TabIndex = 0;
            // 
            // listCharacters
            // 
            this.listCharacters.Dock = DockStyle.Fill;
            this.listCharacters.FormattingEnabled = true;
            this.listCharacters.Location = new Point(196, 23);
            this.listCharacters.Name = "listCharacters";
            this.listCharacters.SelectionMode = SelectionMode.MultiSimple;
            this.listCharacters.Size = new Size(187, 129);
            this.listCharacters.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(149, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Enable macros for highlighted Character Sets";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(196, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(165, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "and specifically these highlighted Characters";
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new Point(9, 6);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new Size(174, 13);
            this.labelDescription.TabIndex = 23;
            this.labelDescription.Text = "Description of this Cryptic Macro Set";
            // 
            // richDescription
            // 
            this.richDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.richDescription.Location = new Point(6, 22);
            this.richDescription.Name = "richDescription";
            this.richDescription.Size = new Size(377, 98);
            this.richDescription.TabIndex = 22;
            this.richDescription.Text = "";
            // 
            // CrypticMacroSetPage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.richDescription);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CrypticMacroSetPage";
            this.Size = new Size(389, 284);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }

}

/*
 * Edits a MenuInstance's three optional overrides: the name of a menu template, a hotkey set or a
 * button set. Each is shown as a checkbox paired with an editable combo box filled from the
 * toolkit profile, and a checked box means the override is set. ApplyChanges stores the combo text
 * when the box is checked and null when it is not. ResetChanges reloads everything from the
 * MenuInstance, and the page's right-click menu offers it as undo next to an apply command.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Controls;
using System.ComponentModel;

namespace ISBoxer_Toolkit.Pages.Leaf
{
    public class MenuInstanceLeafPage : ISBoxerPageBase
    {
        private IContainer components;
        private Label labelDescription;
        private RichTextBoxAuto richDescription;
        private ComboBox comboMenuTemplate;
        private ComboBox comboHotkeySet;
        private ComboBox comboButtonSet;
        private Label label4;
        private TextBox textPosition;
        private CheckBox checkMenuTemplate;
        private CheckBox checkHotkeySet;
        private CheckBox checkButtonSet;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MenuInstance MenuInstance { get; private set; }

        public MenuInstanceLeafPage(MenuInstance menuInstance)
        {
            MenuInstance = menuInstance;
            InitializeComponent();

            labelDescription.Text = Localizers.Pages.DescriptionOfTerm(Localizers.Terms.Menu);

            var context = new ContextMenuStrip();
            context.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
            context.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);
            this.ContextMenuStrip = context;
          
            ResetChanges();
        }

        /// <summary>
        /// Fills a combo with a blank first entry followed by each item in list, and selects the
        /// entry whose ToString equals select. A name that is not in the list is appended and
        /// selected so it still shows and is written back on apply; for example, list {A, B} with
        /// select "C" gives "", A, B, C with C selected. A null list leaves the combo empty, and if
        /// several items match, the last one stays selected.
        /// </summary>
        private void RefreshCombo(ComboBox combo, IList list, string select)
        {
            combo.Items.Clear();
            if (list == null) { return; }

            int index = combo.Items.Add("");
            combo.SelectedIndex = index;
            bool found = false;

            foreach (var o in list)
            {
                index = combo.Items.Add(o);
                // Uses an ordinal, case-sensitive comparison.
                if (o.ToString().Equals(select))
                {
                    combo.SelectedIndex = index;
                    found = true;
                }
            }

            if (!found && !string.IsNullOrEmpty(select))
            {
                combo.SelectedIndex = combo.Items.Add(select);
            }

            
        }

        public override void ResetChanges()
        {
            richDescription.Text = MenuInstance.Description;
            // Each checkbox mirrors whether its override is present. The combos are filled either
            // way, so the user can switch an override on later.
            checkButtonSet.Checked = (MenuInstance.ButtonLayout != null);
            checkHotkeySet.Checked = (MenuInstance.HotkeyLayout != null);
            checkMenuTemplate.Checked = (MenuInstance.Template != null);

            RefreshCombo(comboButtonSet, Program.ToolkitProfile.MenuButtonSets, (MenuInstance.ButtonLayout));
            RefreshCombo(comboHotkeySet, Program.ToolkitProfile.MenuHotkeySets, MenuInstance.HotkeyLayout);
            RefreshCombo(comboMenuTemplate, Program.ToolkitProfile.MenuTemplates, (MenuInstance.Template));
        }

        public override void ApplyChanges()
        {
            if (checkButtonSet.Checked)
            {
                // Uses Text rather than SelectedItem because the combos are editable, so a typed
                // name is stored as is. A checked box with the blank entry selected stores an
                // empty string, not null.
                MenuInstance.ButtonLayout = comboButtonSet.Text;
            }
            else
            {
                MenuInstance.ButtonLayout = null;
            }

            if (checkHotkeySet.Checked)
            {
                MenuInstance.HotkeyLayout = comboHotkeySet.Text;
            }
            else
            {
                MenuInstance.HotkeyLayout = null;
            }

            if (checkMenuTemplate.Checked)
            {
                MenuInstance.Template = comboMenuTemplate.Text;
            }
            else
            {
                MenuInstance.Template = null;
            }
        }

        public override bool Finish()
        {
            // Edits are committed only after the base page allows finishing.
            if (!base.Finish()) { return false; }
            ApplyChanges();
            return true;
        }

        private void OnUndo(object sender, EventArgs e)
        {
            ResetChanges();
        }

        private void OnApply(object sender, EventArgs e)
        {
            ApplyChanges();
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
            this.label4 = new Label();
            this.textPosition = new TextBox();
            this.comboButtonSet = new ComboBox();
            this.comboHotkeySet = new ComboBox();
            this.comboMenuTemplate = new ComboBox();
            this.labelDescription = new Label();
            this.richDescription = new RichTextBoxAuto();
            this.checkMenuTemplate = new CheckBox();
            this.checkHotkeySet = new CheckBox();
            this.checkButtonSet = new CheckBox();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(26, 90);
            this.label4.Name = "label4";
            this.label4.Size = new Size(83, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "Starting Position";
            this.label4.Visible = false;
            // 
            // textPosition
            // 
            this.textPosition.Location = new Point(159, 87);
            this.textPosition.Name = "textPosition";
            this.textPosition.Size = new Size(82, 20);
            this.textPosition.TabIndex = 15;
            this.textPosition.Visible = false;
            // 
            // comboButtonSet
            // 
            this.comboButtonSet.FormattingEnabled = true;
            this.comboButtonSet.Location = new Point(159, 60);
            this.comboButtonSet.Name = "comboButtonSet";
            this.comboButtonSet.Size = new Size(256, 21);
            this.comboButtonSet.TabIndex = 13;
            // 
            // comboHotkeySet
            // 
            this.comboHotkeySet.FormattingEnabled = true;
            this.comboHotkeySet.Location = new Point(159, 33);
            this.comboHotkeySet.Name = "comboHotkeySet";
            this.comboHotkeySet.Size = new Size(256, 21);
            this.comboHotkeySet.TabIndex = 11;
            // 
            // comboMenuTemplate
            // 
            this.comboMenuTemplate.FormattingEnabled = true;
            this.comboMenuTemplate.Location = new Point(159, 6);
            this.comboMenuTemplate.Name = "comboMenuTemplate";
            this.comboMenuTemplate.Size = new Size(256, 21);
            this.comboMenuTemplate.TabIndex = 9;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new Point(11, 133);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new Size(121, 13);
            this.labelDescription.TabIndex = 8;
            this.labelDescription.Text = "Description of this Menu";
            // 
            // richDescription
            // 
            this.richDescription.Location = new Point(11, 149);
            this.richDescription.Name = "richDescription";
            this.richDescription.ReadOnly = true;
            this.richDescription.Size = new Size(388, 98);
            this.richDescription.TabIndex = 7;
            this.richDescription.Text = "";
            // 
            // checkMenuTemplate
            // 
            this.checkMenuTemplate.AutoSize = true;
            this.checkMenuTemplate.Location = new Point(9, 8);
            this.checkMenuTemplate.Name = "checkMenuTemplate";
            this.checkMenuTemplate.Size = new Size(141, 17);
            this.checkMenuTemplate.TabIndex = 17;
            this.checkMenuTemplate.Text = "Menu Template override";
            this.checkMenuTemplate.UseVisualStyleBackColor = true;
            // 
            // checkHotkeySet
            // 
            this.checkHotkeySet.AutoSize = true;
            this.checkHotkeySet.Location = new Point(9, 35);
            this.checkHotkeySet.Name = "checkHotkeySet";
            this.checkHotkeySet.Size = new Size(120, 17);
            this.checkHotkeySet.TabIndex = 18;
            this.checkHotkeySet.Text = "Hotkey Set override";
            this.checkHotkeySet.UseVisualStyleBackColor = true;
            // 
            // checkButtonSet
            // 
            this.checkButtonSet.AutoSize = true;
            this.checkButtonSet.Location = new Point(9, 62);
            this.checkButtonSet.Name = "checkButtonSet";
            this.checkButtonSet.Size = new Size(117, 17);
            this.checkButtonSet.TabIndex = 19;
            this.checkButtonSet.Text = "Button Set override";
            this.checkButtonSet.UseVisualStyleBackColor = true;
            // 
            // MenuInstanceLeafPage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this.checkButtonSet);
            this.Controls.Add(this.checkHotkeySet);
            this.Controls.Add(this.checkMenuTemplate);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textPosition);
            this.Controls.Add(this.comboButtonSet);
            this.Controls.Add(this.comboHotkeySet);
            this.Controls.Add(this.comboMenuTemplate);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.richDescription);
            this.Name = "MenuInstanceLeafPage";
            this.Size = new Size(430, 260);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}

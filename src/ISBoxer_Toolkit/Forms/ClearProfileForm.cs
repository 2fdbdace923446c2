namespace ISBoxer_Toolkit.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Presents a dialog that asks the user which portions of their profile/settings to clear
    /// </summary>
    public class ClearProfileForm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Label label1;
        private GroupBox groupBox1;
        private Button buttonOk;
        private Button buttonCancel;
        /// <summary>
        /// Gets or sets a value indicating whether to check and clear characters from the user's profile
        /// </summary>
        public CheckBox checkCharacters;
        /// <summary>
        /// Gets or sets a value indicating whether to check and clear charactersets from the user's profile
        /// </summary>
        public CheckBox checkCharacterSets;
        /// <summary>
        /// Gets or sets a value indicating whether to check and clear game helpers from the user's profile
        /// </summary>
        public CheckBox checkGameHelpers;
        /// <summary>
        /// Gets or sets a value indicating whether to check and clear menus from the user's profile
        /// </summary>
        public CheckBox checkMenus;
        /// <summary>
        /// Gets or sets a value indicating whether to check and clear keymaps from the user's profile
        /// </summary>
        public CheckBox checkKeyMaps;
        /// <summary>
        /// Gets or sets a value indicating whether to check and clear clickbars from the user's profile
        /// </summary>
        public CheckBox checkClickBars;
        /// <summary>
        /// Gets or sets a value indicating whether to check and clear variable keystrokes from the user's profile
        /// </summary>
        public CheckBox checkVariableKeystrokes;
        /// <summary>
        /// Gets or sets a value indicating whether to check and clear window layouts from the user's profile
        /// </summary>
        public CheckBox checkWindowLayouts;
        /// <summary>
        /// Gets or sets a value indicating whether to check and clear repeater profiles from the user's profile
        /// </summary>
        public CheckBox checkRepeaterProfiles;
        /// <summary>
        /// Gets or sets a value indicating whether to check and clear ATGs from the user's profile
        /// </summary>
        public CheckBox checkActionTargetGroups;
        /// <summary>
        /// Gets or sets a value indicating whether to check and clear virtual files from the user's profile
        /// </summary>
        public CheckBox checkVirtualFiles;
        /// <summary>
        /// Gets or sets a value indicating whether to check and clear computer entries from the user's profile
        /// </summary>
        public CheckBox checkComputers;

        /// <summary>
        /// Initializes a new instance of ClearProfileForm
        /// </summary>
        public ClearProfileForm()
        {
            // The accept and cancel buttons are assigned after InitializeComponent, which creates
            // them; before that they would still be null. Enter then clicks buttonOk and Escape
            // clicks buttonCancel, and each click handler supplies the dialog result, since
            // neither button carries its own DialogResult.
            this.InitializeComponent();

            //set the fake dialog button results
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
        }

        /// <summary>
        /// Gets a value representing if all checkboxes are checked, and thus, we should simply clear the
        /// user XML folder entirely instead of only clearing portions.
        /// </summary>
        public bool ClearAll
        {
            // True only when all twelve boxes are checked; any single unchecked box gives false.
            // Every box starts checked, so a user who changes nothing gets true. A new category
            // checkbox must also be tested here, or leaving it unchecked would still report
            // ClearAll as true.
            get
            {
                if (!this.checkActionTargetGroups.Checked)
                {
                    return false;
                }

                if (!this.checkCharacters.Checked)
                {
                    return false;
                }

                if (!this.checkCharacterSets.Checked)
                {
                    return false;
                }

                if (!this.checkClickBars.Checked)
                {
                    return false;
                }

                if (!this.checkComputers.Checked)
                {
                    return false;
                }

                if (!this.checkGameHelpers.Checked)
                {
                    return false;
                }

                if (!this.checkKeyMaps.Checked)
                {
                    return false;
                }

                if (!this.checkMenus.Checked)
                {
                    return false;
                }

                if (!this.checkRepeaterProfiles.Checked)
                {
                    return false;
                }

                if (!this.checkVariableKeystrokes.Checked)
                {
                    return false;
                }

                if (!this.checkVirtualFiles.Checked)
                {
                    return false;
                }

                if (!this.checkWindowLayouts.Checked)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Handles when the user clicks the OK button
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event arguments</param>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // For a dialog opened with ShowDialog, assigning DialogResult closes it and becomes
            // the value ShowDialog returns.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Handles when the user clicks the cancel button
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event arguments</param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Escape reaches this handler through CancelButton. Closing with the title bar also
            // yields Cancel for a modal dialog, so callers should act only on OK.
            this.DialogResult = DialogResult.Cancel;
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
            this.checkCharacters = new CheckBox();
            this.label1 = new Label();
            this.checkCharacterSets = new CheckBox();
            this.checkGameHelpers = new CheckBox();
            this.checkMenus = new CheckBox();
            this.checkKeyMaps = new CheckBox();
            this.checkClickBars = new CheckBox();
            this.checkVariableKeystrokes = new CheckBox();
            this.checkWindowLayouts = new CheckBox();
            this.checkRepeaterProfiles = new CheckBox();
            this.checkActionTargetGroups = new CheckBox();
            this.checkVirtualFiles = new CheckBox();
            this.checkComputers = new CheckBox();
            this.groupBox1 = new GroupBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // checkCharacters
            //
            this.checkCharacters.AutoSize = true;
            this.checkCharacters.Checked = true;
            this.checkCharacters.CheckState = CheckState.Checked;
            this.checkCharacters.Location = new Point(15, 19);
            this.checkCharacters.Name = "checkCharacters";
            this.checkCharacters.Size = new Size(77, 17);
            this.checkCharacters.TabIndex = 0;
            this.checkCharacters.Text = "Characters";
            this.checkCharacters.UseVisualStyleBackColor = true;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new Point(14, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(448, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Are you SURE you want to clear your ISBoxer Toolkit Profile? You might be losing some work!";
            //
            // checkCharacterSets
            //
            this.checkCharacterSets.AutoSize = true;
            this.checkCharacterSets.Checked = true;
            this.checkCharacterSets.CheckState = CheckState.Checked;
            this.checkCharacterSets.Location = new Point(15, 42);
            this.checkCharacterSets.Name = "checkCharacterSets";
            this.checkCharacterSets.Size = new Size(96, 17);
            this.checkCharacterSets.TabIndex = 2;
            this.checkCharacterSets.Text = "Character Sets";
            this.checkCharacterSets.UseVisualStyleBackColor = true;
            //
            // checkGameHelpers
            //
            this.checkGameHelpers.AutoSize = true;
            this.checkGameHelpers.Checked = true;
            this.checkGameHelpers.CheckState = CheckState.Checked;
            this.checkGameHelpers.Location = new Point(15, 65);
            this.checkGameHelpers.Name = "checkGameHelpers";
            this.checkGameHelpers.Size = new Size(187, 17);
            this.checkGameHelpers.TabIndex = 3;
            this.checkGameHelpers.Text = "Game Helpers (WoW Macro Sets)";
            this.checkGameHelpers.UseVisualStyleBackColor = true;
            //
            // checkMenus
            //
            this.checkMenus.AutoSize = true;
            this.checkMenus.Checked = true;
            this.checkMenus.CheckState = CheckState.Checked;
            this.checkMenus.Location = new Point(15, 88);
            this.checkMenus.Name = "checkMenus";
            this.checkMenus.Size = new Size(58, 17);
            this.checkMenus.TabIndex = 4;
            this.checkMenus.Text = "Menus";
            this.checkMenus.UseVisualStyleBackColor = true;
            //
            // checkKeyMaps
            //
            this.checkKeyMaps.AutoSize = true;
            this.checkKeyMaps.Checked = true;
            this.checkKeyMaps.CheckState = CheckState.Checked;
            this.checkKeyMaps.Location = new Point(15, 111);
            this.checkKeyMaps.Name = "checkKeyMaps";
            this.checkKeyMaps.Size = new Size(73, 17);
            this.checkKeyMaps.TabIndex = 5;
            this.checkKeyMaps.Text = "Key Maps";
            this.checkKeyMaps.UseVisualStyleBackColor = true;
            //
            // checkClickBars
            //
            this.checkClickBars.AutoSize = true;
            this.checkClickBars.Checked = true;
            this.checkClickBars.CheckState = CheckState.Checked;
            this.checkClickBars.Location = new Point(254, 65);
            this.checkClickBars.Name = "checkClickBars";
            this.checkClickBars.Size = new Size(73, 17);
            this.checkClickBars.TabIndex = 6;
            this.checkClickBars.Text = "Click Bars";
            this.checkClickBars.UseVisualStyleBackColor = true;
            //
            // checkVariableKeystrokes
            //
            this.checkVariableKeystrokes.AutoSize = true;
            this.checkVariableKeystrokes.Checked = true;
            this.checkVariableKeystrokes.CheckState = CheckState.Checked;
            this.checkVariableKeystrokes.Location = new Point(15, 134);
            this.checkVariableKeystrokes.Name = "checkVariableKeystrokes";
            this.checkVariableKeystrokes.Size = new Size(119, 17);
            this.checkVariableKeystrokes.TabIndex = 7;
            this.checkVariableKeystrokes.Text = "Variable Keystrokes";
            this.checkVariableKeystrokes.UseVisualStyleBackColor = true;
            //
            // checkWindowLayouts
            //
            this.checkWindowLayouts.AutoSize = true;
            this.checkWindowLayouts.Checked = true;
            this.checkWindowLayouts.CheckState = CheckState.Checked;
            this.checkWindowLayouts.Location = new Point(254, 19);
            this.checkWindowLayouts.Name = "checkWindowLayouts";
            this.checkWindowLayouts.Size = new Size(105, 17);
            this.checkWindowLayouts.TabIndex = 8;
            this.checkWindowLayouts.Text = "Window Layouts";
            this.checkWindowLayouts.UseVisualStyleBackColor = true;
            //
            // checkRepeaterProfiles
            //
            this.checkRepeaterProfiles.AutoSize = true;
            this.checkRepeaterProfiles.Checked = true;
            this.checkRepeaterProfiles.CheckState = CheckState.Checked;
            this.checkRepeaterProfiles.Location = new Point(254, 42);
            this.checkRepeaterProfiles.Name = "checkRepeaterProfiles";
            this.checkRepeaterProfiles.Size = new Size(107, 17);
            this.checkRepeaterProfiles.TabIndex = 9;
            this.checkRepeaterProfiles.Text = "Repeater Profiles";
            this.checkRepeaterProfiles.UseVisualStyleBackColor = true;
            //
            // checkActionTargetGroups
            //
            this.checkActionTargetGroups.AutoSize = true;
            this.checkActionTargetGroups.Checked = true;
            this.checkActionTargetGroups.CheckState = CheckState.Checked;
            this.checkActionTargetGroups.Location = new Point(254, 88);
            this.checkActionTargetGroups.Name = "checkActionTargetGroups";
            this.checkActionTargetGroups.Size = new Size(127, 17);
            this.checkActionTargetGroups.TabIndex = 10;
            this.checkActionTargetGroups.Text = "Action Target Groups";
            this.checkActionTargetGroups.UseVisualStyleBackColor = true;
            //
            // checkVirtualFiles
            // 
            this.checkVirtualFiles.AutoSize = true;
            this.checkVirtualFiles.Checked = true;
            this.checkVirtualFiles.CheckState = CheckState.Checked;
            this.checkVirtualFiles.Location = new Point(254, 111);
            this.checkVirtualFiles.Name = "checkVirtualFiles";
            this.checkVirtualFiles.Size = new Size(79, 17);
            this.checkVirtualFiles.TabIndex = 11;
            this.checkVirtualFiles.Text = "Virtual Files";
            this.checkVirtualFiles.UseVisualStyleBackColor = true;
            // 
            // checkComputers
            // 
            this.checkComputers.AutoSize = true;
            this.checkComputers.Checked = true;
            this.checkComputers.CheckState = CheckState.Checked;
            this.checkComputers.Location = new Point(254, 134);
            this.checkComputers.Name = "checkComputers";
            this.checkComputers.Size = new Size(76, 17);
            this.checkComputers.TabIndex = 12;
            this.checkComputers.Text = "Computers";
            this.checkComputers.UseVisualStyleBackColor = true;
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.checkComputers);
            this.groupBox1.Controls.Add(this.checkVirtualFiles);
            this.groupBox1.Controls.Add(this.checkActionTargetGroups);
            this.groupBox1.Controls.Add(this.checkRepeaterProfiles);
            this.groupBox1.Controls.Add(this.checkWindowLayouts);
            this.groupBox1.Controls.Add(this.checkVariableKeystrokes);
            this.groupBox1.Controls.Add(this.checkClickBars);
            this.groupBox1.Controls.Add(this.checkKeyMaps);
            this.groupBox1.Controls.Add(this.checkMenus);
            this.groupBox1.Controls.Add(this.checkGameHelpers);
            this.groupBox1.Controls.Add(this.checkCharacterSets);
            this.groupBox1.Controls.Add(this.checkCharacters);
            this.groupBox1.Location = new Point(38, 43);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(401, 161);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Things to remove";
            //
            // buttonOk
            //
            this.buttonOk.Location = new Point(263, 227);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(117, 23);
            this.buttonOk.TabIndex = 14;
            this.buttonOk.Text = "Yes, DELETE them.";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new Point(97, 227);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(117, 23);
            this.buttonCancel.TabIndex = 15;
            this.buttonCancel.Text = "No, stop!";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            //
            // ClearProfileForm
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(476, 262);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Name = "ClearProfileForm";
            this.ShowIcon = false;
            this.Text = "Clear my ISBoxer Toolkit Profile";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

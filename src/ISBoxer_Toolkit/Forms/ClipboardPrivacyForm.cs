namespace ISBoxer_Toolkit.Forms
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Prompts the user asking if they would like to hide their account and character names when copying their profile
    /// to the clipboard.
    /// </summary>
    public class ClipboardPrivacyForm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private CheckBox checkHideAccountNames;
        private Label label1;
        private CheckBox checkHideCharacterNames;
        private Button buttonOk;
        private Button buttonCancel;
        private CheckBox checkNoCharacters;

        /// <summary>
        /// Initializes a new instance of ClipboardPrivacyForm
        /// </summary>
        public ClipboardPrivacyForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets a value representing if the user wants their account names hidden from their toolkit profile when
        /// it's copied to the clipboard
        /// </summary>
        public bool HideAccountNames
        {
            get
            {
                // Returns the box's state even while checkNoCharacters has disabled it, so it may
                // read true alongside StripCharacters. It starts checked, while the character-name
                // box starts unchecked.
                return this.checkHideAccountNames.Checked;
            }
        }

        /// <summary>
        /// Gets a value representing if the user wants their character names hidden from their toolkit profile when
        /// it's copied to the clipboard
        /// </summary>
        public bool HideCharacterNames
        {
            get
            {
                return this.checkHideCharacterNames.Checked;
            }
        }

        /// <summary>
        /// Gets a value representing if the user wants to clear characters and charactersets from their profile when
        /// it's copied to the clipboard.
        /// </summary>
        public bool StripCharacters
        {
            get
            {
                // Starts unchecked, so both name boxes are enabled when the dialog opens.
                return this.checkNoCharacters.Checked;
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // buttonOk also carries DialogResult.OK and is the AcceptButton, so Enter ends the
            // dialog with OK as well.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Runs only when the check state changes. Disabling the name boxes keeps their checked
        /// state, so unticking this box restores the earlier choices.
        /// </summary>
        private void checkNoCharacters_CheckedChanged(object sender, EventArgs e)
        {
            //if they don't want characters copied, they can't want to keep their names anonymous
            if (this.checkNoCharacters.Checked)
            {
                this.checkHideAccountNames.Enabled = false;
                this.checkHideCharacterNames.Enabled = false;
            }
            else
            {
                this.checkHideAccountNames.Enabled = true;
                this.checkHideCharacterNames.Enabled = true;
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
            this.checkHideAccountNames = new CheckBox();
            this.label1 = new Label();
            this.checkHideCharacterNames = new CheckBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.checkNoCharacters = new CheckBox();
            this.SuspendLayout();
            //
            // checkHideAccountNames
            //
            this.checkHideAccountNames.AutoSize = true;
            this.checkHideAccountNames.Checked = true;
            this.checkHideAccountNames.CheckState = CheckState.Checked;
            this.checkHideAccountNames.Location = new System.Drawing.Point(12, 32);
            this.checkHideAccountNames.Name = "checkHideAccountNames";
            this.checkHideAccountNames.Size = new System.Drawing.Size(163, 17);
            this.checkHideAccountNames.TabIndex = 0;
            this.checkHideAccountNames.Text = "Yes, hide my Account names";
            this.checkHideAccountNames.UseVisualStyleBackColor = true;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(318, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Would you like to keep your Account or Character names private?";
            //
            // checkHideCharacterNames
            //
            this.checkHideCharacterNames.AutoSize = true;
            this.checkHideCharacterNames.Location = new System.Drawing.Point(12, 55);
            this.checkHideCharacterNames.Name = "checkHideCharacterNames";
            this.checkHideCharacterNames.Size = new System.Drawing.Size(169, 17);
            this.checkHideCharacterNames.TabIndex = 2;
            this.checkHideCharacterNames.Text = "Yes, hide my Character names";
            this.checkHideCharacterNames.UseVisualStyleBackColor = true;
            //
            // buttonOk
            //
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(12, 103);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(93, 103);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // checkNoCharacters
            //
            this.checkNoCharacters.AutoSize = true;
            this.checkNoCharacters.Location = new System.Drawing.Point(12, 78);
            this.checkNoCharacters.Name = "checkNoCharacters";
            this.checkNoCharacters.Size = new System.Drawing.Size(292, 17);
            this.checkNoCharacters.TabIndex = 5;
            this.checkNoCharacters.Text = "Copy my Profile WITHOUT Characters or Character Sets";
            this.checkNoCharacters.UseVisualStyleBackColor = true;
            this.checkNoCharacters.CheckedChanged += new EventHandler(this.checkNoCharacters_CheckedChanged);
            //
            // ClipboardPrivacyForm
            //
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(338, 138);
            this.Controls.Add(this.checkNoCharacters);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.checkHideCharacterNames);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkHideAccountNames);
            this.Name = "ClipboardPrivacyForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Copying Profile to Clipboard";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

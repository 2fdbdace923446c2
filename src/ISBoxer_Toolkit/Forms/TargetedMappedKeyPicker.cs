/*
 * Dialog for choosing a Mapped Key to execute: a Key Map in keyMapPicker1, one of that Key Map's
 * Mapped Keys in comboMappedKey, and a Target in targetPicker1. The caller seeds the controls
 * through the Action setter and reads Action back after the dialog closes. The Mapped Key list
 * depends on the Key Map choice, so RefreshMappedKeys fills it whenever Action is set and whenever
 * the Key Map picker reports a change.
 */
namespace ISBoxer_Toolkit.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ISBoxer_Toolkit.Configs.KeyMaps;
    using ISBoxer_Toolkit.Controls;

    /// <summary>
    /// Picks a Mapped Key (Key Map, then one of its Mapped Keys) and the Target to execute it on
    /// </summary>
    public class TargetedMappedKeyPicker : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Label labelKeyMap;
        private Label labelMappedKey;
        private Label labelTarget;
        private KeyMapPicker keyMapPicker1;
        /// <summary>
        /// Holds the MappedKey objects of the selected Key Map; as a DropDownList it only allows
        /// listed entries, so SelectedItem is one of them or null.
        /// </summary>
        private ComboBox comboMappedKey;
        private TargetPicker targetPicker1;
        private Button buttonOk;
        private Button buttonCancel;

        /// <summary>
        /// Initializes a new instance of TargetedMappedKeyPicker
        /// </summary>
        public TargetedMappedKeyPicker()
        {
            this.InitializeComponent();
            this.labelKeyMap.Text = Localizers.Terms.KeyMap;
            this.labelMappedKey.Text = Localizers.Terms.MappedKey;
            this.labelTarget.Text = Localizers.Terms.Target;
            // Wired here, once keyMapPicker1 exists, so the combo is filled again each time the
            // user switches Key Map.
            this.keyMapPicker1.SelectedKeyMapChanged += this.keyMapPicker1_SelectedKeyMapChanged;
        }

        /// <summary>
        /// Gets or sets the Key Map, Mapped Key and Target picked. The getter builds a new action
        /// from the controls.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MappedKeyExecuteAction Action
        {
            get
            {
                // A new object on each read; MappedKey is null when nothing in the combo is
                // selected.
                return new MappedKeyExecuteAction()
                {
                    KeyMap = this.keyMapPicker1.SelectedKeyMap,
                    MappedKey = this.comboMappedKey.SelectedItem as MappedKey,
                    Target = this.targetPicker1.SelectedTargetString,
                };
            }

            set
            {
                this.keyMapPicker1.RefreshKeyMaps(value == null ? null : value.KeyMap);
                // Must follow RefreshKeyMaps, since RefreshMappedKeys lists the Mapped Keys of
                // whichever Key Map is selected at that moment; with a null value every control is
                // refreshed with nothing to select.
                this.RefreshMappedKeys(value == null ? null : value.MappedKey);
                this.targetPicker1.RefreshTargets(value == null ? null : value.Target, true);
            }
        }

        /// <summary>
        /// Lists the Mapped Keys of the selected Key Map and selects the given one if it is there
        /// </summary>
        private void RefreshMappedKeys(MappedKey select)
        {
            this.comboMappedKey.Items.Clear();
            KeyMap keymap = this.keyMapPicker1.SelectedKeyMap;
            if (keymap == null || keymap.Mappings == null)
            {
                // No Key Map or no Mappings leaves the combo empty, so Action then yields a null
                // MappedKey.
                return;
            }

            foreach (MappedKey mk in keymap.Mappings)
            {
                int i = this.comboMappedKey.Items.Add(mk);
                // Matching is by Name rather than by reference; if several Mapped Keys share the
                // name, the last one listed stays selected.
                if (select != null && mk.Name == select.Name)
                {
                    this.comboMappedKey.SelectedIndex = i;
                }
            }
        }

        void keyMapPicker1_SelectedKeyMapChanged(object sender, EventArgs e)
        {
            // Passes the current selection before the list is cleared, so switching to a Key Map
            // that also has a Mapped Key of the same Name keeps it selected; otherwise the combo
            // ends with nothing selected.
            this.RefreshMappedKeys(this.comboMappedKey.SelectedItem as MappedKey);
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
            this.labelKeyMap = new Label();
            this.labelMappedKey = new Label();
            this.labelTarget = new Label();
            this.keyMapPicker1 = new KeyMapPicker();
            this.comboMappedKey = new ComboBox();
            this.targetPicker1 = new TargetPicker();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            //
            // labelKeyMap
            //
            this.labelKeyMap.AutoSize = true;
            this.labelKeyMap.Location = new Point(12, 15);
            this.labelKeyMap.Name = "labelKeyMap";
            this.labelKeyMap.TabIndex = 0;
            //
            // keyMapPicker1
            //
            this.keyMapPicker1.Location = new Point(90, 12);
            this.keyMapPicker1.Name = "keyMapPicker1";
            this.keyMapPicker1.Size = new Size(212, 21);
            this.keyMapPicker1.TabIndex = 1;
            //
            // labelMappedKey
            //
            this.labelMappedKey.AutoSize = true;
            this.labelMappedKey.Location = new Point(12, 42);
            this.labelMappedKey.Name = "labelMappedKey";
            this.labelMappedKey.TabIndex = 2;
            //
            // comboMappedKey
            //
            this.comboMappedKey.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboMappedKey.Location = new Point(90, 39);
            this.comboMappedKey.Name = "comboMappedKey";
            this.comboMappedKey.Size = new Size(212, 21);
            this.comboMappedKey.TabIndex = 3;
            //
            // labelTarget
            //
            this.labelTarget.AutoSize = true;
            this.labelTarget.Location = new Point(12, 69);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.TabIndex = 4;
            //
            // targetPicker1
            //
            this.targetPicker1.AllowSelf = true;
            this.targetPicker1.IncludeRelayGroups = true;
            this.targetPicker1.Location = new Point(90, 66);
            this.targetPicker1.Name = "targetPicker1";
            this.targetPicker1.Size = new Size(212, 21);
            this.targetPicker1.TabIndex = 5;
            //
            // buttonOk
            //
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(146, 100);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 6;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(227, 100);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // TargetedMappedKeyPicker
            //
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(314, 135);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.targetPicker1);
            this.Controls.Add(this.labelTarget);
            this.Controls.Add(this.comboMappedKey);
            this.Controls.Add(this.labelMappedKey);
            this.Controls.Add(this.keyMapPicker1);
            this.Controls.Add(this.labelKeyMap);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "TargetedMappedKeyPicker";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Pick a Mapped Key";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

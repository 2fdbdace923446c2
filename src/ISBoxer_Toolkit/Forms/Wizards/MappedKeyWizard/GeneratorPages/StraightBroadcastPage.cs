/*
 * Builds the broadcast page directly on MappedKeyPage, so its own InitializeComponent creates the
 * comboBox1 and targetPicker1 that SetUpModeAndTarget then fills, with the target starting on "all
 * other". The keys come from a ManyKeyCombinationPicker. The Hold box disables the mode picker
 * through checkHold_CheckedChanged and UpdateControls. OnFinish requires at least one key and a
 * target before the wizard may finish.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs.KeyMaps;


namespace ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard.GeneratorPages
{
	/// <summary>
	/// Wizard page for the broadcasting generators: the keys to broadcast (one Mapped Key each),
	/// the windows they go to, and how they are held and activated.
	/// </summary>
	public class StraightBroadcastPage : MappedKeyPage
	{
		public StraightBroadcastPage(MappedKeyWizard wizard)
		{
			// Wizard must be set before SetUpModeAndTarget, which reads Wizard.pgKeyMap to decide
			// whether the Default mode is offered.
			this.Wizard = wizard;
			InitializeComponent();
			SetUpModeAndTarget("all other");
		}

		#region Accessible Properties
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<FullISKeyCombo> KeyCombos
		{
			get { return manyKeyCombinationPicker1.KeyCombos; }
			set { manyKeyCombinationPicker1.KeyCombos = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Hold
		{
			get { return checkHold.Checked; }
			set { checkHold.Checked = value; }
		}
		/// <summary>
		/// Lets the caller reword the target label.
		/// </summary>
		public string TargetForKeystrokesText
		{
			get { return labelTargetForKeystrokes.Text; }
			set { labelTargetForKeystrokes.Text = value; }
		}
		#endregion

		#region Update Controls
		private void checkHold_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}
		/// <summary>
		/// The activation-mode picker is disabled while Hold is checked.
		/// </summary>
		private void UpdateControls()
		{
			// Called only from the CheckedChanged handler. Hold starts unchecked, so the picker
			// starts enabled, and setting Hold through the property updates it only when the value
			// actually changes.
			comboBox1.Enabled = !checkHold.Checked;
		}
		#endregion

		#region OnFinish
		/// <summary>
		/// At least one key and a target are required. The first failure shows a message and
		/// returns false, which keeps the wizard on this page.
		/// </summary>
		public override bool OnFinish()
		{
			// Only the key list is required here; this page has no name or Hotkey.
			if (manyKeyCombinationPicker1.Empty)
			{
				MessageBox.Show("You must add at least one key to broadcast!");
				manyKeyCombinationPicker1.Focus();
				return false;
			}
			if (!TargetSelected("You must select a Target for the keystrokes to be sent to!"))
				return false;
			return base.OnFinish();
		}
		#endregion

		#region Component Designer generated code
		private System.Windows.Forms.Label label2;
		private ISBoxer_Toolkit.Controls.ManyKeyCombinationPicker manyKeyCombinationPicker1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkHold;
		private System.Windows.Forms.Label labelTargetForKeystrokes;

		private void InitializeComponent()
		{
			this.label2 = new System.Windows.Forms.Label();
			this.manyKeyCombinationPicker1 = new ISBoxer_Toolkit.Controls.ManyKeyCombinationPicker();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox1 = new ISBoxer_Toolkit.Controls.MappedKeyModePicker();
			this.checkHold = new System.Windows.Forms.CheckBox();
			this.labelTargetForKeystrokes = new System.Windows.Forms.Label();
			this.targetPicker1 = new ISBoxer_Toolkit.Controls.TargetPicker();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(17, 14);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(280, 13);
			this.label2.TabIndex = 57;
			this.label2.Text = "Keys to broadcast (one Mapped Key is made for each key)";
			// 
			// manyKeyCombinationPicker1
			// 
			this.manyKeyCombinationPicker1.AllowRightModifiers = false;
			this.manyKeyCombinationPicker1.KeysOnly = false;
			this.manyKeyCombinationPicker1.Location = new System.Drawing.Point(39, 30);
			this.manyKeyCombinationPicker1.Name = "manyKeyCombinationPicker1";
			this.manyKeyCombinationPicker1.Size = new System.Drawing.Size(162, 268);
			this.manyKeyCombinationPicker1.TabIndex = 56;
			// 
			// labelTargetForKeystrokes
			// 
			this.labelTargetForKeystrokes.AutoSize = true;
			this.labelTargetForKeystrokes.Location = new System.Drawing.Point(217, 14);
			this.labelTargetForKeystrokes.Name = "labelTargetForKeystrokes";
			this.labelTargetForKeystrokes.Size = new System.Drawing.Size(107, 13);
			this.labelTargetForKeystrokes.TabIndex = 50;
			this.labelTargetForKeystrokes.Text = "Target for keystrokes";
			// 
			// targetPicker1
			// 
			this.targetPicker1.AllowSelf = true;
			this.targetPicker1.IncludeRelayGroups = true;
			this.targetPicker1.Location = new System.Drawing.Point(220, 30);
			this.targetPicker1.Name = "targetPicker1";
			this.targetPicker1.Size = new System.Drawing.Size(378, 21);
			this.targetPicker1.TabIndex = 49;
			// 
			// checkHold
			// 
			this.checkHold.AutoSize = true;
			this.checkHold.Location = new System.Drawing.Point(220, 60);
			this.checkHold.Name = "checkHold";
			this.checkHold.Size = new System.Drawing.Size(379, 17);
			this.checkHold.TabIndex = 51;
			this.checkHold.Text = "Hold broadcasted keys while you hold the Hotkey (e.g. for movement keys)";
			this.checkHold.UseVisualStyleBackColor = true;
			this.checkHold.CheckedChanged += new System.EventHandler(this.checkHold_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(217, 89);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(143, 13);
			this.label1.TabIndex = 53;
			this.label1.Text = "Activate when the Hotkey is ";
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point(363, 86);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(121, 21);
			this.comboBox1.TabIndex = 52;
			// 
			// StraightBroadcastPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.manyKeyCombinationPicker1);
			this.Controls.Add(this.labelTargetForKeystrokes);
			this.Controls.Add(this.targetPicker1);
			this.Controls.Add(this.checkHold);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBox1);
			this.Name = "StraightBroadcastPage";
			this.Size = new System.Drawing.Size(610, 310);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}

/*
 * Lets the user edit one MappedKeyExecuteAction through WinForms controls. The constructor sets
 * localized label texts, wires the Undo/Apply context menu and the picker events, then calls
 * ResetChanges to load the action's key map, conditional key, round-robin flag, mapped key name
 * and target into the controls. Picking another key map refills the mapped-key combo and tries to
 * keep the current name selected. ApplyChanges writes the controls back into the action and
 * retitles its tree node. Finish checks a temporary action built from the controls for
 * self-reference and target conflicts before the base check and ApplyChanges.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
	public class MappedKeyExecuteActionPage : ISBoxerPageBase
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxer_Toolkit.Configs.KeyMaps.MappedKeyExecuteAction MappedKeyExecuteAction { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxer_Toolkit.TreeNodes.ISBoxerTreeNode ISBoxerTreeNode { get; private set; }
		public MappedKeyExecuteActionPage(ISBoxer_Toolkit.TreeNodes.ISBoxerTreeNode tn, ISBoxer_Toolkit.Configs.KeyMaps.MappedKeyExecuteAction action)
		{
			this.ISBoxerTreeNode = tn;
			this.MappedKeyExecuteAction = action;
			InitializeComponent();
			this.checkRoundRobin.Text = Localizers.Pages.RoundRobinWithinTarget;
			this.labelDescription.Text = Localizers.Pages.DescriptionOfSelectedTerm(Localizers.Terms.MappedKey);
			this.labelKeyMap.Text = Localizers.Terms.KeyMap;
			this.labelMappedKey.Text = Localizers.Terms.MappedKey;
			this.labelTarget.Text = Localizers.Terms.Target;

			var cms = new ContextMenuStrip();
			cms.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
			cms.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);
			this.ContextMenuStrip = cms;

			this.keyMapPicker1.SelectedKeyMapChanged += keyMapPicker1_SelectedKeyMapChanged;
			this.comboMappedKey.SelectedIndexChanged += comboMappedKey_SelectedIndexChanged;
			// Gives the radio pair a default before ResetChanges runs, because the ConditionalKey
			// setter leaves both radios alone when the stored key is null.
			this.radioKeyPressed.Checked = true;
			this.ResetChanges();
		}
		void comboMappedKey_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only MappedKey entries carry a description. A plain name string that
			// RefreshMappedKeys adds for an unresolved key falls into the empty branch.
			var item = comboMappedKey.SelectedItem as ISBoxer_Toolkit.Configs.IDescribable;
			if (item == null)
			{
				this.richDescription.Text = string.Empty;
				return;
			}
			this.richDescription.Text = item.Description;
		}
		void keyMapPicker1_SelectedKeyMapChanged(object sender, EventArgs e)
		{
			// Keeps the user's choice across key maps by name. A real MappedKey gives its Name,
			// otherwise the typed combo text is used, so an unmatched name is carried into the new
			// list as a string entry.
			var mapped = this.comboMappedKey.SelectedItem as MappedKey;
			if (mapped != null)
			{
				this.RefreshMappedKeys(mapped.Name);
				return;
			}
			this.RefreshMappedKeys(this.comboMappedKey.Text);
		}
		/// <summary>
		/// Refills the combo from the picker's current key map, which stays empty when no map is
		/// chosen. For select "Attack": if the map has it, that item is selected; if not, "Attack"
		/// is appended as a string and selected. An empty select leaves nothing selected. With
		/// duplicate names, the last match wins because SelectedIndex is reassigned on each hit.
		/// </summary>
		private void RefreshMappedKeys(string select)
		{
			this.comboMappedKey.Items.Clear();
			KeyMap selected = this.keyMapPicker1.SelectedKeyMap;
			if (selected == null)
				return;
			bool selectedFound = false;
			foreach (MappedKey mk in selected.Mappings)
			{
				int i = this.comboMappedKey.Items.Add(mk);
				if (mk.Name == select)
				{
					selectedFound = true;
					this.comboMappedKey.SelectedIndex = i;
				}
			}
			if (selectedFound == false && !string.IsNullOrEmpty(select))
			{
				int i = this.comboMappedKey.Items.Add(select);
				this.comboMappedKey.SelectedIndex = i;
			}
		}
		/// <summary>
		/// Climbs from the main panel's selected tree node through ISBoxerTreeNode parents. Each
		/// match overwrites the earlier one, so the outermost KeyMap and MappedKey ancestors are
		/// returned. Both stay null when the current page is not a PropertyTreePanel or nothing is
		/// selected.
		/// </summary>
		private void GetSelectedObjects(out KeyMap keymap, out MappedKey mappedkey)
		{
			keymap = null;
			mappedkey = null;
			var panel = Program.MainForm.MainPage.CurrentPage as Controls.PropertyTreePanel;
			if (panel == null) return;
			for (var tn = panel.Tree.SelectedNode as TreeNodes.ISBoxerTreeNode; tn != null; tn = tn.Parent as TreeNodes.ISBoxerTreeNode)
			{
				var obj = tn.GetObject();
				if (obj is KeyMap)
					keymap = obj as KeyMap;
				else if (obj is MappedKey)
					mappedkey = obj as MappedKey;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private ISKey ConditionalKey
		{
			// Returns null when the condition is unchecked or the hotkey is empty or invalid. When
			// "no modifiers" is chosen, it returns the sentinel key "nomodifiers" instead of the
			// hotkey.
			get
			{
				if (checkConditionalKey.Checked == false)
					return null;
				if (radioNoModifiers.Checked == true)
					return new ISKey("nomodifiers");
				if (ISKeyCombo.IsNullOrInvalid(this.hotkeyConditionalKey.Hotkey) == true)
					return null;
				return this.hotkeyConditionalKey.Hotkey.Key;
			}
			set
			{
				// A non-null key sets the checkbox from IsValid. The sentinel, matched
				// case-insensitively, selects the no-modifiers radio. Any other key loads into the
				// hotkey control. A null key unchecks the condition and clears the hotkey.
				if (value != null)
				{
					this.checkConditionalKey.Checked = value.IsValid;
					if (value.Key != null && value.Key.Equals("nomodifiers", StringComparison.InvariantCultureIgnoreCase))
					{
						radioNoModifiers.Checked = true;
						return;
					}
					else
					{
						hotkeyConditionalKey.Hotkey = new ISKeyCombo { Key = value };
						radioKeyPressed.Checked = true;
						return;
					}
				}
				this.checkConditionalKey.Checked = false;
				this.hotkeyConditionalKey.Hotkey = null;
			}
		}

		public override void ResetChanges()
		{
			// The key map must be restored before RefreshMappedKeys, because the combo is filled
			// from the picker's selected map.
			this.keyMapPicker1.RefreshKeyMaps(this.MappedKeyExecuteAction.KeyMap);
			this.ConditionalKey = this.MappedKeyExecuteAction.ConditionalKey;
			this.checkRoundRobin.Checked = this.MappedKeyExecuteAction.RoundRobin;
			this.RefreshMappedKeys(this.MappedKeyExecuteAction.MappedKeyString);
			this.targetMapping.RefreshTargets(this.MappedKeyExecuteAction.Target, true);
			// Loading values does not raise every enable update, so the enabled state is resynced
			// once at the end.
			this.UpdateControls();
		}
		public override void ApplyChanges()
		{
			this.MappedKeyExecuteAction.KeyMap = this.keyMapPicker1.SelectedKeyMap;
			this.MappedKeyExecuteAction.MappedKey = this.comboMappedKey.SelectedItem as MappedKey;
			// An unresolved or typed name has no MappedKey object, so the raw combo text is stored
			// instead.
			if (this.MappedKeyExecuteAction.MappedKey == null)
				this.MappedKeyExecuteAction.MappedKeyString = this.comboMappedKey.Text;
			this.MappedKeyExecuteAction.Target = this.targetMapping.SelectedTargetString;
			this.MappedKeyExecuteAction.RoundRobin = this.checkRoundRobin.Checked;
			this.MappedKeyExecuteAction.ConditionalKey = this.ConditionalKey;
			this.ISBoxerTreeNode.Text = this.MappedKeyExecuteAction.ToString();
		}
		void OnUndo(object sender, EventArgs e)
		{
			this.ResetChanges();
		}
		void OnApply(object sender, EventArgs e)
		{
			this.ApplyChanges();
		}
		public override bool Finish()
		{
			// Validation runs on this throwaway object, so MappedKeyExecuteAction is not modified
			// unless every check passes.
			var rewrite = new MappedKeyExecuteAction()
			{
				KeyMap = this.keyMapPicker1.SelectedKeyMap,
				MappedKey = this.comboMappedKey.SelectedItem as MappedKey,
				Target = this.targetMapping.SelectedTargetString,
				RoundRobin = this.checkRoundRobin.Checked,
			};

			KeyMap keymap;
			MappedKey mappedkey;
			try
			{
				// First check, against the key map and mapped key that contain the selected tree
				// node. Any ValidationException here is reported as the action calling its own
				// mapped key, and finishing is blocked.
				this.GetSelectedObjects(out keymap, out mappedkey);
				rewrite.Validate(keymap, mappedkey);
			}
			catch (ISBoxer_Toolkit.Configs.KeyMaps.MappedKeyExecuteAction.ValidationException)
			{
				MessageBox.Show("This Do Mapped Key Action is configured to do this same Mapped Key! You can't do that, that will freeze up your game.");
				return false;
			}


			try
			{
				// Second check, without context. Its exception carries the offending Action and
				// the TargetAction already aimed at a specific target. It is only a warning that
				// the user may accept.
				rewrite.Validate();
			}
			catch (ISBoxer_Toolkit.Configs.KeyMaps.MappedKeyExecuteAction.ValidationException e)
			{
				var msg = "Your Target='" + e.Action.Target + "', but " + rewrite.MappedKeyString + " has at least one Action being sent to a specific Target already (" + e.TargetAction.ToString() + ")." +
					Environment.NewLine +
					Environment.NewLine +
					"This is like assigning a Hotkey to " + rewrite.MappedKeyString + ", and then switching to each window in '" + e.Action.Target + "' and pressing that Hotkey in each. Generally, one or the other should use Window:Current (\"self\") to prevent the Action from going to unintended Targets, or from happening more than one time." +
					Environment.NewLine +
					Environment.NewLine +
					"You may click OK to continue with this Target, but we recommend you click Cancel and change the Target to Window:Current.";

				var keymap2 = e.Action.KeyMap;
				// A conflicting action with no KeyMap keeps the general message.
				if (keymap2 != null)
				{
					var csets = keymap2.GetCharacterSets();
					// If the conflicting action's Key Map belongs to exactly one character set, the
					// message instead recommends changing the other action's Target.
					if (csets.Count == 1)
					{
						msg = "Your Target='" + e.Action.Target + "', but " + rewrite.MappedKeyString + " has at least one Action being sent to a specific Target already (" + e.TargetAction.ToString() + ")." +
							Environment.NewLine +
							Environment.NewLine +
							"This is like assigning a Hotkey to " + rewrite.MappedKeyString + ", and then switching to each window in '" + e.Action.Target + "' and pressing that Hotkey in each. Generally, one or the other should use Window:Current (\"self\") to prevent the Action from going to unintended Targets, or from happening more than one time." +
							Environment.NewLine +
							Environment.NewLine +
							"Click OK to continue with the current Target here, or Cancel if you would like to change this one. In this case, because " + e.Action.KeyMapString + " appears to be Character-specific, we recommend changing the Target in " + e.TargetAction.ToString() + " to Window:Current";
					}
				}

				// Cancel aborts without applying. OK, or any other dialog result, falls through to
				// the base check.
				switch (MessageBox.Show(
					msg,
					"There may be something you need to know about your Target!",
					MessageBoxButtons.OKCancel))
				{
					case DialogResult.Cancel:
						return false;
					case DialogResult.OK:
					default:
						break;
				}
			}
			// ApplyChanges runs only after both checks and the base Finish have passed.
			if (!base.Finish()) return false;
			this.ApplyChanges();
			return true;
		}

		/// <summary>
		/// The hotkey box is editable only when the condition is checked and "key pressed" is
		/// chosen. Both radios follow the checkbox alone.
		/// </summary>
		private void UpdateControls()
		{
			this.hotkeyConditionalKey.Enabled = this.radioKeyPressed.Checked && this.checkConditionalKey.Checked;
			this.radioKeyPressed.Enabled = this.checkConditionalKey.Checked;
			this.radioNoModifiers.Enabled = this.checkConditionalKey.Checked;
		}

		/// <summary>
		/// This handler and the two below are hooked up in InitializeComponent, so any
		/// conditional-key control change re-runs UpdateControls.
		/// </summary>
		private void radioKeyPressed_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateControls();
		}

		private void radioNoModifiers_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateControls();
		}

		private void checkConditionalKey_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateControls();
		}

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.comboMappedKey = new System.Windows.Forms.ComboBox();
			this.labelMappedKey = new System.Windows.Forms.Label();
			this.keyMapPicker1 = new ISBoxer_Toolkit.Controls.KeyMapPicker();
			this.labelKeyMap = new System.Windows.Forms.Label();
			this.labelTarget = new System.Windows.Forms.Label();
			this.targetMapping = new ISBoxer_Toolkit.Controls.TargetPicker();
			this.checkRoundRobin = new System.Windows.Forms.CheckBox();
			this.richDescription = new ISBoxer_Toolkit.Controls.RichTextBoxAuto();
			this.labelDescription = new System.Windows.Forms.Label();
			this.hotkeyConditionalKey = new ISBoxer_Toolkit.Controls.HotkeyControl();
			this.checkConditionalKey = new System.Windows.Forms.CheckBox();
			this.radioKeyPressed = new System.Windows.Forms.RadioButton();
			this.radioNoModifiers = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// comboMappedKey
			// 
			this.comboMappedKey.FormattingEnabled = true;
			this.comboMappedKey.Location = new System.Drawing.Point(26, 104);
			this.comboMappedKey.Name = "comboMappedKey";
			this.comboMappedKey.Size = new System.Drawing.Size(150, 21);
			this.comboMappedKey.TabIndex = 21;
			// 
			// labelMappedKey
			// 
			this.labelMappedKey.AutoSize = true;
			this.labelMappedKey.Location = new System.Drawing.Point(7, 88);
			this.labelMappedKey.Name = "labelMappedKey";
			this.labelMappedKey.Size = new System.Drawing.Size(67, 13);
			this.labelMappedKey.TabIndex = 20;
			this.labelMappedKey.Text = "Mapped Key";
			// 
			// keyMapPicker1
			// 
			this.keyMapPicker1.Location = new System.Drawing.Point(26, 64);
			this.keyMapPicker1.Name = "keyMapPicker1";
			this.keyMapPicker1.Size = new System.Drawing.Size(150, 21);
			this.keyMapPicker1.TabIndex = 19;
			// 
			// labelKeyMap
			// 
			this.labelKeyMap.AutoSize = true;
			this.labelKeyMap.Location = new System.Drawing.Point(7, 48);
			this.labelKeyMap.Name = "labelKeyMap";
			this.labelKeyMap.Size = new System.Drawing.Size(49, 13);
			this.labelKeyMap.TabIndex = 18;
			this.labelKeyMap.Text = "Key Map";
			// 
			// labelTarget
			// 
			this.labelTarget.AutoSize = true;
			this.labelTarget.Location = new System.Drawing.Point(4, 3);
			this.labelTarget.Name = "labelTarget";
			this.labelTarget.Size = new System.Drawing.Size(38, 13);
			this.labelTarget.TabIndex = 17;
			this.labelTarget.Text = "Target";
			// 
			// targetMapping
			// 
			this.targetMapping.AllowSelf = false;
			this.targetMapping.IncludeRelayGroups = true;
			this.targetMapping.Location = new System.Drawing.Point(26, 20);
			this.targetMapping.Name = "targetMapping";
			this.targetMapping.Size = new System.Drawing.Size(212, 21);
			this.targetMapping.TabIndex = 16;
			// 
			// checkRoundRobin
			// 
			this.checkRoundRobin.AutoSize = true;
			this.checkRoundRobin.Location = new System.Drawing.Point(10, 138);
			this.checkRoundRobin.Name = "checkRoundRobin";
			this.checkRoundRobin.Size = new System.Drawing.Size(191, 17);
			this.checkRoundRobin.TabIndex = 22;
			this.checkRoundRobin.Text = "Round-robin within selected Target";
			this.checkRoundRobin.UseVisualStyleBackColor = true;
			// 
			// richDescription
			// 
			this.richDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.richDescription.Location = new System.Drawing.Point(6, 221);
			this.richDescription.Name = "richDescription";
			this.richDescription.ReadOnly = true;
			this.richDescription.Size = new System.Drawing.Size(352, 63);
			this.richDescription.TabIndex = 24;
			this.richDescription.Text = "";
			// 
			// labelDescription
			// 
			this.labelDescription.AutoSize = true;
			this.labelDescription.Location = new System.Drawing.Point(3, 205);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(196, 13);
			this.labelDescription.TabIndex = 23;
			this.labelDescription.Text = "Description of the selected Mapped Key";
			// 
			// hotkeyConditionalKey
			// 
			this.hotkeyConditionalKey.AllowInputDevices = true;
			this.hotkeyConditionalKey.AllowRightModifiers = false;
			this.hotkeyConditionalKey.Location = new System.Drawing.Point(218, 163);
			this.hotkeyConditionalKey.Name = "hotkeyConditionalKey";
			this.hotkeyConditionalKey.Size = new System.Drawing.Size(138, 20);
			this.hotkeyConditionalKey.TabIndex = 27;
			this.hotkeyConditionalKey.TextBackColor = System.Drawing.SystemColors.Control;
			this.hotkeyConditionalKey.Tooltip = null;
			this.hotkeyConditionalKey.YesNo_WarningBeforeChanging = null;
			// 
			// checkConditionalKey
			// 
			this.checkConditionalKey.AutoSize = true;
			this.checkConditionalKey.Location = new System.Drawing.Point(10, 161);
			this.checkConditionalKey.Name = "checkConditionalKey";
			this.checkConditionalKey.Size = new System.Drawing.Size(82, 17);
			this.checkConditionalKey.TabIndex = 28;
			this.checkConditionalKey.Text = "... only Do if";
			this.checkConditionalKey.UseVisualStyleBackColor = true;
			this.checkConditionalKey.CheckedChanged += new System.EventHandler(this.checkConditionalKey_CheckedChanged);
			// 
			// radioKeyPressed
			// 
			this.radioKeyPressed.AutoSize = true;
			this.radioKeyPressed.Location = new System.Drawing.Point(98, 163);
			this.radioKeyPressed.Name = "radioKeyPressed";
			this.radioKeyPressed.Size = new System.Drawing.Size(114, 17);
			this.radioKeyPressed.TabIndex = 29;
			this.radioKeyPressed.TabStop = true;
			this.radioKeyPressed.Text = "this key is pressed:";
			this.radioKeyPressed.UseVisualStyleBackColor = true;
			this.radioKeyPressed.CheckedChanged += new System.EventHandler(this.radioKeyPressed_CheckedChanged);
			// 
			// radioNoModifiers
			// 
			this.radioNoModifiers.AutoSize = true;
			this.radioNoModifiers.Location = new System.Drawing.Point(98, 183);
			this.radioNoModifiers.Name = "radioNoModifiers";
			this.radioNoModifiers.Size = new System.Drawing.Size(139, 17);
			this.radioNoModifiers.TabIndex = 30;
			this.radioNoModifiers.TabStop = true;
			this.radioNoModifiers.Text = "no modifiers are pressed";
			this.radioNoModifiers.UseVisualStyleBackColor = true;
			this.radioNoModifiers.CheckedChanged += new System.EventHandler(this.radioNoModifiers_CheckedChanged);
			// 
			// MappedKeyExecuteActionPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.radioNoModifiers);
			this.Controls.Add(this.radioKeyPressed);
			this.Controls.Add(this.checkConditionalKey);
			this.Controls.Add(this.hotkeyConditionalKey);
			this.Controls.Add(this.richDescription);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.checkRoundRobin);
			this.Controls.Add(this.comboMappedKey);
			this.Controls.Add(this.labelMappedKey);
			this.Controls.Add(this.keyMapPicker1);
			this.Controls.Add(this.labelKeyMap);
			this.Controls.Add(this.labelTarget);
			this.Controls.Add(this.targetMapping);
			this.Name = "MappedKeyExecuteActionPage";
			this.Size = new System.Drawing.Size(369, 287);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		/// <summary>
		/// Holds MappedKey objects from the selected key map, plus at most one plain string for a
		/// name that the map does not contain.
		/// </summary>
		private System.Windows.Forms.ComboBox comboMappedKey;
		private System.Windows.Forms.Label labelMappedKey;
		private ISBoxer_Toolkit.Controls.KeyMapPicker keyMapPicker1;
		private System.Windows.Forms.Label labelKeyMap;
		private System.Windows.Forms.Label labelTarget;
		private ISBoxer_Toolkit.Controls.TargetPicker targetMapping;
		private System.Windows.Forms.CheckBox checkRoundRobin;
		private ISBoxer_Toolkit.Controls.RichTextBoxAuto richDescription;
		private System.Windows.Forms.Label labelDescription;
		private ISBoxer_Toolkit.Controls.HotkeyControl hotkeyConditionalKey;
		private System.Windows.Forms.CheckBox checkConditionalKey;
		private System.Windows.Forms.RadioButton radioKeyPressed;
		private System.Windows.Forms.RadioButton radioNoModifiers;
	}
}

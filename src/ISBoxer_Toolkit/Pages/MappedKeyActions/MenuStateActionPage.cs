/*
 * Edits one MenuStateAction through a WinForms page. The constructor stores the action and its
 * tree node, builds the controls, and wires the radio handlers and an undo/apply context menu. It
 * then loads the action into the controls through ResetChanges. ApplyChanges copies the controls
 * back into the action and relabels the node, and Finish does the same once the base check passes.
 * Seven radio buttons spread over two group boxes pick the action type, and OnRadioCheckedChanged
 * keeps one choice across both boxes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.TreeNodes;


namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
	public class MenuStateActionPage : ISBoxerPageBase
	{
		private IContainer components;
		private Label labelTarget;
		private TargetPicker targetPicker1;
		private RadioButton radioClear;
		private RadioButton radioLoad;
		private Label labelTimer;
		private ActionTimerControl actionTimer;
		private ComboBox comboMenu;
		private RadioButton radioUnload;
		private RadioButton radioPauseHotkeys;
		private RadioButton radioUnpauseHotkeys;
		private GroupBox groupBox1;
		private RadioButton radioUnpauseOne;
		private RadioButton radioPauseOne;
		private GroupBox groupBox2;


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MenuStateAction MenuStateAction { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

		public MenuStateActionPage(ISBoxerTreeNode tn, MenuStateAction action)
		{
			this.ISBoxerTreeNode = tn;
			this.MenuStateAction = action;
			InitializeComponent();
			// Radio buttons only clear each other inside the same container, so every button is
			// hooked to a handler that clears the other group box.
			foreach (RadioButton rb in new RadioButton[] { radioLoad, radioUnload, radioPauseOne, radioUnpauseOne, radioClear, radioPauseHotkeys, radioUnpauseHotkeys })
				rb.CheckedChanged += OnRadioCheckedChanged;
			labelTarget.Text = Localizers.Terms.Target;
			labelTimer.Text = Localizers.Terms.Timer;
			// Undo reloads the controls from the action, and Apply writes them back without
			// closing the page.
			ContextMenuStrip cms = new ContextMenuStrip();
			cms.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
			cms.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);
			ContextMenuStrip = cms;
			// Must come after InitializeComponent, because it writes into the controls that call
			// creates.
			ResetChanges();
		}

		/// <summary>
		/// The getter returns the first checked button in a fixed order and falls back to Load when
		/// none is checked. The setter checks exactly one button and clears the other six, and it
		/// throws NotImplementedException for any other enum value.
		/// </summary>
		private MenuStateAction.MenuActionType ActionType
		{
			get
			{
				if (radioLoad.Checked)
					return MenuStateAction.MenuActionType.Load;
				if (radioClear.Checked)
					return MenuStateAction.MenuActionType.Clear;
				if (radioUnload.Checked)
					return MenuStateAction.MenuActionType.Unload;
				if (radioPauseOne.Checked)
					return MenuStateAction.MenuActionType.PauseOne;
				if (radioUnpauseOne.Checked)
					return MenuStateAction.MenuActionType.UnpauseOne;
				if (radioPauseHotkeys.Checked)
					return MenuStateAction.MenuActionType.Pause;
				if (radioUnpauseHotkeys.Checked)
					return MenuStateAction.MenuActionType.Unpause;
				return MenuStateAction.MenuActionType.Load;
			}
			set
			{
				switch (value)
				{
					case MenuStateAction.MenuActionType.Clear:
						radioClear.Checked = true;
						radioUnload.Checked = false;
						radioLoad.Checked = false;
						radioPauseHotkeys.Checked = false;
						radioUnpauseHotkeys.Checked = false;
						radioPauseOne.Checked = false;
						radioUnpauseOne.Checked = false;
						break;
					case MenuStateAction.MenuActionType.Unload:
						radioClear.Checked = false;
						radioUnload.Checked = true;
						radioLoad.Checked = false;
						radioPauseHotkeys.Checked = false;
						radioUnpauseHotkeys.Checked = false;
						radioPauseOne.Checked = false;
						radioUnpauseOne.Checked = false;
						break;
					case MenuStateAction.MenuActionType.Load:
						radioClear.Checked = false;
						radioUnload.Checked = false;
						radioLoad.Checked = true;
						radioPauseHotkeys.Checked = false;
						radioUnpauseHotkeys.Checked = false;
						radioPauseOne.Checked = false;
						radioUnpauseOne.Checked = false;
						break;
					case MenuStateAction.MenuActionType.Pause:
						radioClear.Checked = false;
						radioUnload.Checked = false;
						radioLoad.Checked = false;
						radioPauseHotkeys.Checked = true;
						radioUnpauseHotkeys.Checked = false;
						radioPauseOne.Checked = false;
						radioUnpauseOne.Checked = false;
						break;
					case MenuStateAction.MenuActionType.Unpause:
						radioClear.Checked = false;
						radioUnload.Checked = false;
						radioLoad.Checked = false;
						radioPauseHotkeys.Checked = false;
						radioUnpauseHotkeys.Checked = true;
						radioPauseOne.Checked = false;
						radioUnpauseOne.Checked = false;
						break;
					case MenuStateAction.MenuActionType.PauseOne:
						radioClear.Checked = false;
						radioUnload.Checked = false;
						radioLoad.Checked = false;
						radioPauseHotkeys.Checked = false;
						radioUnpauseHotkeys.Checked = false;
						radioPauseOne.Checked = true;
						radioUnpauseOne.Checked = false;
						break;
					case MenuStateAction.MenuActionType.UnpauseOne:
						radioClear.Checked = false;
						radioUnload.Checked = false;
						radioLoad.Checked = false;
						radioPauseHotkeys.Checked = false;
						radioUnpauseHotkeys.Checked = false;
						radioPauseOne.Checked = false;
						radioUnpauseOne.Checked = true;
						break;
					default:
						throw new NotImplementedException();
				}
			}
		}



		/// <summary>
		/// Rebuilds the list with a blank entry first, selected by default, followed by each
		/// profile menu name. The select argument matches case-insensitively, so "main" selects
		/// "Main". If several names match, the last one stays selected.
		/// </summary>
		void RefreshMenus(string select)
		{
			comboMenu.Items.Clear();
			bool found = false;
			// Items.Add returns the new item's index, here 0, so the blank entry becomes the
			// selection.
			comboMenu.SelectedIndex = comboMenu.Items.Add(String.Empty);
			if (Program.ToolkitProfile.Menus != null)
			{
				int idx;
				foreach (ISBoxer_Toolkit.Configs.MenuMan.Menu menu in Program.ToolkitProfile.Menus)
				{
					idx = comboMenu.Items.Add(menu.Name);
					if (!String.IsNullOrEmpty(select) &&
						select.Equals(menu.Name, StringComparison.InvariantCultureIgnoreCase))
					{
						found = true;
						comboMenu.SelectedIndex = idx;
					}
				}
			}
			// A saved name that is not among the profile menus is appended and selected, so it is
			// shown rather than silently replaced by the blank.
			if (!found && !String.IsNullOrEmpty(select))
			{
				comboMenu.SelectedIndex = comboMenu.Items.Add(select);
			}
		}

		public override void ResetChanges()
		{
			// Setting the type checks radios, which raises OnRadioCheckedChanged for them. That is
			// harmless because the setter already clears all other buttons.
			ActionType = this.MenuStateAction.ActionType;
			RefreshMenus(this.MenuStateAction.Menu.MenuString);
			targetPicker1.RefreshTargets(MenuStateAction.Target, true);
			actionTimer.ActionTimer = this.MenuStateAction.ActionTimer;
		}

		public override void ApplyChanges()
		{
			this.MenuStateAction.ActionType = ActionType;
			// Takes the combo text rather than the selected item, so a typed name is kept as
			// written, and the blank entry stores an empty string.
			this.MenuStateAction.Menu = new MenuLooseRef {MenuString = comboMenu.Text};
			this.MenuStateAction.Target = targetPicker1.SelectedTargetString;
			this.MenuStateAction.ActionTimer = actionTimer.ActionTimer;
			// The node label is rebuilt from the updated action so the tree reflects the new
			// settings.
			ISBoxerTreeNode.Text = MenuStateAction.ToString();
		}

		private void OnRadioCheckedChanged(object sender, EventArgs e)
		{
			RadioButton rb = sender as RadioButton;
			// Ignores unchecks, including the ones this handler causes itself, which stops the
			// handler from recursing.
			if (rb == null || !rb.Checked)
				return;
			// A button in groupBox1 clears groupBox2, and any other button clears groupBox1. Only
			// RadioButtons are touched, so comboMenu inside groupBox1 is skipped.
			GroupBox other = rb.Parent == groupBox1 ? groupBox2 : groupBox1;
			foreach (Control c in other.Controls)
			{
				RadioButton orb = c as RadioButton;
				if (orb != null)
					orb.Checked = false;
			}
		}

		void OnUndo(object sender, EventArgs e)
		{
			ResetChanges();
		}

		void OnApply(object sender, EventArgs e)
		{
			ApplyChanges();
		}

		public override bool Finish()
		{
			// If the base check fails, nothing is written to the action and false is returned.
			if (!base.Finish())
				return false;
			ApplyChanges();
			return true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{ components.Dispose(); }
			base.Dispose(disposing);
		}

		/// <summary>
		/// comboMenu sits in groupBox1 with the single-menu radios, and groupBox2 holds the three
		/// all-menu radios, which is the split the radio handler relies on.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelTarget = new System.Windows.Forms.Label();
			this.targetPicker1 = new ISBoxer_Toolkit.Controls.TargetPicker();
			this.radioClear = new System.Windows.Forms.RadioButton();
			this.radioLoad = new System.Windows.Forms.RadioButton();
			this.labelTimer = new System.Windows.Forms.Label();
			this.actionTimer = new ISBoxer_Toolkit.Controls.ActionTimerControl();
			this.comboMenu = new System.Windows.Forms.ComboBox();
			this.radioUnload = new System.Windows.Forms.RadioButton();
			this.radioPauseHotkeys = new System.Windows.Forms.RadioButton();
			this.radioUnpauseHotkeys = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioPauseOne = new System.Windows.Forms.RadioButton();
			this.radioUnpauseOne = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelTarget
			// 
			this.labelTarget.AutoSize = true;
			this.labelTarget.Location = new System.Drawing.Point(4, 4);
			this.labelTarget.Name = "labelTarget";
			this.labelTarget.Size = new System.Drawing.Size(38, 13);
			this.labelTarget.TabIndex = 9;
			this.labelTarget.Text = "Target";
			// 
			// targetPicker1
			// 
			this.targetPicker1.AllowSelf = false;
			this.targetPicker1.IncludeRelayGroups = true;
			this.targetPicker1.Location = new System.Drawing.Point(23, 20);
			this.targetPicker1.Name = "targetPicker1";
			this.targetPicker1.Size = new System.Drawing.Size(181, 21);
			this.targetPicker1.TabIndex = 8;
			// 
			// radioClear
			// 
			this.radioClear.AutoSize = true;
			this.radioClear.Location = new System.Drawing.Point(16, 19);
			this.radioClear.Name = "radioClear";
			this.radioClear.Size = new System.Drawing.Size(113, 17);
			this.radioClear.TabIndex = 13;
			this.radioClear.TabStop = true;
			this.radioClear.Text = "Remove all Menus";
			this.radioClear.UseVisualStyleBackColor = true;
			// 
			// radioLoad
			// 
			this.radioLoad.AutoSize = true;
			this.radioLoad.Location = new System.Drawing.Point(16, 46);
			this.radioLoad.Name = "radioLoad";
			this.radioLoad.Size = new System.Drawing.Size(49, 17);
			this.radioLoad.TabIndex = 16;
			this.radioLoad.TabStop = true;
			this.radioLoad.Text = "Load";
			this.radioLoad.UseVisualStyleBackColor = true;
			// 
			// labelTimer
			// 
			this.labelTimer.AutoSize = true;
			this.labelTimer.Location = new System.Drawing.Point(20, 235);
			this.labelTimer.Name = "labelTimer";
			this.labelTimer.Size = new System.Drawing.Size(33, 13);
			this.labelTimer.TabIndex = 32;
			this.labelTimer.Text = "Timer";
			// 
			// actionTimer
			// 
			this.actionTimer.ActionTimer = null;
			this.actionTimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.actionTimer.Location = new System.Drawing.Point(49, 255);
			this.actionTimer.Name = "actionTimer";
			this.actionTimer.Size = new System.Drawing.Size(238, 20);
			this.actionTimer.TabIndex = 31;
			// 
			// comboMenu
			// 
			this.comboMenu.FormattingEnabled = true;
			this.comboMenu.Location = new System.Drawing.Point(16, 19);
			this.comboMenu.Name = "comboMenu";
			this.comboMenu.Size = new System.Drawing.Size(244, 21);
			this.comboMenu.TabIndex = 33;
			// 
			// radioUnload
			// 
			this.radioUnload.AutoSize = true;
			this.radioUnload.Location = new System.Drawing.Point(16, 69);
			this.radioUnload.Name = "radioUnload";
			this.radioUnload.Size = new System.Drawing.Size(59, 17);
			this.radioUnload.TabIndex = 34;
			this.radioUnload.TabStop = true;
			this.radioUnload.Text = "Unload";
			this.radioUnload.UseVisualStyleBackColor = true;
			// 
			// radioPauseHotkeys
			// 
			this.radioPauseHotkeys.AutoSize = true;
			this.radioPauseHotkeys.Location = new System.Drawing.Point(16, 42);
			this.radioPauseHotkeys.Name = "radioPauseHotkeys";
			this.radioPauseHotkeys.Size = new System.Drawing.Size(140, 17);
			this.radioPauseHotkeys.TabIndex = 35;
			this.radioPauseHotkeys.TabStop = true;
			this.radioPauseHotkeys.Text = "Pause all Menu Hotkeys";
			this.radioPauseHotkeys.UseVisualStyleBackColor = true;
			// 
			// radioUnpauseHotkeys
			// 
			this.radioUnpauseHotkeys.AutoSize = true;
			this.radioUnpauseHotkeys.Location = new System.Drawing.Point(16, 64);
			this.radioUnpauseHotkeys.Name = "radioUnpauseHotkeys";
			this.radioUnpauseHotkeys.Size = new System.Drawing.Size(157, 17);
			this.radioUnpauseHotkeys.TabIndex = 36;
			this.radioUnpauseHotkeys.TabStop = true;
			this.radioUnpauseHotkeys.Text = "Un-Pause all Menu Hotkeys";
			this.radioUnpauseHotkeys.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioUnpauseOne);
			this.groupBox1.Controls.Add(this.radioPauseOne);
			this.groupBox1.Controls.Add(this.radioUnload);
			this.groupBox1.Controls.Add(this.comboMenu);
			this.groupBox1.Controls.Add(this.radioLoad);
			this.groupBox1.Location = new System.Drawing.Point(7, 47);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(278, 91);
			this.groupBox1.TabIndex = 37;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Single Menu";
			// 
			// radioPauseOne
			// 
			this.radioPauseOne.AutoSize = true;
			this.radioPauseOne.Location = new System.Drawing.Point(146, 46);
			this.radioPauseOne.Name = "radioPauseOne";
			this.radioPauseOne.Size = new System.Drawing.Size(97, 17);
			this.radioPauseOne.TabIndex = 35;
			this.radioPauseOne.TabStop = true;
			this.radioPauseOne.Text = "Pause Hotkeys";
			this.radioPauseOne.UseVisualStyleBackColor = true;
			// 
			// radioUnpauseOne
			// 
			this.radioUnpauseOne.AutoSize = true;
			this.radioUnpauseOne.Location = new System.Drawing.Point(146, 69);
			this.radioUnpauseOne.Name = "radioUnpauseOne";
			this.radioUnpauseOne.Size = new System.Drawing.Size(114, 17);
			this.radioUnpauseOne.TabIndex = 36;
			this.radioUnpauseOne.TabStop = true;
			this.radioUnpauseOne.Text = "Un-Pause Hotkeys";
			this.radioUnpauseOne.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radioClear);
			this.groupBox2.Controls.Add(this.radioPauseHotkeys);
			this.groupBox2.Controls.Add(this.radioUnpauseHotkeys);
			this.groupBox2.Location = new System.Drawing.Point(7, 144);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(278, 87);
			this.groupBox2.TabIndex = 38;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "All Menus";
			// 
			// MenuStateActionPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.labelTimer);
			this.Controls.Add(this.actionTimer);
			this.Controls.Add(this.labelTarget);
			this.Controls.Add(this.targetPicker1);
			this.Name = "MenuStateActionPage";
			this.Size = new System.Drawing.Size(297, 284);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

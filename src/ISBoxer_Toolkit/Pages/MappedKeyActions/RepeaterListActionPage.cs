/*
 * Edits a Repeater List Action directly on EditorPageBase, with its own target picker and tree
 * node. The constructor fills a sorted, multi-select list with key names built from scan codes.
 * SelectedKeys converts between the selected rows and ISKey objects. WhiteOrBlackListType converts
 * between the three radio buttons and the list type. ResetChanges loads the action through these
 * two properties; ApplyChanges writes back through them, drops the keys when the list is cleared,
 * and renames the tree node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
	/// <summary>
	/// Editor page for a Repeater List Action: the Target, whether the keys form a white list, a
	/// black list or clear the list, and the keys selected.
	/// </summary>
	public class RepeaterListActionPage : EditorPageBase
	{
		private IContainer components;
		private Label labelTarget;
		private TargetPicker targetPicker1;
		private RadioButton radioWhitelist;
		private RadioButton radioBlacklist;
		private RadioButton radioClear;
		private Label labelKeys;
		private ListBox listKeys;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RepeaterListAction RepeaterListAction { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

		public RepeaterListActionPage(ISBoxerTreeNode tn, RepeaterListAction action)
		{
			this.ISBoxerTreeNode = tn;
			this.RepeaterListAction = action;
			InitializeComponent();
			labelTarget.Text = Localizers.Terms.Target;

			// The key list holds every named scan code once, as the Repeater List wizard page does.
			for (uint scancode = 0; scancode < 512; ++scancode)
			{
				// Walks scan codes 0 to 511. It skips empty names, names that begin with a control
				// character (below a space), and names already listed, since the Contains check
				// lets several scan codes share one entry.
				string sc = ISKey.GetScanCodeName(scancode);
				if (string.IsNullOrEmpty(sc) || sc[0] < 32 || listKeys.Items.Contains(sc))
					continue;
				listKeys.Items.Add(sc);
			}

			AddUndoApplyMenu();

			ResetChanges();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<ISKey> SelectedKeys
		{
			get
			{
				// Parses each selected name back into an ISKey. A name that throws or gives an
				// invalid key is skipped, so the result can hold fewer keys than there are
				// selected rows.
				List<ISKey> rv = new List<ISKey>();
				foreach (string s in listKeys.SelectedItems)
				{
					try
					{
						ISKey key = new ISKey(s);
						if (!key.IsValid) continue;
						rv.Add(key);
					}
					catch
					{
						continue;
					}
				}
				return rv;
			}
			set
			{
				// Clears the selection first so that rows from an earlier load do not stay
				// selected. A null list leaves nothing selected.
				listKeys.ClearSelected();
				if (value == null) return;
				foreach (ISKey k in value)
				{
					// FindStringExact ignores case. A key whose string form matches no row is
					// silently left out.
					int index = listKeys.FindStringExact(k.ToString());
					if (index >= 0)
						listKeys.SetSelected(index, true);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RepeaterProfile.ListType WhiteOrBlackListType
		{
			get
			{
				if (radioWhitelist.Checked) return RepeaterProfile.ListType.WhiteList;
				if (radioBlacklist.Checked) return RepeaterProfile.ListType.BlackList;
				// This is also the result when no radio button is checked.
				return RepeaterProfile.ListType.Ignore;
			}
			set
			{
				switch (value)
				{
					case RepeaterProfile.ListType.WhiteList: radioWhitelist.Checked = true; break;
					case RepeaterProfile.ListType.BlackList: radioBlacklist.Checked = true; break;
					// Any other list type loads as Clear.
					default: radioClear.Checked = true; break;
				}
			}
		}

		public override void ResetChanges()
		{
			targetPicker1.RefreshTargets(RepeaterListAction.Target, true);
			WhiteOrBlackListType = RepeaterListAction.WhiteOrBlackListType;
			SelectedKeys = RepeaterListAction.WhiteOrBlackList;
		}

		public override void ApplyChanges()
		{
			RepeaterListAction.Target = targetPicker1.SelectedTargetString;
			RepeaterListAction.WhiteOrBlackListType = WhiteOrBlackListType;
			// Clearing the list needs no keys.
			if (RepeaterListAction.WhiteOrBlackListType == RepeaterProfile.ListType.Ignore)
				RepeaterListAction.WhiteOrBlackList = null;
			else
				RepeaterListAction.WhiteOrBlackList = SelectedKeys;
			// The caption is taken from the action after its target, type and keys are all
			// written.
			ISBoxerTreeNode.Text = RepeaterListAction.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelTarget = new Label();
			this.targetPicker1 = new TargetPicker();
			this.radioWhitelist = new RadioButton();
			this.radioBlacklist = new RadioButton();
			this.radioClear = new RadioButton();
			this.labelKeys = new Label();
			this.listKeys = new ListBox();
			this.SuspendLayout();
			// 
			// labelTarget
			// 
			this.labelTarget.AutoSize = true;
			this.labelTarget.Location = new Point(3, 0);
			this.labelTarget.Name = "labelTarget";
			this.labelTarget.Size = new Size(38, 13);
			this.labelTarget.TabIndex = 0;
			this.labelTarget.Text = "Target";
			// 
			// targetPicker1
			// 
			this.targetPicker1.AllowSelf = true;
			this.targetPicker1.IncludeRelayGroups = true;
			this.targetPicker1.Location = new Point(6, 16);
			this.targetPicker1.Name = "targetPicker1";
			this.targetPicker1.Size = new Size(181, 21);
			this.targetPicker1.TabIndex = 1;
			// 
			// radioWhitelist
			// 
			this.radioWhitelist.AutoSize = true;
			this.radioWhitelist.Location = new Point(6, 45);
			this.radioWhitelist.Name = "radioWhitelist";
			this.radioWhitelist.Size = new Size(256, 17);
			this.radioWhitelist.TabIndex = 2;
			this.radioWhitelist.TabStop = true;
			this.radioWhitelist.Text = "White list - repeat keys ONLY if they are selected";
			this.radioWhitelist.UseVisualStyleBackColor = true;
			// 
			// radioBlacklist
			// 
			this.radioBlacklist.AutoSize = true;
			this.radioBlacklist.Location = new Point(6, 68);
			this.radioBlacklist.Name = "radioBlacklist";
			this.radioBlacklist.Size = new Size(249, 17);
			this.radioBlacklist.TabIndex = 3;
			this.radioBlacklist.TabStop = true;
			this.radioBlacklist.Text = "Black list - repeat keys if they are NOT selected";
			this.radioBlacklist.UseVisualStyleBackColor = true;
			// 
			// radioClear
			// 
			this.radioClear.AutoSize = true;
			this.radioClear.Location = new Point(6, 91);
			this.radioClear.Name = "radioClear";
			this.radioClear.Size = new Size(184, 17);
			this.radioClear.TabIndex = 4;
			this.radioClear.TabStop = true;
			this.radioClear.Text = "Clear list - repeat keys as normal";
			this.radioClear.UseVisualStyleBackColor = true;
			// 
			// labelKeys
			// 
			this.labelKeys.AutoSize = true;
			this.labelKeys.Location = new Point(280, 0);
			this.labelKeys.Name = "labelKeys";
			this.labelKeys.Size = new Size(30, 13);
			this.labelKeys.TabIndex = 5;
			this.labelKeys.Text = "Keys";
			// 
			// listKeys
			// 
			this.listKeys.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
			this.listKeys.FormattingEnabled = true;
			this.listKeys.Location = new Point(283, 16);
			this.listKeys.Name = "listKeys";
			this.listKeys.SelectionMode = SelectionMode.MultiSimple;
			this.listKeys.Size = new Size(158, 238);
			this.listKeys.Sorted = true;
			this.listKeys.TabIndex = 6;
			// 
			// RepeaterListActionPage
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.Controls.Add(this.listKeys);
			this.Controls.Add(this.labelKeys);
			this.Controls.Add(this.radioClear);
			this.Controls.Add(this.radioBlacklist);
			this.Controls.Add(this.radioWhitelist);
			this.Controls.Add(this.targetPicker1);
			this.Controls.Add(this.labelTarget);
			this.Name = "RepeaterListActionPage";
			this.Size = new Size(450, 262);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

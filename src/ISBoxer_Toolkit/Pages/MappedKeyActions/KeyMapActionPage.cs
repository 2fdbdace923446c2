/*
 * Edits one key map action in a tree-node page. The picker controls get the action's key map,
 * on/off value, target and timer, and the user changes them there without touching the action.
 * ApplyChanges writes the controls back into the action and relabels the tree node. ResetChanges
 * reloads the controls from the action, so Undo discards unapplied edits. A context menu offers
 * both, and Finish applies only after the base check passes. Picking a key map shows its
 * description in a read-only box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.TreeNodes;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
    public class KeyMapActionPage : ISBoxerPageBase
    {
		private System.ComponentModel.IContainer components;
		private ISBoxer_Toolkit.Controls.RichTextBoxAuto richDescription;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.Label labelTimer;
		private ISBoxer_Toolkit.Controls.ActionTimerControl actionTimer;
		private ISBoxer_Toolkit.Controls.TargetPicker targetPicker1;
		private System.Windows.Forms.Label labelTarget;
		private System.Windows.Forms.Label labelKeyMap;
		private ISBoxer_Toolkit.Controls.OnOffTogglePicker onOffTogglePicker1;
		private ISBoxer_Toolkit.Controls.KeyMapPicker keyMapPicker1;
        /// <summary>
        /// The action being edited; it changes only when ApplyChanges runs.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public KeyMapAction KeyMapLoadOrUnload { get; private set; }
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }
        /// <summary>
        /// InitializeComponent must run before anything touches the controls, since these fields
        /// stay null until it creates them.
        /// </summary>
        public KeyMapActionPage(ISBoxerTreeNode tn, KeyMapAction lou)
        {
            ISBoxerTreeNode = tn;
            KeyMapLoadOrUnload = lou;

            InitializeComponent();

            this.labelKeyMap.Text = Localizers.Terms.KeyMap;
            this.labelTarget.Text = Localizers.Terms.Target;
            this.labelTimer.Text = Localizers.Terms.Timer;
            this.labelDescription.Text = Localizers.Pages.DescriptionOfSelectedTerm(Localizers.Terms.KeyMap);

            ContextMenuStrip cms = new ContextMenuStrip();
            cms.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
            cms.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);
            this.ContextMenuStrip = cms;
            //load things up
            this.keyMapPicker1.SelectedKeyMapChanged += new EventHandler(keyMapPicker1_SelectedKeyMapChanged);
            // The handler is attached before this first load, so the description box also follows
            // every later change of picker selection.
            ResetChanges();
        }

        /// <summary>
        /// Shows the selected key map's description, or clears the box when no key map is selected.
        /// </summary>
        private void keyMapPicker1_SelectedKeyMapChanged(object sender, EventArgs e)
        {
            var akm = keyMapPicker1.SelectedKeyMap;
            if (akm == null)
            {
                richDescription.Text = String.Empty;
            }
            else
            {
                richDescription.Text = akm.Description;
            }
        }
        /// <summary>
        /// Passing the action's key map to RefreshKeyMaps lets the picker reselect it. The
        /// description is then filled here too, so it matches that selection whether or not the
        /// refresh raises the change event.
        /// </summary>
        public override void ResetChanges()
        {
            keyMapPicker1.RefreshKeyMaps(KeyMapLoadOrUnload.KeyMap);
            this.onOffTogglePicker1.SelectedValue = KeyMapLoadOrUnload.Value;
            this.targetPicker1.RefreshTargets(KeyMapLoadOrUnload.Target, true);
            var akm = keyMapPicker1.SelectedKeyMap;
            if (akm == null)
            {
                richDescription.Text = String.Empty;
            }
            else
            {
                richDescription.Text = akm.Description;
            }

            this.actionTimer.ActionTimer = KeyMapLoadOrUnload.ActionTimer;
        }
        public override void ApplyChanges()
        {
            KeyMapLoadOrUnload.KeyMap = keyMapPicker1.SelectedKeyMap;
            KeyMapLoadOrUnload.Value = onOffTogglePicker1.SelectedValue;
            KeyMapLoadOrUnload.Target = targetPicker1.SelectedTargetString;
            KeyMapLoadOrUnload.ActionTimer = actionTimer.ActionTimer;
            // The node label comes from the action's ToString, so the tree shows the values just
            // applied.
            ISBoxerTreeNode.Text = KeyMapLoadOrUnload.ToString();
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
        /// Returns false without writing anything when the base check fails; otherwise the pending
        /// edits are applied before returning true.
        /// </summary>
        public override bool Finish()
        {
            if (!base.Finish()) return false;
            ApplyChanges();
            return true;
        }
        protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.richDescription = new ISBoxer_Toolkit.Controls.RichTextBoxAuto();
			this.labelDescription = new System.Windows.Forms.Label();
			this.labelTimer = new System.Windows.Forms.Label();
			this.actionTimer = new ISBoxer_Toolkit.Controls.ActionTimerControl();
			this.targetPicker1 = new ISBoxer_Toolkit.Controls.TargetPicker();
			this.labelTarget = new System.Windows.Forms.Label();
			this.labelKeyMap = new System.Windows.Forms.Label();
			this.onOffTogglePicker1 = new ISBoxer_Toolkit.Controls.OnOffTogglePicker();
			this.keyMapPicker1 = new ISBoxer_Toolkit.Controls.KeyMapPicker();
			this.SuspendLayout();
			// 
			// richDescription
			// 
			this.richDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.richDescription.Location = new System.Drawing.Point(7, 104);
			this.richDescription.Name = "richDescription";
			this.richDescription.ReadOnly = true;
			this.richDescription.Size = new System.Drawing.Size(405, 155);
			this.richDescription.TabIndex = 28;
			this.richDescription.Text = "";
			// 
			// labelDescription
			// 
			this.labelDescription.AutoSize = true;
			this.labelDescription.Location = new System.Drawing.Point(4, 88);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(178, 13);
			this.labelDescription.TabIndex = 27;
			this.labelDescription.Text = "Description of the selected Key Map";
			// 
			// labelTimer
			// 
			this.labelTimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelTimer.AutoSize = true;
			this.labelTimer.Location = new System.Drawing.Point(4, 262);
			this.labelTimer.Name = "labelTimer";
			this.labelTimer.Size = new System.Drawing.Size(33, 13);
			this.labelTimer.TabIndex = 32;
			this.labelTimer.Text = "Timer";
			// 
			// actionTimer
			// 
			this.actionTimer.ActionTimer = null;
			this.actionTimer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.actionTimer.Location = new System.Drawing.Point(38, 278);
			this.actionTimer.Name = "actionTimer";
			this.actionTimer.Size = new System.Drawing.Size(374, 20);
			this.actionTimer.TabIndex = 31;
			// 
			// targetPicker1
			// 
			this.targetPicker1.AllowSelf = false;
			this.targetPicker1.IncludeRelayGroups = true;
			this.targetPicker1.Location = new System.Drawing.Point(23, 20);
			this.targetPicker1.Name = "targetPicker1";
			this.targetPicker1.Size = new System.Drawing.Size(181, 21);
			this.targetPicker1.TabIndex = 3;
			// 
			// labelTarget
			// 
			this.labelTarget.AutoSize = true;
			this.labelTarget.Location = new System.Drawing.Point(4, 4);
			this.labelTarget.Name = "labelTarget";
			this.labelTarget.Size = new System.Drawing.Size(38, 13);
			this.labelTarget.TabIndex = 4;
			this.labelTarget.Text = "Target";
			// 
			// labelKeyMap
			// 
			this.labelKeyMap.AutoSize = true;
			this.labelKeyMap.Location = new System.Drawing.Point(4, 44);
			this.labelKeyMap.Name = "labelKeyMap";
			this.labelKeyMap.Size = new System.Drawing.Size(49, 13);
			this.labelKeyMap.TabIndex = 5;
			this.labelKeyMap.Text = "Key Map";
			// 
			// onOffTogglePicker1
			// 
            this.onOffTogglePicker1.Location = new System.Drawing.Point(179, 60);
			this.onOffTogglePicker1.Name = "onOffTogglePicker1";
			this.onOffTogglePicker1.Size = new System.Drawing.Size(61, 21);
			this.onOffTogglePicker1.TabIndex = 6;
			// 
			// keyMapPicker1
			// 
			this.keyMapPicker1.Location = new System.Drawing.Point(23, 60);
			this.keyMapPicker1.Name = "keyMapPicker1";
			this.keyMapPicker1.Size = new System.Drawing.Size(150, 21);
			this.keyMapPicker1.TabIndex = 7;
			// 
			// KeyMapActionPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelTimer);
			this.Controls.Add(this.actionTimer);
			this.Controls.Add(this.richDescription);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.keyMapPicker1);
			this.Controls.Add(this.onOffTogglePicker1);
			this.Controls.Add(this.labelKeyMap);
			this.Controls.Add(this.labelTarget);
			this.Controls.Add(this.targetPicker1);
			this.Name = "KeyMapActionPage";
			this.Size = new System.Drawing.Size(436, 305);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
    }
}

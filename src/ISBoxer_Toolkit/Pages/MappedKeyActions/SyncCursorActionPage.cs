/*
 * Edits one SyncCursorAction, which holds a target and a round-robin flag. The constructor stores
 * the action and tree node, builds the controls and loads them through ResetChanges. ApplyChanges
 * copies the controls back and retitles the node, either from the context menu's Apply item or
 * from Finish.
 */
using System;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
	public class SyncCursorActionPage : ISBoxerPageBase
	{
		#region Private

		System.ComponentModel.IContainer components;
		ISBoxer_Toolkit.Controls.TargetPicker targetPicker1;
		System.Windows.Forms.Label labelTarget;
		System.Windows.Forms.CheckBox checkRoundRobin;

		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public ISBoxer_Toolkit.Configs.KeyMaps.SyncCursorAction Action { get; private set; }

		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

		#endregion Private

		#region Constructor

		/// <summary>
		/// The action and node are set before InitializeComponent, and ResetChanges runs last
		/// because it reads both the action and the controls.
		/// </summary>
		public SyncCursorActionPage( ISBoxerTreeNode tn, SyncCursorAction action )
		{
			ISBoxerTreeNode = tn;
			Action = action;
			InitializeComponent();

			labelTarget.Text = Localizers.Terms.Target;

			// Setup the shortcut context menu
			ContextMenuStrip contextMenu = new ContextMenuStrip();

			contextMenu.Items.Add( Localizers.Menus.UndoPage, null, this.OnUndo );
			contextMenu.Items.Add( Localizers.Menus.ApplyPage, null, this.OnApply );

			this.ContextMenuStrip = contextMenu;

			// Reset the page to default state
			ResetChanges();
		}

		#endregion Constructor

		#region Base Page handling

		public override void ResetChanges()
		{
			// The picker is always refreshed with true as its second argument, where the
			// send-next-click page passes its block checkbox.
			this.targetPicker1.RefreshTargets( this.Action.Target, true );
			this.checkRoundRobin.Checked = this.Action.RoundRobin;
		}

		public override void ApplyChanges()
		{
			// Takes the picker's current selection, then updates the tree label from the action's
			// ToString().
			this.Action.Target = this.targetPicker1.SelectedTargetString;
			this.Action.RoundRobin = this.checkRoundRobin.Checked;

			ISBoxerTreeNode.Text = Action.ToString();
		}

		private void OnUndo( object sender, EventArgs e )
		{
			this.ResetChanges();
		}

		private void OnApply( object sender, EventArgs e )
		{
			this.ApplyChanges();
		}

		/// <summary>
		/// Applies and returns true only when the base Finish succeeds.
		/// </summary>
		public override bool Finish()
		{
			if( !base.Finish() )
			{
				return false;
			}

			this.ApplyChanges();

			return true;
		}

		#endregion Base Page handling

		#region Designer Code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			// The context menu built in the constructor is not held in components, so it is
			// disposed here explicitly.
			if( disposing && (this.ContextMenuStrip != null) )
			{
				this.ContextMenuStrip.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.targetPicker1 = new ISBoxer_Toolkit.Controls.TargetPicker();
			this.labelTarget = new System.Windows.Forms.Label();
			this.checkRoundRobin = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// targetPicker1
			// 
			this.targetPicker1.AllowSelf = false;
			this.targetPicker1.IncludeRelayGroups = true;
			this.targetPicker1.Location = new System.Drawing.Point(6, 16);
			this.targetPicker1.Name = "targetPicker1";
			this.targetPicker1.Size = new System.Drawing.Size(181, 21);
			this.targetPicker1.TabIndex = 0;
			// 
			// labelTarget
			// 
			this.labelTarget.AutoSize = true;
			this.labelTarget.Location = new System.Drawing.Point(3, 0);
			this.labelTarget.Name = "labelTarget";
			this.labelTarget.Size = new System.Drawing.Size(38, 13);
			this.labelTarget.TabIndex = 1;
			this.labelTarget.Text = "Target";
			// 
			// checkRoundRobin
			// 
			this.checkRoundRobin.AutoSize = true;
			this.checkRoundRobin.Location = new System.Drawing.Point(6, 43);
			this.checkRoundRobin.Name = "checkRoundRobin";
			this.checkRoundRobin.Size = new System.Drawing.Size(191, 17);
			this.checkRoundRobin.TabIndex = 3;
			this.checkRoundRobin.Text = "Round-robin within selected Target";
			this.checkRoundRobin.UseVisualStyleBackColor = true;
			// 
			// SyncCursorActionPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.checkRoundRobin);
			this.Controls.Add(this.labelTarget);
			this.Controls.Add(this.targetPicker1);
			this.Name = "SyncCursorActionPage";
			this.Size = new System.Drawing.Size(214, 82);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#endregion
	}
}

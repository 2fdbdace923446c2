/*
 * Shows, read-only, the Actions tied to one Action Timer Pool. The constructor keeps the root page
 * and the pool, builds the controls and fills the list through ResetChanges. Nothing is written
 * back, so the page derives from ISBoxerPageBase and has no Undo/Apply menu.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Pages.Root;

namespace ISBoxer_Toolkit.Pages.Leaf
{
	/// <summary>
	/// Lists every Action in the Key Maps and Menu Button Sets that uses this Action Timer Pool,
	/// either through its timer or as a Timer Pool Action. The page only shows; it changes nothing.
	/// </summary>
	public class ActionTimerPoolActionsLeafPage : ISBoxerPageBase
	{
		private IContainer components;
		private Label labelActions;
		private ListBox listActions;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ActionTimerGroupsRootPage ActionTimerGroupsRootPage { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ActionTimerPool ActionTimerPool { get; private set; }

		public ActionTimerPoolActionsLeafPage(ActionTimerGroupsRootPage panel, ActionTimerPool pool)
		{
			ActionTimerGroupsRootPage = panel;
			ActionTimerPool = pool;
			InitializeComponent();
			labelActions.Text = Localizers.Terms.Actions;
			ResetChanges();
		}

		public override void ResetChanges()
		{
			// The list is cleared first, so a later reset rebuilds it instead of adding
			// duplicates. Each item is the reference itself, and the list shows its ToString text.
			listActions.Items.Clear();
			foreach (MappedKeyActionRef actionref in ActionTimerPool.GetAffectedActions())
			{
				listActions.Items.Add(actionref);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			labelActions = new Label();
			listActions = new ListBox();
			SuspendLayout();

			labelActions.AutoSize = true;
			labelActions.Location = new Point(3, 3);
			labelActions.Name = "labelActions";
			labelActions.Size = new Size(42, 13);
			labelActions.TabIndex = 0;
			labelActions.Text = "Actions";

			listActions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			listActions.FormattingEnabled = true;
			listActions.HorizontalScrollbar = true;
			listActions.IntegralHeight = false;
			listActions.Location = new Point(3, 19);
			listActions.Name = "listActions";
			listActions.Size = new Size(430, 250);
			listActions.TabIndex = 1;

			AutoScaleDimensions = new SizeF(6F, 13F);
			Controls.Add(listActions);
			Controls.Add(labelActions);
			Name = "ActionTimerPoolActionsLeafPage";
			Size = new Size(436, 272);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}

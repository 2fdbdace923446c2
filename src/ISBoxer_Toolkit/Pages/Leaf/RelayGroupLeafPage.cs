/*
 * Edits the description text of one RelayGroup in a rich text box. The constructor loads the
 * group's Description into the box, and the text goes back to the group only through ApplyChanges.
 * That happens from the Apply context menu item, or from Finish once the base check passes, while
 * Undo reloads the box from the group and drops typed edits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;

namespace ISBoxer_Toolkit.Pages.Leaf
{
	public class RelayGroupLeafPage : ISBoxerPageBase
	{
		private IContainer components;
		private Label labelDescription;
		private RichTextBoxAuto richDescription;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RelayGroup RelayGroup { get; private set; }

		public RelayGroupLeafPage(RelayGroup rg)
		{
			// The group is stored before ResetChanges at the end of the constructor reads its
			// Description.
			RelayGroup = rg;
			InitializeComponent();

			labelDescription.Text = Localizers.Pages.DescriptionOfTerm(Localizers.Terms.ActionTargetGroup);

			ContextMenuStrip = new ContextMenuStrip();
			ContextMenuStrip.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
			ContextMenuStrip.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);

			ResetChanges();
		}

		public override void ResetChanges()
		{
			richDescription.Text = RelayGroup.Description;
		}

		public override void ApplyChanges()
		{
			RelayGroup.Description = richDescription.Text;
		}

		public override bool Finish()
		{
			// When the base check refuses, the edits stay unapplied and false is passed on to the
			// caller.
			if (!base.Finish())
				return false;

			ApplyChanges();

			return true;
		}

		void OnUndo(object sender, EventArgs e)
		{
			ResetChanges();
		}

		void OnApply(object sender, EventArgs e)
		{
			ApplyChanges();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			labelDescription = new Label();
			richDescription = new RichTextBoxAuto();
			SuspendLayout();

			labelDescription.AutoSize = true;
			labelDescription.Location = new Point(6, 3);
			labelDescription.Name = "labelDescription";
			labelDescription.Size = new Size(190, 13);
			labelDescription.TabIndex = 8;
			labelDescription.Text = "Description of this Action Target Group";

			richDescription.Location = new Point(3, 19);
			richDescription.Name = "richDescription";
			richDescription.Size = new Size(388, 98);
			richDescription.TabIndex = 7;
			richDescription.Text = "";

			AutoScaleDimensions = new SizeF(6F, 13F);
			Controls.Add(labelDescription);
			Controls.Add(richDescription);
			Name = "RelayGroupLeafPage";
			Size = new Size(397, 121);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}

/*
 * Edits one Action Timer Pool through three controls. ResetChanges copies the pool's values into
 * them and ApplyChanges writes them back. The Undo/Apply menu and Finish from EditorPageBase call
 * these two.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Controls;

namespace ISBoxer_Toolkit.Pages.Leaf
{
	/// <summary>
	/// Page for one Action Timer Pool: its description, how many timers it may hold and whether
	/// timers are removed from the back end when it is full.
	/// </summary>
	public class ActionTimerPoolLeafPage : EditorPageBase
	{
		private IContainer components;
		private Label labelMaxTimers;
		private NumericUpDown numMaxTimers;
		private CheckBox checkBackEndRemoval;
		private Label labelDescription;
		private RichTextBoxAuto richDescription;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ActionTimerPool ActionTimerPool { get; private set; }

		public ActionTimerPoolLeafPage(ActionTimerPool pool)
		{
			ActionTimerPool = pool;
			InitializeComponent();
			labelDescription.Text = Localizers.Pages.DescriptionOfTerm(Localizers.Terms.ActionTimerPool);

			AddUndoApplyMenu();

			ResetChanges();
		}

		public override void ResetChanges()
		{
			// The spin box stops at 100000, and setting a NumericUpDown Value above its Maximum
			// throws, so a larger stored count is shown as the maximum. For example, MaxTimers
			// 250000 shows as 100000, and applying then saves 100000.
			numMaxTimers.Value = Math.Min(ActionTimerPool.MaxTimers, (uint)numMaxTimers.Maximum);
			checkBackEndRemoval.Checked = ActionTimerPool.BackEndRemoval;
			// A null description shows as empty and is saved back as an empty string.
			richDescription.Text = ActionTimerPool.Description ?? string.Empty;
		}

		public override void ApplyChanges()
		{
			ActionTimerPool.MaxTimers = (uint)numMaxTimers.Value;
			ActionTimerPool.BackEndRemoval = checkBackEndRemoval.Checked;
			ActionTimerPool.Description = richDescription.Text;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			labelMaxTimers = new Label();
			numMaxTimers = new NumericUpDown();
			checkBackEndRemoval = new CheckBox();
			labelDescription = new Label();
			richDescription = new RichTextBoxAuto();
			((ISupportInitialize)numMaxTimers).BeginInit();
			SuspendLayout();

			labelMaxTimers.AutoSize = true;
			labelMaxTimers.Location = new Point(3, 5);
			labelMaxTimers.Name = "labelMaxTimers";
			labelMaxTimers.Size = new Size(170, 13);
			labelMaxTimers.TabIndex = 0;
			labelMaxTimers.Text = "Maximum number of timers (0 = no limit)";

			numMaxTimers.Location = new Point(220, 3);
			numMaxTimers.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			numMaxTimers.Name = "numMaxTimers";
			numMaxTimers.Size = new Size(60, 20);
			numMaxTimers.TabIndex = 1;

			checkBackEndRemoval.AutoSize = true;
			checkBackEndRemoval.Location = new Point(6, 29);
			checkBackEndRemoval.Name = "checkBackEndRemoval";
			checkBackEndRemoval.Size = new Size(260, 17);
			checkBackEndRemoval.TabIndex = 2;
			checkBackEndRemoval.Text = "When full, remove the oldest timer to make room";
			checkBackEndRemoval.UseVisualStyleBackColor = true;

			labelDescription.AutoSize = true;
			labelDescription.Location = new Point(3, 55);
			labelDescription.Name = "labelDescription";
			labelDescription.Size = new Size(190, 13);
			labelDescription.TabIndex = 3;
			labelDescription.Text = "Description of this Action Timer Group";

			richDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			richDescription.Location = new Point(3, 71);
			richDescription.Name = "richDescription";
			richDescription.Size = new Size(388, 98);
			richDescription.TabIndex = 4;
			richDescription.Text = "";

			AutoScaleDimensions = new SizeF(6F, 13F);
			Controls.Add(richDescription);
			Controls.Add(labelDescription);
			Controls.Add(checkBackEndRemoval);
			Controls.Add(numMaxTimers);
			Controls.Add(labelMaxTimers);
			Name = "ActionTimerPoolLeafPage";
			Size = new Size(397, 175);
			((ISupportInitialize)numMaxTimers).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}

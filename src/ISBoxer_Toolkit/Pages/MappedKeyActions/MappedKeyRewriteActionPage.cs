/*
 * Lets the user edit a MappedKeyRewriteAction: the source mapped key, what happens instead
 * (nothing, the original, or another mapped key), an action timer and a target. The three radio
 * buttons encode the replacement choice, and FromMappedKey and ToMappedKey translate between them
 * and MappedKeyLooseRef values. ResetChanges loads the action into the controls, and ApplyChanges
 * writes it back and retitles the tree node. Finish applies only after the base check passes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
	public class MappedKeyRewriteActionPage : ISBoxerPageBase
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxer_Toolkit.Configs.KeyMaps.MappedKeyRewriteAction MappedKeyRewriteAction { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxer_Toolkit.TreeNodes.ISBoxerTreeNode ISBoxerTreeNode { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxer_Toolkit.Configs.MappedKeyLooseRef FromMappedKey
		{
			// Each read wraps the control's current key in a new MappedKeyLooseRef.
			get { return new ISBoxer_Toolkit.Configs.MappedKeyLooseRef(this.mappedkeyOriginal.MappedKey); }
			set
			{
				this.mappedkeyOriginal.MappedKey = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxer_Toolkit.Configs.MappedKeyLooseRef ToMappedKey
		{
			get
			{
				// "Nothing" yields an empty reference, and "Original" yields a copy of
				// FromMappedKey. Otherwise the rewrite control's key is returned, which also
				// covers the case where no radio is checked.
				if (this.radioNothing.Checked)
					return new Configs.MappedKeyLooseRef();
				if (this.radioOriginal.Checked)
					return new Configs.MappedKeyLooseRef(this.FromMappedKey);
				return new Configs.MappedKeyLooseRef(this.mappedkeyRewrite.MappedKey);
			}
			set
			{
				// A reference without a KeyMap counts as "do nothing". One equal to the source
				// selects "Original" and leaves the rewrite control untouched. Anything else
				// selects "Rewrite" and loads the key.
				if (value == null || value.KeyMap == null)
				{
					radioNothing.Checked = true;
					return;
				}
				if (value.Equals(FromMappedKey))
				{
					radioOriginal.Checked = true;
					return;
				}
				radioRewrite.Checked = true;
				this.mappedkeyRewrite.MappedKey = value;
			}
		}
		public MappedKeyRewriteActionPage(ISBoxer_Toolkit.TreeNodes.ISBoxerTreeNode tn, ISBoxer_Toolkit.Configs.KeyMaps.MappedKeyRewriteAction action)
		{
			this.ISBoxerTreeNode = tn;
			this.MappedKeyRewriteAction = action;
			InitializeComponent();
			this.labelTarget.Text = Localizers.Terms.Target;
			this.labelTimer.Text = Localizers.Terms.Timer;

			var cms = new ContextMenuStrip();
			cms.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
			cms.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);
			this.ContextMenuStrip = cms;


			// Choosing a key in the rewrite control selects the matching radio, so the user need
			// not click it as well.
			this.mappedkeyRewrite.MappedKeyChanged += new EventHandler(mappedkeyRewrite_MappedKeyChanged);
			this.ResetChanges();
		}

		void mappedkeyRewrite_MappedKeyChanged(object sender, EventArgs e)
		{
			this.radioRewrite.Checked = true;
		}

		public override void ResetChanges()
		{
			// The source must be loaded first, because the ToMappedKey setter compares against
			// FromMappedKey to choose "Original".
			this.FromMappedKey = this.MappedKeyRewriteAction.FromMappedKey;
			this.ToMappedKey = this.MappedKeyRewriteAction.ToMappedKey;
			this.actionTimer.ActionTimer = this.MappedKeyRewriteAction.ActionTimer;
			this.targetPicker1.RefreshTargets(this.MappedKeyRewriteAction.Target, true);
		}
		public override void ApplyChanges()
		{
			this.MappedKeyRewriteAction.ActionTimer = this.actionTimer.ActionTimer;
			this.MappedKeyRewriteAction.FromMappedKey = this.FromMappedKey;
			this.MappedKeyRewriteAction.ToMappedKey = this.ToMappedKey;
			this.MappedKeyRewriteAction.Target = this.targetPicker1.SelectedTargetString;
			// The node label is rebuilt from the updated action, so the tree reflects the applied
			// values.
			this.ISBoxerTreeNode.Text = this.MappedKeyRewriteAction.ToString();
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
			// There is no page-specific validation here, so only the base check can stop the
			// action from being applied.
			if (!base.Finish()) return false;
			this.ApplyChanges();
			return true;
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
			this.mappedkeyOriginal = new ISBoxer_Toolkit.Controls.MiniMappedKeyControl();
			this.mappedkeyRewrite = new ISBoxer_Toolkit.Controls.MiniMappedKeyControl();
			this.label1 = new System.Windows.Forms.Label();
			this.radioNothing = new System.Windows.Forms.RadioButton();
			this.radioOriginal = new System.Windows.Forms.RadioButton();
			this.radioRewrite = new System.Windows.Forms.RadioButton();
			this.labelTarget = new System.Windows.Forms.Label();
			this.targetPicker1 = new ISBoxer_Toolkit.Controls.TargetPicker();
			this.labelTimer = new System.Windows.Forms.Label();
			this.actionTimer = new ISBoxer_Toolkit.Controls.ActionTimerControl();
			this.SuspendLayout();
			// 
			// mappedkeyOriginal
			// 
			this.mappedkeyOriginal.AlwaysIncludeMappedKey = false;
			this.mappedkeyOriginal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mappedkeyOriginal.Location = new System.Drawing.Point(3, 69);
			this.mappedkeyOriginal.Name = "mappedkeyOriginal";
			this.mappedkeyOriginal.Size = new System.Drawing.Size(434, 19);
			this.mappedkeyOriginal.TabIndex = 0;
			// 
			// mappedkeyRewrite
			// 
			this.mappedkeyRewrite.AlwaysIncludeMappedKey = false;
			this.mappedkeyRewrite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mappedkeyRewrite.Location = new System.Drawing.Point(25, 172);
			this.mappedkeyRewrite.Name = "mappedkeyRewrite";
			this.mappedkeyRewrite.Size = new System.Drawing.Size(390, 19);
			this.mappedkeyRewrite.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 53);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(378, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "When performing this Mapped Key via Do Mapped Key Action or a Click Bar ,,,";
			// 
			// radioNothing
			// 
			this.radioNothing.AutoSize = true;
			this.radioNothing.Location = new System.Drawing.Point(13, 126);
			this.radioNothing.Name = "radioNothing";
			this.radioNothing.Size = new System.Drawing.Size(114, 17);
			this.radioNothing.TabIndex = 4;
			this.radioNothing.TabStop = true;
			this.radioNothing.Text = "Do nothing instead";
			this.radioNothing.UseVisualStyleBackColor = true;
			// 
			// radioOriginal
			// 
			this.radioOriginal.AutoSize = true;
			this.radioOriginal.Location = new System.Drawing.Point(13, 103);
			this.radioOriginal.Name = "radioOriginal";
			this.radioOriginal.Size = new System.Drawing.Size(156, 17);
			this.radioOriginal.TabIndex = 5;
			this.radioOriginal.TabStop = true;
			this.radioOriginal.Text = "Do the original Mapped Key";
			this.radioOriginal.UseVisualStyleBackColor = true;
			// 
			// radioRewrite
			// 
			this.radioRewrite.AutoSize = true;
			this.radioRewrite.Location = new System.Drawing.Point(13, 149);
			this.radioRewrite.Name = "radioRewrite";
			this.radioRewrite.Size = new System.Drawing.Size(158, 17);
			this.radioRewrite.TabIndex = 6;
			this.radioRewrite.TabStop = true;
			this.radioRewrite.Text = "Do this Mapped Key instead";
			this.radioRewrite.UseVisualStyleBackColor = true;
			// 
			// labelTarget
			// 
			this.labelTarget.AutoSize = true;
			this.labelTarget.Location = new System.Drawing.Point(3, 4);
			this.labelTarget.Name = "labelTarget";
			this.labelTarget.Size = new System.Drawing.Size(38, 13);
			this.labelTarget.TabIndex = 25;
			this.labelTarget.Text = "Target";
			// 
			// targetPicker1
			// 
			this.targetPicker1.AllowSelf = false;
			this.targetPicker1.IncludeRelayGroups = true;
			this.targetPicker1.Location = new System.Drawing.Point(25, 21);
			this.targetPicker1.Name = "targetPicker1";
			this.targetPicker1.Size = new System.Drawing.Size(212, 21);
			this.targetPicker1.TabIndex = 24;
			// 
			// labelTimer
			// 
			this.labelTimer.AutoSize = true;
			this.labelTimer.Location = new System.Drawing.Point(3, 202);
			this.labelTimer.Name = "labelTimer";
			this.labelTimer.Size = new System.Drawing.Size(33, 13);
			this.labelTimer.TabIndex = 32;
			this.labelTimer.Text = "Timer";
			// 
			// actionTimer
			// 
			this.actionTimer.ActionTimer = null;
			this.actionTimer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.actionTimer.Location = new System.Drawing.Point(25, 218);
			this.actionTimer.Name = "actionTimer";
			this.actionTimer.Size = new System.Drawing.Size(390, 20);
			this.actionTimer.TabIndex = 31;
			// 
			// MappedKeyRewriteActionPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.labelTimer);
			this.Controls.Add(this.actionTimer);
			this.Controls.Add(this.labelTarget);
			this.Controls.Add(this.targetPicker1);
			this.Controls.Add(this.radioRewrite);
			this.Controls.Add(this.radioOriginal);
			this.Controls.Add(this.radioNothing);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.mappedkeyRewrite);
			this.Controls.Add(this.mappedkeyOriginal);
			this.Name = "MappedKeyRewriteActionPage";
			this.Size = new System.Drawing.Size(440, 270);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private ISBoxer_Toolkit.Controls.MiniMappedKeyControl mappedkeyOriginal;
		private ISBoxer_Toolkit.Controls.MiniMappedKeyControl mappedkeyRewrite;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioNothing;
		private System.Windows.Forms.RadioButton radioOriginal;
		private System.Windows.Forms.RadioButton radioRewrite;
		private System.Windows.Forms.Label labelTarget;
		private ISBoxer_Toolkit.Controls.TargetPicker targetPicker1;
		private System.Windows.Forms.Label labelTimer;
		private ISBoxer_Toolkit.Controls.ActionTimerControl actionTimer;
	}
}

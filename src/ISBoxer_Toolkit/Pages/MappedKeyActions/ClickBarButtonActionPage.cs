/*
 * Edits a ClickBarButtonAction on top of TargetActionPage, which is given a getter and setter for
 * the action's Target. This page adds a Click Bar box, a button box whose list depends on the
 * chosen Click Bar, and an image picker. ResetChanges and ApplyChanges each also call the base
 * version, so the Target is loaded and saved with these fields.
 */
using System;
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
	/// Editor page for a Click Bar Button Action: below the Target, the Click Bar, its button and
	/// the Image the button gets.
	/// </summary>
	public class ClickBarButtonActionPage : TargetActionPage
	{
		private Label labelClickBar;
		private ComboBox comboClickBar;
		private Label labelButton;
		private ComboBox comboButton;
		private Label labelImage;
		private ClickBarImageSelectCombo clickBarImageSelectCombo1;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ClickBarButtonAction ClickBarButtonAction { get; private set; }

		public ClickBarButtonActionPage(ISBoxerTreeNode tn, ClickBarButtonAction action)
			: base(tn, action, () => action.Target, t => action.Target = t)
		{
			this.ClickBarButtonAction = action;
			InitializeComponent();
			labelClickBar.Text = Localizers.Terms.ClickBar;
			labelButton.Text = Localizers.Terms.Button;
			labelImage.Text = Localizers.Terms.Image;

			ResetChanges();
		}

		public override void ResetChanges()
		{
			base.ResetChanges();
			// A missing reference is replaced by an empty one, so the name reads below need no
			// null checks.
			ClickBarButtonLooseRef button = ClickBarButtonAction.ClickBarButton ?? new ClickBarButtonLooseRef();
			NamedCombo.Refresh(comboClickBar, Program.ToolkitProfile.ClickBars, button.ClickBarString);
			// Must follow the Click Bar refresh, since the button list is built from whatever
			// Click Bar name the first box now holds.
			RefreshButtons(button.ClickBarButtonString);
			clickBarImageSelectCombo1.RefreshImages(ClickBarButtonAction.Image);
		}

		public override void ApplyChanges()
		{
			// A new reference is built on every apply, and empty box text is stored as null rather
			// than as an empty name.
			ClickBarButtonAction.ClickBarButton = new ClickBarButtonLooseRef()
			{
				ClickBarString = string.IsNullOrEmpty(comboClickBar.Text) ? null : comboClickBar.Text,
				ClickBarButtonString = string.IsNullOrEmpty(comboButton.Text) ? null : comboButton.Text,
			};
			ClickBarButtonAction.Image = clickBarImageSelectCombo1.SelectedImage;
			base.ApplyChanges();
		}

		/// <summary>
		/// Lists the buttons of the Click Bar named in its box; a button name not among them stays
		/// as typed text.
		/// </summary>
		private void RefreshButtons(string select)
		{
			ClickBar bar = Program.ToolkitProfile.FindClickBar(comboClickBar.Text);
			comboButton.Items.Clear();
			if (bar != null && bar.Buttons != null)
			{
				foreach (ClickBar.Button b in bar.Buttons)
					comboButton.Items.Add(b.Name);
			}
			// Set as text rather than as a selection, so a name that matches no listed button is
			// kept and written back unchanged.
			comboButton.Text = select ?? string.Empty;
		}

		private void comboClickBar_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Keeps the current button text while the list is rebuilt for the newly chosen Click
			// Bar.
			RefreshButtons(comboButton.Text);
		}

		private void InitializeComponent()
		{
			this.labelClickBar = new Label();
			this.comboClickBar = new ComboBox();
			this.labelButton = new Label();
			this.comboButton = new ComboBox();
			this.labelImage = new Label();
			this.clickBarImageSelectCombo1 = new ClickBarImageSelectCombo();
			this.SuspendLayout();
			// 
			// labelClickBar
			// 
			this.labelClickBar.AutoSize = true;
			this.labelClickBar.Location = new Point(3, 43);
			this.labelClickBar.Name = "labelClickBar";
			this.labelClickBar.Size = new Size(51, 13);
			this.labelClickBar.TabIndex = 2;
			this.labelClickBar.Text = "Click Bar";
			// 
			// comboClickBar
			// 
			this.comboClickBar.FormattingEnabled = true;
			this.comboClickBar.Location = new Point(6, 59);
			this.comboClickBar.Name = "comboClickBar";
			this.comboClickBar.Size = new Size(181, 21);
			this.comboClickBar.TabIndex = 3;
			this.comboClickBar.SelectedIndexChanged += new EventHandler(this.comboClickBar_SelectedIndexChanged);
			// 
			// labelButton
			// 
			this.labelButton.AutoSize = true;
			this.labelButton.Location = new Point(3, 86);
			this.labelButton.Name = "labelButton";
			this.labelButton.Size = new Size(38, 13);
			this.labelButton.TabIndex = 4;
			this.labelButton.Text = "Button";
			// 
			// comboButton
			// 
			this.comboButton.FormattingEnabled = true;
			this.comboButton.Location = new Point(6, 102);
			this.comboButton.Name = "comboButton";
			this.comboButton.Size = new Size(181, 21);
			this.comboButton.TabIndex = 5;
			// 
			// labelImage
			// 
			this.labelImage.AutoSize = true;
			this.labelImage.Location = new Point(3, 129);
			this.labelImage.Name = "labelImage";
			this.labelImage.Size = new Size(36, 13);
			this.labelImage.TabIndex = 6;
			this.labelImage.Text = "Image";
			// 
			// clickBarImageSelectCombo1
			// 
			this.clickBarImageSelectCombo1.Location = new Point(6, 145);
			this.clickBarImageSelectCombo1.Name = "clickBarImageSelectCombo1";
			this.clickBarImageSelectCombo1.Size = new Size(181, 21);
			this.clickBarImageSelectCombo1.TabIndex = 7;
			// 
			// ClickBarButtonActionPage
			// 
			this.Controls.Add(this.clickBarImageSelectCombo1);
			this.Controls.Add(this.labelImage);
			this.Controls.Add(this.comboButton);
			this.Controls.Add(this.labelButton);
			this.Controls.Add(this.comboClickBar);
			this.Controls.Add(this.labelClickBar);
			this.Name = "ClickBarButtonActionPage";
			this.Size = new Size(266, 175);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

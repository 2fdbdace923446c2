/*
 * Hosts one IWizardPage at a time in panelPage and moves between pages with Back, Next/Finish and
 * Cancel. Next first calls the page's OnNext and then reads its NextPage. A non-null successor
 * pushes the current page onto History and is shown. A null successor calls the page's OnFinish,
 * then the wizard's own OnFinish, and closes the dialog. Back pops History, so pages return in
 * reverse order of visiting, and every page change goes through ShowPage, which also refreshes the
 * buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Forms
{
	/// <summary>
	/// Dialog that walks a chain of wizard pages. Each page names the page after it; the last
	/// page (NextPage null) gets Finish instead of Next. Back returns along the pages visited.
	/// Finish runs the page checks, then OnFinish, and closes; Cancel closes without OnFinish.
	/// </summary>
	public class Wizard : Form
	{
		private Panel panelPage;
		private Panel panelButtons;
		private Label labelSeparator;
		private Button buttonBack;
		private Button buttonNext;
		private Button buttonCancel;

		private IWizardPage CurrentPage;
		/// <summary>
		/// Pages left by Next, most recent on top; its count alone decides whether Back is enabled.
		/// </summary>
		private Stack<IWizardPage> History = new Stack<IWizardPage>();

		public Wizard()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The page shown when the wizard opens.
		/// </summary>
		public IWizardPage FirstPage { get; set; }

		/// <summary>
		/// Sizes the dialog so the largest of the given pages fits above the buttons.
		/// </summary>
		public void SetPageSize(params Control[] pages)
		{
			int width = 0;
			int height = 0;
			if (pages != null)
			{
				foreach (Control page in pages)
				{
					if (page == null)
						continue;
					width = Math.Max(width, page.Width);
					height = Math.Max(height, page.Height);
				}
			}
			// Keeps the three 75-pixel buttons and 40 pixels of spacing visible, so the width is
			// at least 265 even when every page is narrower.
			width = Math.Max(width, buttonBack.Width + buttonNext.Width + buttonCancel.Width + 40);
			ClientSize = new Size(width, height + panelButtons.Height);
			// ClientSize was just set, so Size now includes the borders, and the user cannot
			// shrink the dialog below the fitted size.
			MinimumSize = Size;
		}

		/// <summary>
		/// Runs when Finish is accepted by the last page; the wizard closes afterwards. Overrides
		/// apply what the pages collected.
		/// </summary>
		public virtual void OnFinish()
		{
			DialogResult = DialogResult.OK;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Only the first load shows FirstPage; a page already current is left as it is.
			if (CurrentPage == null && FirstPage != null)
				ShowPage(FirstPage);
		}

		private void ShowPage(IWizardPage page)
		{
			Control control = page as Control;
			panelPage.SuspendLayout();
			// The previous page is removed here but not disposed, so Back can show the same
			// instance with its entries intact.
			panelPage.Controls.Clear();
			CurrentPage = page;
			if (control != null)
			{
				control.Dock = DockStyle.Fill;
				panelPage.Controls.Add(control);
			}
			panelPage.ResumeLayout(true);

			if (page != null)
				page.OnShow();
			UpdateButtons();
			if (control != null)
				control.Select();
		}

		private void UpdateButtons()
		{
			buttonBack.Enabled = History.Count > 0;
			buttonNext.Enabled = CurrentPage != null;
			// A page with no successor is the last one, so the same button becomes Finish.
			if (CurrentPage != null && CurrentPage.NextPage == null)
				buttonNext.Text = "Finish";
			else
				buttonNext.Text = "Next >";
		}

		private void buttonBack_Click(object sender, EventArgs e)
		{
			if (History.Count == 0)
				return;
			ShowPage(History.Pop());
		}

		private void buttonNext_Click(object sender, EventArgs e)
		{
			IWizardPage page = CurrentPage;
			if (page == null)
				return;
			if (!page.OnNext())
				return;

			// Asked after OnNext, since a page may decide its successor from what it just stored.
			IWizardPage next = page.NextPage;
			if (next != null)
			{
				History.Push(page);
				ShowPage(next);
				return;
			}

			if (!page.OnFinish())
				return;
			OnFinish();
			// An override of OnFinish that never sets DialogResult still closes with OK.
			if (DialogResult == DialogResult.None)
				DialogResult = DialogResult.OK;
			Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void InitializeComponent()
		{
			this.panelPage = new System.Windows.Forms.Panel();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.labelSeparator = new System.Windows.Forms.Label();
			this.buttonBack = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelPage
			// 
			this.panelPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelPage.Location = new System.Drawing.Point(0, 0);
			this.panelPage.Name = "panelPage";
			this.panelPage.Size = new System.Drawing.Size(284, 31);
			this.panelPage.TabIndex = 0;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.labelSeparator);
			this.panelButtons.Controls.Add(this.buttonBack);
			this.panelButtons.Controls.Add(this.buttonNext);
			this.panelButtons.Controls.Add(this.buttonCancel);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(0, 31);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(284, 40);
			this.panelButtons.TabIndex = 1;
			// 
			// labelSeparator
			// 
			this.labelSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelSeparator.Location = new System.Drawing.Point(0, 0);
			this.labelSeparator.Name = "labelSeparator";
			this.labelSeparator.Size = new System.Drawing.Size(284, 2);
			this.labelSeparator.TabIndex = 3;
			// 
			// buttonBack
			// 
			this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBack.Location = new System.Drawing.Point(40, 10);
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.Size = new System.Drawing.Size(75, 23);
			this.buttonBack.TabIndex = 0;
			this.buttonBack.Text = "< Back";
			this.buttonBack.UseVisualStyleBackColor = true;
			this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
			// 
			// buttonNext
			// 
			this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNext.Location = new System.Drawing.Point(121, 10);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(75, 23);
			this.buttonNext.TabIndex = 1;
			this.buttonNext.Text = "Next >";
			this.buttonNext.UseVisualStyleBackColor = true;
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(202, 10);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// Wizard
			// 
			this.AcceptButton = this.buttonNext;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(284, 71);
			this.Controls.Add(this.panelPage);
			this.Controls.Add(this.panelButtons);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Wizard";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

/*
 * Offers a fixed list of Mapped Key generators and shows the selected one's description beside the
 * list. It hands the wizard that generator's options page as the next page. That page is cached
 * with the generator and Key Map it was built for. When NextPage is read after either has changed,
 * the old page is disposed and the generator builds a new one. Next is refused while nothing is
 * selected.
 */
using System;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard
{
	/// <summary>
	/// Second page of the Mapped Key Wizard: the kind of Mapped Key to generate. The page after it
	/// is the chosen generator's own options page.
	/// </summary>
	public class GeneratorPage : WizardPage
	{
		private MappedKeyWizard Wizard;
		private System.ComponentModel.IContainer components = null;
		private Label label1;
		private ListBox listGenerators;
		private Label labelDescription;

		/// <summary>
		/// Cached options page; the two fields after it record the generator and Key Map it was
		/// made for.
		/// </summary>
		private IWizardPage _OptionsPage;
		private MappedKeyGenerator OptionsPageGenerator;
		private KeyMap OptionsPageKeyMap;

		public GeneratorPage(MappedKeyWizard wizard)
		{
			this.Wizard = wizard;
			InitializeComponent();

			listGenerators.DisplayMember = "Name";
			listGenerators.Items.Add(new MappedKeyGenerator_StraightBroadcast());
			listGenerators.Items.Add(new MappedKeyGenerator_RoundRobinBroadcast());
			listGenerators.Items.Add(new MappedKeyGenerator_BroadcastPlusClick());
			listGenerators.Items.Add(new MappedKeyGenerator_KeyRemap());
			listGenerators.Items.Add(new MappedKeyGenerator_AlternateHotkey());
			listGenerators.Items.Add(new MappedKeyGenerator_NamedWoWMacro());
			listGenerators.Items.Add(new MappedKeyGenerator_BroadcastingToggler());
			listGenerators.Items.Add(new MappedKeyGenerator_ActionTargetGroupToggler());
			listGenerators.Items.Add(new MappedKeyGenerator_KeyMapToggler());
			listGenerators.Items.Add(new MappedKeyGenerator_MenuToggler());
			listGenerators.Items.Add(new MappedKeyGenerator_RepeaterListToggler());
			listGenerators.Items.Add(new MappedKeyGenerator_Screenshot());
			listGenerators.Items.Add(new MappedKeyGenerator_TextEntry());
			// Moving from no selection to the first entry raises SelectedIndexChanged, so the
			// description is filled before the page is first shown.
			listGenerators.SelectedIndex = 0;
		}

		public MappedKeyGenerator SelectedGenerator
		{
			get { return listGenerators.SelectedItem as MappedKeyGenerator; }
		}

		/// <summary>
		/// The options page of the selected generator. It is made when first asked for and made
		/// again only when the generator or the Key Map changes, so going Back keeps what was
		/// entered.
		/// </summary>
		public IWizardPage OptionsPage
		{
			get
			{
				MappedKeyGenerator generator = SelectedGenerator;
				if (generator == null)
					return null;
				KeyMap keymap = Wizard.pgKeyMap.KeyMap;
				// Compared by reference: each list entry is a single instance made in the
				// constructor, so reselecting the same entry keeps the cached page.
				if (_OptionsPage == null || OptionsPageGenerator != generator || OptionsPageKeyMap != keymap)
				{
					Control old = _OptionsPage as Control;
					// A cached page that is not a Control is simply replaced without disposal.
					if (old != null)
						old.Dispose();
					OptionsPageGenerator = generator;
					OptionsPageKeyMap = keymap;
					// The generator builds its page against the whole wizard, not this page.
					_OptionsPage = generator.GetOptionsPage(Wizard);
				}
				return _OptionsPage;
			}
		}

		public override IWizardPage NextPage
		{
			get { return OptionsPage; }
		}

		public override bool OnNext()
		{
			if (SelectedGenerator == null)
			{
				MessageBox.Show("You must select the kind of Mapped Key to generate.");
				return false;
			}
			return base.OnNext();
		}

		private void listGenerators_SelectedIndexChanged(object sender, EventArgs e)
		{
			MappedKeyGenerator generator = SelectedGenerator;
			labelDescription.Text = generator != null ? generator.Description : string.Empty;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.listGenerators = new System.Windows.Forms.ListBox();
			this.labelDescription = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(238, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "What kind of Mapped Key would you like to make?";
			// 
			// listGenerators
			// 
			this.listGenerators.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)));
			this.listGenerators.FormattingEnabled = true;
			this.listGenerators.IntegralHeight = false;
			this.listGenerators.Location = new System.Drawing.Point(6, 26);
			this.listGenerators.Name = "listGenerators";
			this.listGenerators.Size = new System.Drawing.Size(250, 340);
			this.listGenerators.TabIndex = 0;
			this.listGenerators.SelectedIndexChanged += new System.EventHandler(this.listGenerators_SelectedIndexChanged);
			// 
			// labelDescription
			// 
			this.labelDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.labelDescription.Location = new System.Drawing.Point(266, 26);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(350, 340);
			this.labelDescription.TabIndex = 1;
			// 
			// GeneratorPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listGenerators);
			this.Controls.Add(this.labelDescription);
			this.Name = "GeneratorPage";
			this.Size = new System.Drawing.Size(623, 378);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

/*
 * Wizard page for choosing the character set that a window layout is based on. CharacterSet reads
 * the combo's selection, and its setter refreshes the combo with the given set. OnNext will not
 * move on until a set is chosen.
 */
using System;
using System.Windows.Forms;


namespace ISBoxer_Toolkit.Forms.Wizards.WindowLayoutWizard
{
	internal partial class CharacterSetPage : WizardPage
	{
		private WindowLayoutWizard Wizard;

		public CharacterSetPage(WindowLayoutWizard wizard)
		{
			Wizard = wizard;
			InitializeComponent();
			characterSetSelectCombo1.RefreshCharacterSets(null);
		}

		public ISBoxer_Toolkit.Configs.CharacterSet CharacterSet
		{
			get
			{
				return characterSetSelectCombo1.SelectedCharacterSet;
			}
			set
			{
				characterSetSelectCombo1.RefreshCharacterSets(value);
			}
		}

		public override IWizardPage NextPage
		{
			get
			{
				// Only the version-2 flow has a next page.
				if (Wizard.UseVersion2)
					return Wizard.pgStylev2;
				else
					throw new NotImplementedException();
			}
		}

		public override bool OnNext()
		{
			if (CharacterSet == null)
			{
				MessageBox.Show("You must select a Character Set to continue.");
				return false;
			}

			return base.OnNext();
		}
	}
}

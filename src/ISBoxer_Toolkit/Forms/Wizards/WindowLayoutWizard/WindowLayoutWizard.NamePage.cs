/*
 * Wizard page for naming the new window layout. When shown, it fills the name with the chosen
 * character set's name. OnNext rejects an empty name or a name that a layout in the profile
 * already uses, and SelectedName returns the text.
 */
using System.Windows.Forms;
using ISBoxer_Toolkit;

namespace ISBoxer_Toolkit.Forms.Wizards.WindowLayoutWizard
{
	internal partial class NamePage : WizardPage
	{
		private WindowLayoutWizard Wizard;

		public NamePage(WindowLayoutWizard wizard)
		{
			Wizard = wizard;
			InitializeComponent();
		}
		public override void OnShow()
		{
			textBox1.Text = Wizard.pgCharacterSet.CharacterSet.Name;

			base.OnShow();
		}


		public override bool OnNext()
		{
			if (textBox1.Text.Length < 1)
			{
				MessageBox.Show("Please enter a name to continue");
				return false;
			}
            if (ISBoxer_Toolkit.Program.ToolkitProfile.FindWindowLayout(textBox1.Text) != null)
            {
                MessageBox.Show("A Window Layout by the name '" + textBox1.Text + "' already exists! Please change the name to continue.");
                return false;
            }

			return base.OnNext();
		}

		public string SelectedName
		{
			get
			{
				return textBox1.Text;
			}
		}
	}
}

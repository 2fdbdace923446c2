using System.Windows.Forms;

namespace ISBoxer_Toolkit.Forms
{
	/// <summary>
	/// Base for wizard pages: a UserControl that accepts by default and has no next page.
	/// </summary>
	public class WizardPage : UserControl, IWizardPage
	{
		public virtual IWizardPage NextPage
		{
			get { return null; }
		}

		public virtual void OnShow()
		{
		}

		public virtual bool OnNext()
		{
			return true;
		}

		public virtual bool OnFinish()
		{
			return true;
		}
	}
}

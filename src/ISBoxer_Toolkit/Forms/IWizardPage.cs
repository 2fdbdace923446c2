namespace ISBoxer_Toolkit.Forms
{
	/// <summary>
	/// One page of a Wizard. The wizard shows the page, asks it where to go next, and lets it
	/// check its input before moving on or finishing.
	/// </summary>
	public interface IWizardPage
	{
		/// <summary>
		/// The page that follows this one; null when this is the last page, where the wizard
		/// offers Finish instead of Next.
		/// </summary>
		IWizardPage NextPage { get; }

		/// <summary>
		/// Called each time the page is shown.
		/// </summary>
		void OnShow();

		/// <summary>
		/// Called when leaving the page forwards (Next, or Finish on the last page). False keeps
		/// the wizard on this page.
		/// </summary>
		bool OnNext();

		/// <summary>
		/// Called on the last page when Finish is pressed, after OnNext. False keeps the wizard on
		/// this page.
		/// </summary>
		bool OnFinish();
	}
}

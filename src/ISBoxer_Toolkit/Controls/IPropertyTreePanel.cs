namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// A panel with a tree whose selected node shows its page beside it. Tree nodes hold the
	/// panel they belong to, so they can close its open page before they change the tree.
	/// </summary>
	public interface IPropertyTreePanel
	{
		/// <summary>
		/// Finishes the open page (its edits are applied). False means the page refused, and the
		/// caller should not go on.
		/// </summary>
		bool FinishCurrentPage();
	}
}

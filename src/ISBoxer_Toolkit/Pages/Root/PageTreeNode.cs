using System;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Pages.Root
{
	/// <summary>
	/// A node of a root page's tree that opens the page newPage builds for the object the root page
	/// edits, a new one each time.
	/// </summary>
	public class PageTreeNode : BasicTreeNode
	{
		private Func<ISBoxerPageBase> newPage;

		public PageTreeNode(IPropertyTreePanel panel, string text, string wikiHelpURL, Func<ISBoxerPageBase> newPage)
			: base(panel, text)
		{
			WikiHelpURL = wikiHelpURL;
			this.newPage = newPage;
		}

		public override ISBoxerPageBase GetPage()
		{
			return newPage();
		}
	}
}

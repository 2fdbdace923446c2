using System;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages.Leaf;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Pages.Root
{
	/// <summary>
	/// Edits one Click Bar: the Click Bar node opens its position and look, and the Buttons node
	/// opens its buttons. Each of those pages writes its own fields back.
	/// </summary>
	public class ClickBarRootPage : BottomSplitterRootPage
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ClickBar ClickBar { get; private set; }

		public ClickBarRootPage(ClickBar cbar)
		{
			ClickBar = cbar;

			ClickBarRoot = new PageTreeNode(this, ClickBar.Name, "Click_Bar", () => new ClickBarLeafPage(ClickBar));
			Tree.Nodes.Add(ClickBarRoot);
			ButtonsRoot = new PageTreeNode(this, Localizers.Trees.Buttons, "Click_Bar", () => new ClickBarButtonsLeafPage(ClickBar));
			ClickBarRoot.Nodes.Add(ButtonsRoot);
			Tree.ExpandAll();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PageTreeNode ClickBarRoot { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PageTreeNode ButtonsRoot { get; private set; }

		public override void OnLabelEdit(string newtext)
		{
			ClickBarRoot.Text = newtext;
		}
	}
}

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
	public class ClickBarRootPage : PropertyTreePanel
	{
		private System.ComponentModel.IContainer components;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ClickBar ClickBar { get; private set; }

		public ClickBarRootPage(ClickBar cbar)
		{
			ClickBar = cbar;
			InitializeComponent();
			SplitterDistance = 100;
			splitContainer1.SplitterMoved += new SplitterEventHandler(splitContainer1_SplitterMoved);

			ClickBarRoot = new ClickBarRootNode(this);
			Tree.Nodes.Add(ClickBarRoot);
			ButtonsRoot = new ClickBarButtonsNode(this);
			ClickBarRoot.Nodes.Add(ButtonsRoot);
			Tree.ExpandAll();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if (Program.GlobalSettings.LastBottomSplitter > 0)
			{
				SplitterDistance = Program.GlobalSettings.LastBottomSplitter;
			}
		}

		void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
		{
			if (!LayoutChanging)
				Program.GlobalSettings.LastBottomSplitter = SplitterDistance;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ClickBarRootNode ClickBarRoot { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ClickBarButtonsNode ButtonsRoot { get; private set; }

		public override void OnLabelEdit(string newtext)
		{
			ClickBarRoot.Text = newtext;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		public class ClickBarRootNode : BasicTreeNode
		{
			public ClickBarRootPage ClickBarRootPage { get; private set; }

			public ClickBarRootNode(ClickBarRootPage panel)
				: base(panel, panel.ClickBar.Name)
			{
				ClickBarRootPage = panel;
				WikiHelpURL = "Click_Bar";
			}

			public override ISBoxerPageBase GetPage()
			{
				return new ClickBarLeafPage(ClickBarRootPage.ClickBar);
			}
		}

		public class ClickBarButtonsNode : BasicTreeNode
		{
			public ClickBarRootPage ClickBarRootPage { get; private set; }

			public ClickBarButtonsNode(ClickBarRootPage panel)
				: base(panel, Localizers.Trees.Buttons)
			{
				ClickBarRootPage = panel;
				WikiHelpURL = "Click_Bar";
			}

			public override ISBoxerPageBase GetPage()
			{
				return new ClickBarButtonsLeafPage(ClickBarRootPage.ClickBar);
			}
		}
	}
}

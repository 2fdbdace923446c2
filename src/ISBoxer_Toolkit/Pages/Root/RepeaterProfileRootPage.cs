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
	/// Edits one Repeater Profile: the profile node opens the repeat options, and the Hotkeys node
	/// opens the toggle hotkeys. Each of those pages writes its own fields back.
	/// </summary>
	public class RepeaterProfileRootPage : PropertyTreePanel
	{
		private System.ComponentModel.IContainer components;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RepeaterProfile RepeaterProfile { get; private set; }

		public RepeaterProfileRootPage(RepeaterProfile rprofile)
		{
			RepeaterProfile = rprofile;
			InitializeComponent();
			SplitterDistance = 100;
			splitContainer1.SplitterMoved += new SplitterEventHandler(splitContainer1_SplitterMoved);

			RepeaterProfileRoot = new RepeaterProfileRootNode(this);
			Tree.Nodes.Add(RepeaterProfileRoot);
			HotkeysRoot = new RepeaterHotkeysNode(this);
			RepeaterProfileRoot.Nodes.Add(HotkeysRoot);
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
		public RepeaterProfileRootNode RepeaterProfileRoot { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RepeaterHotkeysNode HotkeysRoot { get; private set; }

		public override void OnLabelEdit(string newtext)
		{
			RepeaterProfileRoot.Text = newtext;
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

		public class RepeaterProfileRootNode : BasicTreeNode
		{
			public RepeaterProfileRootPage RepeaterProfileRootPage { get; private set; }

			public RepeaterProfileRootNode(RepeaterProfileRootPage panel)
				: base(panel, panel.RepeaterProfile.Name)
			{
				RepeaterProfileRootPage = panel;
				WikiHelpURL = "Repeater_Profile";
			}

			public override ISBoxerPageBase GetPage()
			{
				return new RepeaterProfilePage(RepeaterProfileRootPage.RepeaterProfile);
			}
		}

		public class RepeaterHotkeysNode : BasicTreeNode
		{
			public RepeaterProfileRootPage RepeaterProfileRootPage { get; private set; }

			public RepeaterHotkeysNode(RepeaterProfileRootPage panel)
				: base(panel, Localizers.Terms.Hotkeys)
			{
				RepeaterProfileRootPage = panel;
				WikiHelpURL = "Repeater_Profile";
			}

			public override ISBoxerPageBase GetPage()
			{
				return new RepeaterHotkeysPage(RepeaterProfileRootPage.RepeaterProfile);
			}
		}
	}
}

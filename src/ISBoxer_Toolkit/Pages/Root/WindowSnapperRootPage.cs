using System;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Pages.Root
{
	/// <summary>
	/// Shows one old WindowSnapper profile: its description and its regions. These profiles are
	/// converted to Window Layouts when a profile loads, so the page only shows them.
	/// </summary>
	public class WindowSnapperRootPage : BottomSplitterRootPage
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WindowSnapperProfile WindowSnapperProfile { get; private set; }

		public WindowSnapperRootPage(WindowSnapperProfile wsprofile)
		{
			WindowSnapperProfile = wsprofile;

			WindowSnapperRoot = new BasicTreeNode(this, wsprofile.Name, wsprofile)
			{
				Message = DefaultPage.NoProperties,
				WikiHelpURL = "Window_Layout",
			};
			Tree.Nodes.Add(WindowSnapperRoot);
			RegionsRoot = new BasicTreeNode(this, Localizers.Terms.Regions)
			{
				Message = DefaultPage.NoProperties,
				WikiHelpURL = "Window_Layout",
			};
			WindowSnapperRoot.Nodes.Add(RegionsRoot);

			ResetChanges();
			Tree.ExpandAll();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BasicTreeNode WindowSnapperRoot { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BasicTreeNode RegionsRoot { get; private set; }

		/// <summary>
		/// One node per region, numbered from 1, showing its position and size.
		/// </summary>
		public override void ResetChanges()
		{
			RegionsRoot.Nodes.Clear();
			if (WindowSnapperProfile.Regions == null) return;
			int n = 0;
			foreach (WindowSnapperProfile.Rect r in WindowSnapperProfile.Regions)
			{
				n++;
				string text = Localizers.Terms.Region + " " + n + ": " + r.Left + "," + r.Top + " " + r.Width + "x" + r.Height;
				RegionsRoot.Nodes.Add(new BasicTreeNode(this, text) { Message = DefaultPage.NoProperties });
			}
		}

		public override void OnLabelEdit(string newtext)
		{
			WindowSnapperRoot.Text = newtext;
		}
	}
}

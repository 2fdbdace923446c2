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
	public class RepeaterProfileRootPage : BottomSplitterRootPage
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RepeaterProfile RepeaterProfile { get; private set; }

		public RepeaterProfileRootPage(RepeaterProfile rprofile)
		{
			RepeaterProfile = rprofile;

			RepeaterProfileRoot = new PageTreeNode(this, RepeaterProfile.Name, "Repeater_Profile", () => new RepeaterProfilePage(RepeaterProfile));
			Tree.Nodes.Add(RepeaterProfileRoot);
			HotkeysRoot = new PageTreeNode(this, Localizers.Terms.Hotkeys, "Repeater_Profile", () => new RepeaterHotkeysPage(RepeaterProfile));
			RepeaterProfileRoot.Nodes.Add(HotkeysRoot);
			Tree.ExpandAll();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PageTreeNode RepeaterProfileRoot { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PageTreeNode HotkeysRoot { get; private set; }

		public override void OnLabelEdit(string newtext)
		{
			RepeaterProfileRoot.Text = newtext;
		}
	}
}

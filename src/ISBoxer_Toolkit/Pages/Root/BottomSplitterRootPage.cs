using System;
using System.Windows.Forms;
using ISBoxer_Toolkit.Controls;

namespace ISBoxer_Toolkit.Pages.Root
{
	/// <summary>
	/// Base of the root pages whose splitter between tree and page keeps the position the user last
	/// gave it (Program.GlobalSettings.LastBottomSplitter); it starts at 100 until one is saved.
	/// </summary>
	public class BottomSplitterRootPage : PropertyTreePanel
	{
		private System.ComponentModel.IContainer components;

		public BottomSplitterRootPage()
		{
			InitializeComponent();
			SplitterDistance = 100;
			splitContainer1.SplitterMoved += new SplitterEventHandler(splitContainer1_SplitterMoved);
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
	}
}

using System.Windows.Forms;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// An empty UserControl: only IWindowSnapperRegionsViewer names it, and no viewer of that kind
	/// exists, so it adds no members.
	/// </summary>
	public class WindowSnapperRegionControl : UserControl
	{
	}
}

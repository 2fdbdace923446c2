/*
 * An empty user control that has only a parameterless constructor.
 */
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Controls
{
	public class MappedKeyControl : UserControl
	{
		public MappedKeyControl()
		{
		}
	}
}

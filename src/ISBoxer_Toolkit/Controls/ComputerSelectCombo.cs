using System.ComponentModel;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Drop-down of the profile's Computers.
	/// </summary>
	public class ComputerSelectCombo : ComboPicker
	{
		/// <summary>
		/// Refills the list from the profile and selects select; null selects nothing.
		/// </summary>
		public void RefreshComputers(Computer select)
		{
			this.RefreshItems(Program.ToolkitProfile != null ? Program.ToolkitProfile.Computers : null, select);
		}

		/// <summary>
		/// The chosen item, or null.
		/// </summary>
		[Browsable(false)]
		public Computer SelectedComputer
		{
			get { return this.SelectedItem as Computer; }
		}
	}
}

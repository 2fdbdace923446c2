using System;
using System.ComponentModel;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Drop-down of the profile's WoW Macro Sets.
	/// </summary>
	public class WoWMacroSetPicker : ComboPicker
	{
		/// <summary>
		/// Refills the list from the profile and selects select; null selects nothing.
		/// </summary>
		public void RefreshWoWMacroSets(WoWMacroSet select)
		{
			this.RefreshItems(Program.ToolkitProfile != null ? Program.ToolkitProfile.WoWMacroSets : null, select);
		}

		/// <summary>
		/// The chosen item, or null.
		/// </summary>
		[Browsable(false)]
		public WoWMacroSet SelectedWoWMacroSet
		{
			get { return this.SelectedItem as WoWMacroSet; }
		}

		/// <summary>
		/// Raised whenever the selection changes, also while the list is refilled.
		/// </summary>
		public event EventHandler SelectedWoWMacroSetChanged;

		protected override void OnSelectedItemChanged(EventArgs e)
		{
			if (this.SelectedWoWMacroSetChanged != null)
				this.SelectedWoWMacroSetChanged(this, e);
		}
	}
}

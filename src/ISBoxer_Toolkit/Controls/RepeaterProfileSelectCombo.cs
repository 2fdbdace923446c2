using System;
using System.ComponentModel;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Drop-down of the profile's Repeater Profiles.
	/// </summary>
	public class RepeaterProfileSelectCombo : ComboPicker
	{
		/// <summary>
		/// Refills the list from the profile and selects select; null selects nothing.
		/// </summary>
		public void RefreshProfiles(RepeaterProfile select)
		{
			this.RefreshItems(Program.ToolkitProfile != null ? Program.ToolkitProfile.RepeaterProfiles : null, select);
		}

		/// <summary>
		/// The chosen item, or null.
		/// </summary>
		[Browsable(false)]
		public RepeaterProfile SelectedProfile
		{
			get { return this.SelectedItem as RepeaterProfile; }
		}

		/// <summary>
		/// Raised whenever the selection changes, also while the list is refilled.
		/// </summary>
		public event EventHandler SelectedProfileChanged;

		protected override void OnSelectedItemChanged(EventArgs e)
		{
			if (this.SelectedProfileChanged != null)
				this.SelectedProfileChanged(this, e);
		}
	}
}

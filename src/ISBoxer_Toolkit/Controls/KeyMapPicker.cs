using System;
using System.ComponentModel;

using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Drop-down of the profile's Key Maps.
	/// </summary>
	public class KeyMapPicker : ComboPicker
	{
		/// <summary>
		/// Refills the list from the profile and selects select; null selects nothing.
		/// </summary>
		public void RefreshKeyMaps(KeyMap select)
		{
			this.RefreshItems(Program.ToolkitProfile != null ? Program.ToolkitProfile.KeyMaps : null, select);
		}

		/// <summary>
		/// The chosen item, or null.
		/// </summary>
		[Browsable(false)]
		public KeyMap SelectedKeyMap
		{
			get { return this.SelectedItem as KeyMap; }
		}

		/// <summary>
		/// Raised whenever the selection changes, also while the list is refilled.
		/// </summary>
		public event EventHandler SelectedKeyMapChanged;

		protected override void OnSelectedItemChanged(EventArgs e)
		{
			if (this.SelectedKeyMapChanged != null)
				this.SelectedKeyMapChanged(this, e);
		}
	}
}

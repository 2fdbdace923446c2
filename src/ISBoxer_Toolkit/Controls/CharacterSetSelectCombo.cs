using System.ComponentModel;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Drop-down of the profile's Character Sets.
	/// </summary>
	public class CharacterSetSelectCombo : ComboPicker
	{
		/// <summary>
		/// Refills the list from the profile and selects select; null selects nothing.
		/// </summary>
		public void RefreshCharacterSets(CharacterSet select)
		{
			this.RefreshItems(Program.ToolkitProfile != null ? Program.ToolkitProfile.CharacterSets : null, select);
		}

		/// <summary>
		/// The chosen item, or null.
		/// </summary>
		[Browsable(false)]
		public CharacterSet SelectedCharacterSet
		{
			get { return this.SelectedItem as CharacterSet; }
		}
	}
}

using System.ComponentModel;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Drop-down of the profiles of one game in the Inner Space game configuration, by name.
	/// </summary>
	public class GameProfileSelectCombo : ComboPicker
	{
		private Set Game;

		/// <summary>
		/// Lists the profiles of game (from its "Profiles" set) and selects the one named select,
		/// ignoring case.
		/// </summary>
		public void RefreshGameProfiles(Set game, string select)
		{
			this.Game = game;
			this.RefreshNames(Program.ProfilesFor(game), select);
		}

		/// <summary>
		/// Empties the list.
		/// </summary>
		public void ClearGameProfiles()
		{
			this.Game = null;
			this.comboItems.SelectedIndex = -1;
			this.comboItems.Items.Clear();
		}

		/// <summary>
		/// Leaves the list as it is with nothing selected.
		/// </summary>
		public void ClearSelection()
		{
			this.comboItems.SelectedIndex = -1;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedIndex
		{
			get { return this.comboItems.SelectedIndex; }
			set { this.comboItems.SelectedIndex = value; }
		}

		/// <summary>
		/// The chosen profile's settings set, or null.
		/// </summary>
		[Browsable(false)]
		public Set SelectedProfile
		{
			get { return this.SelectedSet(Program.ProfilesFor(this.Game)); }
		}
	}
}

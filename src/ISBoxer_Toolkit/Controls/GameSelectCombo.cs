using System;
using System.ComponentModel;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Drop-down of the games in the Inner Space game configuration (GameConfiguration.XML), by
	/// name.
	/// </summary>
	public class GameSelectCombo : ComboPicker
	{
		/// <summary>
		/// Refills the list from Program.Games and selects the game named select (ignoring case);
		/// null or an unknown name selects nothing.
		/// </summary>
		public void RefreshGames(string select)
		{
			this.RefreshNames(Program.Games, select);
		}

		/// <summary>
		/// The game's settings set, or null when nothing is chosen.
		/// </summary>
		[Browsable(false)]
		public Set SelectedGame
		{
			get { return this.SelectedSet(Program.Games); }
		}

		/// <summary>
		/// Raised for every selection change, including those made by RefreshGames.
		/// </summary>
		public event EventHandler OnSelectedGameChanged;

		protected override void OnSelectedItemChanged(EventArgs e)
		{
			if (this.OnSelectedGameChanged != null)
				this.OnSelectedGameChanged(this, e);
		}
	}
}

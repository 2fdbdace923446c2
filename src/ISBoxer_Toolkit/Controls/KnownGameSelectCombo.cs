/*
 * Shows a drop-down of known games and reports which one is picked. Both RefreshGames overloads
 * clear the combo, put a blank text entry first and select it, then add one KnownGameEnumItem per
 * listed game through the matching AddGame overload. They end with an "Other" entry that stands
 * for KnownGameEnum.Unknown, and each entry is selected when it matches the argument. SelectedGame
 * maps the current entry back to the enum, IsValidGameSelected tells a game entry from the blank
 * one, and OnSelectedGameChanged passes on the combo's SelectedIndexChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Controls
{
	public partial class KnownGameSelectCombo : UserControl
	{
		public KnownGameSelectCombo()
		{
			InitializeComponent();
		}

		#region Private Classes
			/// <summary>
			/// Pairs a game value with the text the combo shows for it; the combo displays
			/// ToString, which is why the override returns Name. Both properties are set only in
			/// the constructors.
			/// </summary>
			class KnownGameEnumItem
			{
				public KnownGameEnumItem(KnownGameEnum kg)
				{
					this.KnownGame = kg;
					// The display text comes from Character.GetKnownGameName, and the string
					// overload of RefreshGames matches against this text.
					this.Name = Character.GetKnownGameName(this.KnownGame);
				}
				/// <summary>
				/// Used for the Other entry, whose text is passed in here instead of being looked
				/// up.
				/// </summary>
				public KnownGameEnumItem(KnownGameEnum kg, string name)
				{
					this.Name = name;
					this.KnownGame = kg;
				}

				public KnownGameEnum KnownGame { get; private set; }
				public string Name { get; private set; }

				public override string ToString()
				{
					return this.Name;
				}
			}
		#endregion Private Classes

		//--------------------------------------------------------------------------

		public void RefreshGames(string select)
		{
			// Clearing drops the old items; the blank entry added next is selected by default, so
			// an unmatched or null select leaves it chosen, and SelectedGame reads that as
			// Unknown.
			comboGames.Items.Clear();
			
			int i;

			// Items.Add returns the new item's index, which is what SelectedIndex takes. Setting
			// SelectedIndex here, and again on a match, raises SelectedIndexChanged, so
			// OnSelectedGameChanged can fire during a refresh.
			i = comboGames.Items.Add("");
			comboGames.SelectedIndex = i;

			// These calls set the order of the drop-down, and each call may move the selection to
			// its own entry.
			this.AddGame(KnownGameEnum.AoW, select);
			this.AddGame(KnownGameEnum.Aion, select);
			this.AddGame(KnownGameEnum.Allods, select);
			this.AddGame(KnownGameEnum.Anarchy, select);
			this.AddGame(KnownGameEnum.ArcheAge, select);
			this.AddGame(KnownGameEnum.AC1, select);
			this.AddGame(KnownGameEnum.AC2, select);
			this.AddGame(KnownGameEnum.Atlantica, select);
			this.AddGame(KnownGameEnum.CO, select);
			this.AddGame(KnownGameEnum.DAoC, select);
			this.AddGame(KnownGameEnum.Devilian, select);
			this.AddGame(KnownGameEnum.D3, select);
			this.AddGame(KnownGameEnum.Drakensang, select);
			this.AddGame(KnownGameEnum.DDO, select);
			this.AddGame(KnownGameEnum.ESO, select);
			this.AddGame(KnownGameEnum.EQ1, select);
			this.AddGame(KnownGameEnum.EQ2, select);
			this.AddGame(KnownGameEnum.EVE, select);
			this.AddGame(KnownGameEnum.FFXIV, select);
			this.AddGame(KnownGameEnum.GW, select);
			this.AddGame(KnownGameEnum.GW2, select);
			this.AddGame(KnownGameEnum.HotS, select);
			this.AddGame(KnownGameEnum.LOTRO, select);
			this.AddGame(KnownGameEnum.MH, select);
			this.AddGame(KnownGameEnum.Minecraft, select);
			this.AddGame(KnownGameEnum.NW, select);
			this.AddGame(KnownGameEnum.PoE, select);
			this.AddGame(KnownGameEnum.Perpetuum, select);
			this.AddGame(KnownGameEnum.POTBS, select);
			this.AddGame(KnownGameEnum.PS2, select);
			this.AddGame(KnownGameEnum.RotMG, select);
			this.AddGame(KnownGameEnum.RIFT, select);
			this.AddGame(KnownGameEnum.RoM, select);
			this.AddGame(KnownGameEnum.Skyforge, select);
			this.AddGame(KnownGameEnum.SK, select);
			this.AddGame(KnownGameEnum.STO, select);
			this.AddGame(KnownGameEnum.SWG, select);
			this.AddGame(KnownGameEnum.SWTOR, select);
			this.AddGame(KnownGameEnum.Swordsman, select);
			this.AddGame(KnownGameEnum.Terraria, select);
			this.AddGame(KnownGameEnum.TSW, select);
			this.AddGame(KnownGameEnum.ToS, select);
			this.AddGame(KnownGameEnum.Trove, select);
			this.AddGame(KnownGameEnum.UO, select);
			this.AddGame(KnownGameEnum.VGSoH, select);
			this.AddGame(KnownGameEnum.Wakfu, select);
			this.AddGame(KnownGameEnum.WAR, select);
			this.AddGame(KnownGameEnum.WildStar, select);
			this.AddGame(KnownGameEnum.WO, select);
			this.AddGame(KnownGameEnum.WoW, select);
			this.AddGame(KnownGameEnum.DxNothing, select);

			// Other comes last and is matched by its literal text, case-insensitively, so a select
			// of "other" picks it.
			i = comboGames.Items.Add(new KnownGameEnumItem(KnownGameEnum.Unknown, "Other"));
			if ("Other".Equals(select, StringComparison.InvariantCultureIgnoreCase))
				comboGames.SelectedIndex = i;
		}

		private void AddGame(KnownGameEnum kg, string select)
		{
			KnownGameEnumItem item = new KnownGameEnumItem(kg);
			int i = comboGames.Items.Add(item); 
			
			// Compares display names case-insensitively; if more than one entry matched, the last
			// one added would end up selected.
			if (item.Name.Equals(select, StringComparison.InvariantCultureIgnoreCase))
				comboGames.SelectedIndex = i;
		}

		//--------------------------------------------------------------------------
		private void AddGame(KnownGameEnum kg, KnownGameEnum select)
		{
			KnownGameEnumItem item = new KnownGameEnumItem(kg);
			int i = comboGames.Items.Add(item); 
			
			// Matches by enum value instead of by display text.
			if (kg == select)
				comboGames.SelectedIndex = i;
		}

		public void RefreshGames(KnownGameEnum select)
		{
			// Builds the same list as the string overload; only the way the selection is matched
			// differs.
			comboGames.Items.Clear();
			
			int i;

			i = comboGames.Items.Add("");
			comboGames.SelectedIndex = i;

			this.AddGame(KnownGameEnum.AoW, select);
			this.AddGame(KnownGameEnum.Aion, select);
			this.AddGame(KnownGameEnum.Allods, select);
			this.AddGame(KnownGameEnum.Anarchy, select);
			this.AddGame(KnownGameEnum.ArcheAge, select);
			this.AddGame(KnownGameEnum.AC1, select);
			this.AddGame(KnownGameEnum.AC2, select);
			this.AddGame(KnownGameEnum.Atlantica, select);
			this.AddGame(KnownGameEnum.CO, select);
			this.AddGame(KnownGameEnum.DAoC, select);
			this.AddGame(KnownGameEnum.Devilian, select);
			this.AddGame(KnownGameEnum.D3, select);
			this.AddGame(KnownGameEnum.Drakensang, select);
			this.AddGame(KnownGameEnum.DDO, select);
			this.AddGame(KnownGameEnum.ESO, select);
			this.AddGame(KnownGameEnum.EQ1, select);
			this.AddGame(KnownGameEnum.EQ2, select);
			this.AddGame(KnownGameEnum.EVE, select);
			this.AddGame(KnownGameEnum.FFXIV, select);
			this.AddGame(KnownGameEnum.GW, select);
			this.AddGame(KnownGameEnum.GW2, select);
			this.AddGame(KnownGameEnum.HotS, select);
			this.AddGame(KnownGameEnum.LOTRO, select);
			this.AddGame(KnownGameEnum.MH, select);
			this.AddGame(KnownGameEnum.Minecraft, select);
			this.AddGame(KnownGameEnum.NW, select);
			this.AddGame(KnownGameEnum.PoE, select);
			this.AddGame(KnownGameEnum.Perpetuum, select);
			this.AddGame(KnownGameEnum.POTBS, select);
			this.AddGame(KnownGameEnum.PS2, select);
			this.AddGame(KnownGameEnum.RotMG, select);
			this.AddGame(KnownGameEnum.RIFT, select);
			this.AddGame(KnownGameEnum.RoM, select);
			this.AddGame(KnownGameEnum.Skyforge, select);
			this.AddGame(KnownGameEnum.SK, select);
			this.AddGame(KnownGameEnum.STO, select);
			this.AddGame(KnownGameEnum.SWG, select);
			this.AddGame(KnownGameEnum.SWTOR, select);
			this.AddGame(KnownGameEnum.Swordsman, select);
			this.AddGame(KnownGameEnum.Terraria, select);
			this.AddGame(KnownGameEnum.TSW, select);
			this.AddGame(KnownGameEnum.ToS, select);
			this.AddGame(KnownGameEnum.Trove, select);
			this.AddGame(KnownGameEnum.UO, select);
			this.AddGame(KnownGameEnum.VGSoH, select);
			this.AddGame(KnownGameEnum.Wakfu, select);
			this.AddGame(KnownGameEnum.WAR, select);
			this.AddGame(KnownGameEnum.WildStar, select);
			this.AddGame(KnownGameEnum.WO, select);
			this.AddGame(KnownGameEnum.WoW, select);
			this.AddGame(KnownGameEnum.DxNothing, select);

			i = comboGames.Items.Add(new KnownGameEnumItem(KnownGameEnum.Unknown, "Other"));
			// Unknown is not among the listed names, so asking for it selects Other; the blank
			// entry stays selected when select is none of the values added here.
			if (select == KnownGameEnum.Unknown)
				comboGames.SelectedIndex = i;
		}

		#region Public Properties
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public KnownGameEnum SelectedGame
			{
				get
				{
					// No selection at all gives Unknown.
					if (comboGames.SelectedItem == null)
						return KnownGameEnum.Unknown;

					// The blank entry is a plain string, so the cast yields null and it also reads
					// as Unknown; Other returns Unknown too, so the two cannot be told apart
					// through this property.
					KnownGameEnumItem item = comboGames.SelectedItem as KnownGameEnumItem;
					if (item == null)
						return KnownGameEnum.Unknown;
						
					return item.KnownGame;
				}
			}

			public bool IsValidGameSelected
			{
				get
				{
					// Unlike SelectedGame, this separates the blank entry, which fails, from
					// Other, which passes because it is a KnownGameEnumItem.
					if (comboGames.SelectedItem == null)
						return false;

					KnownGameEnumItem item = comboGames.SelectedItem as KnownGameEnumItem;
					if (item == null)
						return false;
						
					return true;
				}
			}

		#endregion Public Properties

		#region Events
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public event EventHandler OnSelectedGameChanged;
		#endregion Events

		//--------------------------------------------------------------------------

		#region Event Handlers
		private void comboGames_SelectedIndexChanged(object sender, EventArgs e)
		{
				// Forwarded with the inner combo box as sender rather than this control; with no
				// subscribers nothing happens.
				if (this.OnSelectedGameChanged != null)
					this.OnSelectedGameChanged(sender, e);
		}
	#endregion Event Handlers
	}
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Drop-down of the games in the Inner Space game configuration (GameConfiguration.XML), by
	/// name.
	/// </summary>
	public class GameSelectCombo : UserControl
	{
		private IContainer components = null;
		private ComboBox comboGames;

		public GameSelectCombo()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Refills the list from Program.Games and selects the game named select (ignoring case);
		/// null or an unknown name selects nothing.
		/// </summary>
		public void RefreshGames(string select)
		{
			this.comboGames.BeginUpdate();
			this.comboGames.SelectedIndex = -1;
			this.comboGames.Items.Clear();
			Dictionary<string, Set> games = Program.Games;
			if (games != null)
			{
				List<string> names = new List<string>(games.Keys);
				names.Sort(StringComparer.InvariantCultureIgnoreCase);
				foreach (string name in names)
				{
					int i = this.comboGames.Items.Add(name);
					if (name.Equals(select, StringComparison.InvariantCultureIgnoreCase))
						this.comboGames.SelectedIndex = i;
				}
			}
			this.comboGames.EndUpdate();
		}

		/// <summary>
		/// The game's settings set, or null when nothing is chosen.
		/// </summary>
		[Browsable(false)]
		public Set SelectedGame
		{
			get
			{
				string name = this.comboGames.SelectedItem as string;
				if (name == null)
					return null;
				Dictionary<string, Set> games = Program.Games;
				Set game;
				if (games == null || !games.TryGetValue(name, out game))
					return null;
				return game;
			}
		}

		/// <summary>
		/// Raised for every selection change, including those made by RefreshGames.
		/// </summary>
		public event EventHandler OnSelectedGameChanged;

		private void comboGames_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.OnSelectedGameChanged != null)
				this.OnSelectedGameChanged(this, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.comboGames = new ComboBox();
			this.SuspendLayout();
			// 
			// comboGames
			// 
			this.comboGames.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.comboGames.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboGames.FormattingEnabled = true;
			this.comboGames.Location = new Point(0, 0);
			this.comboGames.Name = "comboGames";
			this.comboGames.Size = new Size(150, 21);
			this.comboGames.TabIndex = 0;
			this.comboGames.SelectedIndexChanged += new EventHandler(this.comboGames_SelectedIndexChanged);
			// 
			// GameSelectCombo
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.comboGames);
			this.Name = "GameSelectCombo";
			this.Size = new Size(150, 21);
			this.ResumeLayout(false);
		}
	}
}

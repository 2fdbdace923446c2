using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Drop-down of the profiles of one game in the Inner Space game configuration, by name.
	/// </summary>
	public class GameProfileSelectCombo : UserControl
	{
		private IContainer components = null;
		private ComboBox comboProfiles;
		private Set Game;

		public GameProfileSelectCombo()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Lists the profiles of game (from its "Profiles" set) and selects the one named select,
		/// ignoring case.
		/// </summary>
		public void RefreshGameProfiles(Set game, string select)
		{
			this.Game = game;
			this.comboProfiles.BeginUpdate();
			this.comboProfiles.SelectedIndex = -1;
			this.comboProfiles.Items.Clear();
			Dictionary<string, Set> profiles = Program.ProfilesFor(game);
			if (profiles != null)
			{
				List<string> names = new List<string>(profiles.Keys);
				names.Sort(StringComparer.InvariantCultureIgnoreCase);
				foreach (string name in names)
				{
					int i = this.comboProfiles.Items.Add(name);
					if (name.Equals(select, StringComparison.InvariantCultureIgnoreCase))
						this.comboProfiles.SelectedIndex = i;
				}
			}
			this.comboProfiles.EndUpdate();
		}

		/// <summary>
		/// Empties the list.
		/// </summary>
		public void ClearGameProfiles()
		{
			this.Game = null;
			this.comboProfiles.SelectedIndex = -1;
			this.comboProfiles.Items.Clear();
		}

		/// <summary>
		/// Leaves the list as it is with nothing selected.
		/// </summary>
		public void ClearSelection()
		{
			this.comboProfiles.SelectedIndex = -1;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedIndex
		{
			get { return this.comboProfiles.SelectedIndex; }
			set { this.comboProfiles.SelectedIndex = value; }
		}

		/// <summary>
		/// The chosen profile's settings set, or null.
		/// </summary>
		[Browsable(false)]
		public Set SelectedProfile
		{
			get
			{
				string name = this.comboProfiles.SelectedItem as string;
				if (name == null)
					return null;
				Dictionary<string, Set> profiles = Program.ProfilesFor(this.Game);
				Set profile;
				if (profiles == null || !profiles.TryGetValue(name, out profile))
					return null;
				return profile;
			}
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
			this.comboProfiles = new ComboBox();
			this.SuspendLayout();
			// 
			// comboProfiles
			// 
			this.comboProfiles.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.comboProfiles.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboProfiles.FormattingEnabled = true;
			this.comboProfiles.Location = new Point(0, 0);
			this.comboProfiles.Name = "comboProfiles";
			this.comboProfiles.Size = new Size(150, 21);
			this.comboProfiles.TabIndex = 0;
			// 
			// GameProfileSelectCombo
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.comboProfiles);
			this.Name = "GameProfileSelectCombo";
			this.Size = new Size(150, 21);
			this.ResumeLayout(false);
		}
	}
}

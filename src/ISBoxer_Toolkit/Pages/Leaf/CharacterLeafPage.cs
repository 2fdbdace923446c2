/*
 * Edits one Character: ResetChanges loads the text boxes, check boxes and three game pickers from
 * it, and ApplyChanges writes them back. The game and game profile pickers are linked, so the
 * profile list is rebuilt for whichever game is picked. In ResetChanges the game has to be set
 * before its profiles are listed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;

namespace ISBoxer_Toolkit.Pages.Leaf
{
	/// <summary>
	/// Page for one Character: its in-game name, server and account names, the game and game
	/// profile it launches with, its known game, and the broadcast and video feed options.
	/// </summary>
	public class CharacterLeafPage : EditorPageBase
	{
		private IContainer components;
		private Label labelActualName;
		private TextBox textActualName;
		private Label labelServerName;
		private TextBox textServerName;
		private Label labelAccountName;
		private TextBox textAccountName;
		private Label labelSubAccountName;
		private TextBox textSubAccountName;
		private Label labelGame;
		private GameSelectCombo gameSelectCombo1;
		private Label labelGameProfile;
		private GameProfileSelectCombo gameProfileSelectCombo1;
		private Label labelKnownGame;
		private KnownGameSelectCombo knownGameSelectCombo1;
		private CheckBox checkMuteBroadcasts;
		private CheckBox checkVideoFeedViewersPermanent;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Character Character { get; private set; }

		public CharacterLeafPage(Character character)
		{
			Character = character;
			InitializeComponent();
			labelGame.Text = Localizers.Terms.Game;
			labelGameProfile.Text = Localizers.Terms.GameProfile;

			AddUndoApplyMenu();

			// Wired after InitializeComponent, so every later change of game rebuilds the profile
			// list.
			gameSelectCombo1.OnSelectedGameChanged += new EventHandler(gameSelectCombo1_OnSelectedGameChanged);
			ResetChanges();
		}

		/// <summary>
		/// A newly picked game shows its own profiles; the profile picked before is kept by name if
		/// the new game has one of that name.
		/// </summary>
		void gameSelectCombo1_OnSelectedGameChanged(object sender, EventArgs e)
		{
			RefreshGameProfiles(GameProfileName);
		}

		/// <summary>
		/// Clears the profile selection first. With no game picked the list is emptied; otherwise
		/// it is rebuilt for that game, with select (a profile name, possibly null) passed on as
		/// the name to pick.
		/// </summary>
		void RefreshGameProfiles(string select)
		{
			Set game = gameSelectCombo1.SelectedGame;
			gameProfileSelectCombo1.ClearSelection();
			if (game == null)
			{
				gameProfileSelectCombo1.ClearGameProfiles();
				return;
			}
			gameProfileSelectCombo1.RefreshGameProfiles(game, select);
		}

		/// <summary>
		/// Name of the picked profile, or null when none is picked. The handler reads it as the
		/// argument, before RefreshGameProfiles clears the selection, which is how the old choice
		/// carries over a game change.
		/// </summary>
		string GameProfileName
		{
			get
			{
				Set profile = gameProfileSelectCombo1.SelectedProfile;
				return profile == null ? null : profile.Name;
			}
		}

		public override void ResetChanges()
		{
			textActualName.Text = Character.ActualName ?? string.Empty;
			textServerName.Text = Character.ServerName ?? string.Empty;
			textAccountName.Text = Character.AccountName ?? string.Empty;
			textSubAccountName.Text = Character.SubAccountName ?? string.Empty;
			gameSelectCombo1.RefreshGames(Character.Game);
			// Must follow RefreshGames so that SelectedGame is the Character's game. The stored
			// profile name is the one to pick.
			RefreshGameProfiles(Character.GameProfile);
			knownGameSelectCombo1.RefreshGames(Character.KnownGame);
			checkMuteBroadcasts.Checked = Character.MuteBroadcasts;
			checkVideoFeedViewersPermanent.Checked = Character.VideoFeedViewersPermanent;
		}

		public override void ApplyChanges()
		{
			Character.ActualName = textActualName.Text;
			Character.ServerName = textServerName.Text;
			Character.AccountName = textAccountName.Text;
			Character.SubAccountName = textSubAccountName.Text;
			// A game or profile that is no longer known in Inner Space is kept rather than cleared.
			Set game = gameSelectCombo1.SelectedGame;
			// Game and GameProfile are written only when a game is picked. A picked game with no
			// picked profile updates Game and leaves GameProfile as it was.
			if (game != null)
			{
				Character.Game = game.Name;
				string profile = GameProfileName;
				if (profile != null)
					Character.GameProfile = profile;
			}
			Character.KnownGame = knownGameSelectCombo1.SelectedGame;
			Character.MuteBroadcasts = checkMuteBroadcasts.Checked;
			Character.VideoFeedViewersPermanent = checkVideoFeedViewersPermanent.Checked;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each label sits at x 3, 3 pixels below its row's top y, level with the row's input. For
		/// example, the server row has y 26, so its label is at 29.
		/// </summary>
		private static Label NewLabel(string name, string text, int y, int tabindex)
		{
			return new Label() { AutoSize = true, Location = new Point(3, y + 3), Name = name, TabIndex = tabindex, Text = text };
		}

		private void InitializeComponent()
		{
			labelActualName = NewLabel("labelActualName", "Character name in game", 0, 0);
			textActualName = new TextBox();
			labelServerName = NewLabel("labelServerName", "Server name", 26, 2);
			textServerName = new TextBox();
			labelAccountName = NewLabel("labelAccountName", "Account name", 52, 4);
			textAccountName = new TextBox();
			labelSubAccountName = NewLabel("labelSubAccountName", "Sub-account name", 78, 6);
			textSubAccountName = new TextBox();
			labelGame = NewLabel("labelGame", "Game", 104, 8);
			gameSelectCombo1 = new GameSelectCombo();
			labelGameProfile = NewLabel("labelGameProfile", "Game Profile", 130, 10);
			gameProfileSelectCombo1 = new GameProfileSelectCombo();
			labelKnownGame = NewLabel("labelKnownGame", "This is a known game", 156, 12);
			knownGameSelectCombo1 = new KnownGameSelectCombo();
			checkMuteBroadcasts = new CheckBox();
			checkVideoFeedViewersPermanent = new CheckBox();
			SuspendLayout();

			textActualName.Location = new Point(140, 0);
			textActualName.Name = "textActualName";
			textActualName.Size = new Size(200, 20);
			textActualName.TabIndex = 1;

			textServerName.Location = new Point(140, 26);
			textServerName.Name = "textServerName";
			textServerName.Size = new Size(200, 20);
			textServerName.TabIndex = 3;

			textAccountName.Location = new Point(140, 52);
			textAccountName.Name = "textAccountName";
			textAccountName.Size = new Size(200, 20);
			textAccountName.TabIndex = 5;

			textSubAccountName.Location = new Point(140, 78);
			textSubAccountName.Name = "textSubAccountName";
			textSubAccountName.Size = new Size(200, 20);
			textSubAccountName.TabIndex = 7;

			gameSelectCombo1.Location = new Point(140, 104);
			gameSelectCombo1.Name = "gameSelectCombo1";
			gameSelectCombo1.Size = new Size(200, 21);
			gameSelectCombo1.TabIndex = 9;

			gameProfileSelectCombo1.Location = new Point(140, 130);
			gameProfileSelectCombo1.Name = "gameProfileSelectCombo1";
			gameProfileSelectCombo1.Size = new Size(200, 21);
			gameProfileSelectCombo1.TabIndex = 11;

			knownGameSelectCombo1.Location = new Point(140, 156);
			knownGameSelectCombo1.Name = "knownGameSelectCombo1";
			knownGameSelectCombo1.Size = new Size(200, 21);
			knownGameSelectCombo1.TabIndex = 13;

			checkMuteBroadcasts.AutoSize = true;
			checkMuteBroadcasts.Location = new Point(6, 186);
			checkMuteBroadcasts.Name = "checkMuteBroadcasts";
			checkMuteBroadcasts.TabIndex = 14;
			checkMuteBroadcasts.Text = "Ignore broadcasts to this Character";
			checkMuteBroadcasts.UseVisualStyleBackColor = true;

			checkVideoFeedViewersPermanent.AutoSize = true;
			checkVideoFeedViewersPermanent.Location = new Point(6, 209);
			checkVideoFeedViewersPermanent.Name = "checkVideoFeedViewersPermanent";
			checkVideoFeedViewersPermanent.TabIndex = 15;
			checkVideoFeedViewersPermanent.Text = "Video FX viewers for this Character are permanent";
			checkVideoFeedViewersPermanent.UseVisualStyleBackColor = true;

			AutoScaleDimensions = new SizeF(6F, 13F);
			Controls.Add(checkVideoFeedViewersPermanent);
			Controls.Add(checkMuteBroadcasts);
			Controls.Add(knownGameSelectCombo1);
			Controls.Add(labelKnownGame);
			Controls.Add(gameProfileSelectCombo1);
			Controls.Add(labelGameProfile);
			Controls.Add(gameSelectCombo1);
			Controls.Add(labelGame);
			Controls.Add(textSubAccountName);
			Controls.Add(labelSubAccountName);
			Controls.Add(textAccountName);
			Controls.Add(labelAccountName);
			Controls.Add(textServerName);
			Controls.Add(labelServerName);
			Controls.Add(textActualName);
			Controls.Add(labelActualName);
			Name = "CharacterLeafPage";
			Size = new Size(350, 235);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}

/*
 * Lets the user build an ordered team of characters for the wizard. A tree lists candidate
 * characters: those already in Program.ToolkitProfile, plus ones auto-detected for the wizard's
 * chosen KnownGame. Selecting a tree node or a list entry fills the edit boxes and combos through
 * ApplyCharacterInfo. AddSpecifiedCharacter turns the boxes into a CharacterInfo and appends it to
 * listBox1, or merges it into an entry with the same display name. listBox1 holds
 * SlotCharacterInfo items numbered from 1, and the SlotCharacters setter renumbers them after
 * every reorder or removal. OnNext copies the list, in slot order, into the wizard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using ISBoxer_Toolkit.Configs;
using System.Linq;
using ISBoxer_Toolkit.Games.WoW;
using ISBoxer_Toolkit.Games.EQ1;
using ISBoxer_Toolkit.Games.EQ2;
using ISBoxer_Toolkit.Games.RIFT;

namespace ISBoxer_Toolkit.Forms.Wizards.QuickSetup41
{
	public class CharactersPage : WizardPage
	{
		/// <summary>
		/// Pairs a 1-based slot number with a CharacterInfo; listBox1 shows it through ToString,
		/// e.g. "Slot 2: " followed by the character's own text. NumSlot is rewritten by the
		/// SlotCharacters setter, so it always matches list position plus one.
		/// </summary>
		class SlotCharacterInfo
		{
			public int NumSlot;
			public CharacterInfo CharacterInfo;
			public SlotCharacterInfo(int nSlot, CharacterInfo ci)
			{
				this.NumSlot = nSlot;
				this.CharacterInfo = ci;
			}
			public override string ToString()
			{
				return "Slot " + NumSlot + ": " + CharacterInfo.ToString();
			}
		}
		/// <summary>
		/// Source of pgGame.KnownGame and pgCharacterSet, and receiver of NumCharacters and
		/// Characters in OnNext.
		/// </summary>
		QuickSetupWizard41 Wizard;
		TreeNode Root;
		/// <summary>
		/// Holds the wizard's accept button while one of the edit boxes has focus, so the matching
		/// Leave handler can put it back.
		/// </summary>
		IButtonControl _AcceptButton;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBattlenet;
		private System.Windows.Forms.Label labelBattlenetAccount;
		private System.Windows.Forms.TextBox textAccount;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textActualName;
		private System.Windows.Forms.TextBox textName;
		private ISBoxer_Toolkit.Controls.GameProfileSelectCombo gameProfileSelectCombo1;
		private System.Windows.Forms.Label labelGame;
		private ISBoxer_Toolkit.Controls.GameSelectCombo gameSelectCombo1;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.ListBox listBox1;
		private ISBoxer_Toolkit.Controls.KnownGameSelectCombo knownGameSelectCombo1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button buttonUp;
		private System.Windows.Forms.Button buttonDown;
		private System.Windows.Forms.LinkLabel linkHelpMe;
		private System.Windows.Forms.Label labelRealmName;
		private System.Windows.Forms.TextBox textRealmName;

		public CharactersPage(QuickSetupWizard41 _Wizard)
		{
			this.Wizard = _Wizard;
			InitializeComponent();

			// The handler is attached before the first RefreshGames call, so any selection change
			// that call raises also fills the profile combo.
			gameSelectCombo1.OnSelectedGameChanged += new EventHandler(gameSelectCombo1_OnSelectedGameChanged);
			gameSelectCombo1.RefreshGames(null);
			this.knownGameSelectCombo1.RefreshGames("");
		}

		/// <summary>
		/// Reloads the profile combo for the newly selected game and picks a default. The first
		/// pass takes the first key containing "skip launcher" or "no patch"; failing that, the
		/// first containing "default profile"; failing that, the first key enumerated. Matching is
		/// case-insensitive through ToLower. Example: with keys "Default Profile" and "Skip
		/// Launcher", the first pass already returns "Skip Launcher". If profiles is null or empty,
		/// pickName stays null. ClearSelection runs first so a profile from the previous game does
		/// not stay selected.
		/// </summary>
		void gameSelectCombo1_OnSelectedGameChanged(object sender, EventArgs e)
		{
			Set selectedGame = this.gameSelectCombo1.SelectedGame;
			this.gameProfileSelectCombo1.ClearSelection();
			if (selectedGame == null)
			{
				this.gameProfileSelectCombo1.ClearGameProfiles();
				return;
			}
			string pickName = null;
			Dictionary<string, Set> profiles = Program.ProfilesFor(selectedGame);
			if (profiles != null)
			{
				//select pickName
				string s_lower;
				foreach (var kvp in profiles)
				{
					s_lower = kvp.Key.ToLower();
					if (s_lower.Contains("skip launcher") || s_lower.Contains("no patch"))
					{
						pickName = kvp.Key;
						break;
					}
				}
				if (pickName == null)
				{
					foreach (var kvp in profiles)
					{
						s_lower = kvp.Key.ToLower();
						if (s_lower.Contains("default profile"))
						{
							pickName = kvp.Key;
							break;
						}
					}
					if (pickName == null)
					{
						foreach (var kvp in profiles)
						{
							pickName = kvp.Key;
							break;
						}
					}
				}
			}
			this.gameProfileSelectCombo1.RefreshGameProfiles(selectedGame, pickName);
		}

		/// <summary>
		/// Runs on every display of the page: it blanks the edit boxes and selections, restricts
		/// both game combos to the wizard's KnownGame, and rebuilds the tree.
		/// </summary>
		public override void OnShow()
		{
			this.listBox1.SelectedIndex = -1;
			this.treeView1.SelectedNode = null;
			this.textAccount.Text = string.Empty;
			this.textActualName.Text = string.Empty;
			this.textBattlenet.Text = string.Empty;
            this.textRealmName.Text = string.Empty;
			this.textName.Text = string.Empty;

			//restrict to the specified KnownGame
			this.knownGameSelectCombo1.RefreshGames(this.Wizard.pgGame.KnownGame);

			string knownGame = Character.GetKnownGameName(this.Wizard.pgGame.KnownGame);
			// Only a name present in Program.Games is passed on; otherwise the combo gets an empty
			// filter.
			if (Program.Games.ContainsKey(knownGame))
			{
				gameSelectCombo1.RefreshGames(knownGame);
			}
			else
			{
				gameSelectCombo1.RefreshGames("");
			}

			// KnownGameEnum.WoW shows and enables the textBattlenet and realm fields. EQ1, EQ2,
			// LOTRO and RIFT keep only the account box. Every other value disables the account box
			// as well.
			switch (this.Wizard.pgGame.KnownGame)
			{
				case KnownGameEnum.WoW:
					textAccount.Enabled = true;
					textBattlenet.Enabled = true;
					textBattlenet.Visible = true;
					labelBattlenetAccount.Visible = true;
					labelRealmName.Visible = true;
                    textRealmName.Enabled = true;
					textRealmName.Visible = true;
					break;
				case KnownGameEnum.EQ1:
				case KnownGameEnum.EQ2:
				case KnownGameEnum.LOTRO:
				case KnownGameEnum.RIFT:
					textAccount.Enabled = true;
					textBattlenet.Enabled = false;
					textBattlenet.Visible = false;
					labelBattlenetAccount.Visible = false;
					labelRealmName.Visible = false;
					textRealmName.Enabled = false;
					textRealmName.Visible = false;
					break;
				default:
					textAccount.Enabled = false;
					textBattlenet.Enabled = false;
					textBattlenet.Visible = false;
					labelBattlenetAccount.Visible = false;
					labelRealmName.Visible = false;
					textRealmName.Enabled = false;
					textRealmName.Visible = false;
					break;
			}

			PopulateCharacterTree();
		}

		/// <summary>
		/// Puts the "From ISBoxer" group ahead of its siblings; every other node is ordered by
		/// String.CompareTo on its text. Example: "From RIFT recent logins" compared with "From
		/// ISBoxer" returns 1, so the ISBoxer group comes first.
		/// </summary>
		private class CharacterTreeNodeSorter : System.Collections.IComparer
		{
			public int Compare(Object x, Object y)
			{
				TreeNode _a = (TreeNode)x;
				TreeNode _b = (TreeNode)y;
				if (_a.Text.Equals("From ISBoxer"))
					return -1;
				if (_b.Text.Equals("From ISBoxer"))
					return 1;
				return _a.Text.CompareTo(_b.Text);
			}
		}
		/// <summary>
		/// Builds Root with a "From ISBoxer" group of PreExisting characters and then one group for
		/// the current KnownGame. The WoW group is added even when nothing is found; the EQ1, EQ2
		/// and RIFT groups only appear when detection returns at least one character. Leaves carry
		/// their data in Tag, while group nodes have no Tag, which is how the click handlers skip
		/// them.
		/// </summary>
		void PopulateCharacterTree()
		{
			this.treeView1.Nodes.Clear();

			Root = new TreeNode("Auto-discovered Characters");
			this.treeView1.Nodes.Add(Root);
			TreeNode nodeISBoxerCharacters = new TreeNode("From ISBoxer");
			Root.Nodes.Add(nodeISBoxerCharacters);

			//existing characters:
			CharacterInfo ci;
			TreeNode ni;
			if (Program.ToolkitProfile.Characters != null)
				foreach (ISBoxer_Toolkit.Configs.Character c in Program.ToolkitProfile.Characters)
				{
					ci = new CharacterInfo()
					{
						PreExisting = true,
						Account = c.AccountName,
                        ServerName = c.ServerName,
						ActualName = c.ActualName,
						DisplayName = c.Name,
						KnownGame = c.KnownGame,
						SubAccount = c.SubAccountName,
						Game = c.Game,
						GameProfile = c.GameProfile
					};
					ni = new TreeNode(ci.DisplayName);
					ni.Tag = ci;
					nodeISBoxerCharacters.Nodes.Add(ni);
				}

			//auto-detected characters:
			TreeNode ncd;
			TreeNode nc;
			CharacterInfo _ci;
			TreeNode _ni;

			//correct profile based on game type!
			if (this.Wizard.pgGame.KnownGame == KnownGameEnum.WoW)
			{
				ncd = new TreeNode("From World of Warcraft");
				Root.Nodes.Add(ncd);
				// Case-insensitive keys put "RealmA" and "realma" under one realm node.
				Dictionary<string, TreeNode> recentRealms = new Dictionary<string, TreeNode>(StringComparer.InvariantCultureIgnoreCase);
				WoWConfig wowc = new WoWConfig();
				wowc.ParseAllWoWFolders();
				List<WoWCharacter> recentChars = wowc.GetAllCharacters();
				if (recentChars != null)
				{
					foreach (var wowChar in recentChars)
					{
						// Entries whose server name is the literal text "(null)" get no node.
						if (wowChar.ServerName != "(null)")
						{
							if (!recentRealms.TryGetValue(wowChar.ServerName, out nc))
							{
								nc = new TreeNode(wowChar.ServerName);
								ncd.Nodes.Add(nc);
								recentRealms.Add(wowChar.ServerName, nc);
							}
							_ci = new CharacterInfo()
							{
								SubAccount = wowChar.AccountName,
								ActualName = wowChar.Name,
								ServerName = wowChar.ServerName,
								DisplayName = wowChar.Name + "-" + wowChar.ServerName,
								KnownGame = KnownGameEnum.WoW
							};
							_ni = new TreeNode(_ci.DisplayName);
							_ni.Tag = _ci;
							nc.Nodes.Add(_ni);
							ncd.Expand();
						}
					}
				}
			}
			else if (this.Wizard.pgGame.KnownGame == KnownGameEnum.EQ1)
			{
				var recentChars = EQ1Config.AutoDetectCharacters();
				if (recentChars != null && recentChars.Count > 0)
				{
					ncd = new TreeNode("From EverQuest");
					Root.Nodes.Add(ncd);
					TreeNode nbTag;
					Dictionary<string, TreeNode> recentServers = new Dictionary<string, TreeNode>(StringComparer.InvariantCultureIgnoreCase);
					foreach (var eqChar in recentChars)
					{
						if (!recentServers.TryGetValue(eqChar.ServerName, out nbTag))
						{
							nbTag = new TreeNode(eqChar.ServerName);
							ncd.Nodes.Add(nbTag);
							recentServers.Add(eqChar.ServerName, nbTag);
						}
						_ni = new TreeNode(eqChar.DisplayName);
						// The handlers read Tag with "as CharacterInfo", so a node only responds
						// to clicks if its tag is of that type.
						_ni.Tag = eqChar;
						nbTag.Nodes.Add(_ni);
					}
					ncd.Expand();
				}
			}
			else if (this.Wizard.pgGame.KnownGame == KnownGameEnum.EQ2)
			{
				var recentChars = EQ2Config.AutoDetectCharacters();
				if (recentChars != null && recentChars.Count > 0)
				{
					ncd = new TreeNode("From EverQuest II");
					Root.Nodes.Add(ncd);
					TreeNode nbTag;
					Dictionary<string, TreeNode> recentServers = new Dictionary<string, TreeNode>(StringComparer.InvariantCultureIgnoreCase);
					foreach (var eqChar in recentChars)
					{
						if (!recentServers.TryGetValue(eqChar.ServerName, out nbTag))
						{
							nbTag = new TreeNode(eqChar.ServerName);
							ncd.Nodes.Add(nbTag);
							recentServers.Add(eqChar.ServerName, nbTag);
						}
						_ni = new TreeNode(eqChar.DisplayName);
						_ni.Tag = eqChar;
						nbTag.Nodes.Add(_ni);
					}
					ncd.Expand();
				}
			}
			else if (this.Wizard.pgGame.KnownGame == KnownGameEnum.RIFT)
			{
				var recentChars = RIFTConfig.AutoDetectCharacters();
				if (recentChars != null && recentChars.Count > 0)
				{
					ncd = new TreeNode("From RIFT recent logins");
					Root.Nodes.Add(ncd);
					foreach (var riftChar in recentChars)
					{
						_ni = new TreeNode(riftChar.DisplayName);
						_ni.Tag = riftChar;
						ncd.Nodes.Add(_ni);
					}
					ncd.Expand();
				}
			}
			// The sorter is set after all nodes exist, and Sort then orders every level of the
			// tree with it.
			treeView1.TreeViewNodeSorter = new CharacterTreeNodeSorter();
			treeView1.Sort();
			Root.Expand();

		}

		public override IWizardPage NextPage
		{
			get { return this.Wizard.pgCharacterSet; }
		}

		/// <summary>
		/// Refuses to leave the page with an empty team. Otherwise it hands over the count and the
		/// CharacterInfo objects in slot order.
		/// </summary>
		public override bool OnNext()
		{
			if (this.listBox1.Items.Count < 1)
			{
				MessageBox.Show("You must add at least one Character before continuing");
				return false;
			}
			this.Wizard.NumCharacters = this.listBox1.Items.Count;
			this.Wizard.Characters = this.Characters;
			return true;
		}

		/// <summary>
		/// Pre-existing characters are applied with forceall, so their empty fields also clear the
		/// boxes. Auto-detected ones only overwrite fields they actually carry.
		/// </summary>
		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			CharacterInfo ci = e.Node.Tag as CharacterInfo;
			if (ci == null)
				return;

			ApplyCharacterInfo(ci, ci.PreExisting);
		}

		/// <summary>
		/// Each Enter/Leave pair makes the Enter key press "Add character to team" while typing in
		/// that box, then restores the wizard's previous accept button.
		/// </summary>
		private void textActualName_Enter(object sender, EventArgs e)
		{
			_AcceptButton = this.Wizard.AcceptButton;
			this.Wizard.AcceptButton = this.buttonAdd;
		}

		private void textActualName_Leave(object sender, EventArgs e)
		{
			this.Wizard.AcceptButton = _AcceptButton;
		}

		/// <summary>
		/// Only typing by the user mirrors the actual name into the display name. Fills from
		/// ApplyCharacterInfo set both boxes on their own.
		/// </summary>
		private void textActualName_TextChanged(object sender, EventArgs e)
		{
			if (this.textActualName.Focused)
				this.textName.Text = textActualName.Text;
		}

		private void textName_Enter(object sender, EventArgs e)
		{
			_AcceptButton = this.Wizard.AcceptButton;
			this.Wizard.AcceptButton = this.buttonAdd;
		}

		private void textName_Leave(object sender, EventArgs e)
		{
			this.Wizard.AcceptButton = _AcceptButton;
		}

		private void textAccount_Enter(object sender, EventArgs e)
		{
			_AcceptButton = this.Wizard.AcceptButton;
			this.Wizard.AcceptButton = this.buttonAdd;
		}

		private void textAccount_Leave(object sender, EventArgs e)
		{
			this.Wizard.AcceptButton = _AcceptButton;
		}


		private void textBattlenet_Enter(object sender, EventArgs e)
		{
			_AcceptButton = this.Wizard.AcceptButton;
			this.Wizard.AcceptButton = this.buttonAdd;
		}

		private void textBattlenet_Leave(object sender, EventArgs e)
		{
			this.Wizard.AcceptButton = _AcceptButton;
		}

		/// <summary>
		/// Casts every list item to SlotCharacterInfo, so only that type may be added to listBox1.
		/// </summary>
		List<CharacterInfo> Characters
		{
			get
			{
				List<CharacterInfo> cis = new List<CharacterInfo>();
				foreach (SlotCharacterInfo sci in listBox1.Items)
				{
					cis.Add(sci.CharacterInfo);
				}
				return cis;
			}
		}
		/// <summary>
		/// The getter copies the items into a new list. The setter clears listBox1 and re-adds the
		/// given items, setting NumSlot to 1..n in order on those same objects; null leaves the
		/// list empty.
		/// </summary>
		List<SlotCharacterInfo> SlotCharacters
		{
			get
			{
				List<SlotCharacterInfo> cis = new List<SlotCharacterInfo>();
				foreach (SlotCharacterInfo sci in listBox1.Items)
				{
					cis.Add(sci);
				}
				return cis;
			}
			set
			{
				listBox1.Items.Clear();
				if (value == null)
					return;
				int nSlot = 1;
				foreach (SlotCharacterInfo ci in value)
				{
					ci.NumSlot = nSlot;
					listBox1.Items.Add(ci);
					nSlot++;
				}
			}
		}
		/// <summary>
		/// The display name must be non-empty and pass Character.IsValidName. The account fields
		/// are then mapped by KnownGame. For WoW, Account comes from textBattlenet, SubAccount from
		/// textAccount and ServerName from the realm box. For RIFT, Account is always taken from
		/// textAccount, even when empty. For other games, Account is the text only when non-empty,
		/// else null. Both a game and a profile must be selected, or nothing is added.
		/// </summary>
		void AddSpecifiedCharacter()
		{
			if (this.textName.Text.Length < 1)
			{
				MessageBox.Show("You must name your Character before adding him!");
				this.textName.Focus();
				return;
			}
			if (!Character.IsValidName(this.textName.Text))
			{
				MessageBox.Show("Please avoid using the following in your Character name: \\ / * : ? \" < > |  and do not use just numbers");
				this.textName.Focus();
				return;
			}

			Set gameObj = this.gameSelectCombo1.SelectedGame;
			Set gameProfile = this.gameProfileSelectCombo1.SelectedProfile;

			CharacterInfo ci = new CharacterInfo()
			{
				ActualName = this.textActualName.Text,
				DisplayName = this.textName.Text,
				KnownGame = this.knownGameSelectCombo1.SelectedGame,
			};
			if (ci.KnownGame == KnownGameEnum.WoW)
			{
				ci.Account = this.textBattlenet.Text;
				ci.SubAccount = this.textAccount.Text;
				ci.ServerName = this.textRealmName.Text;
			}
			else if (ci.KnownGame == KnownGameEnum.RIFT)
			{
				ci.Account = this.textAccount.Text;
				ci.SubAccount = null;
			}
			else if (!string.IsNullOrEmpty(this.textAccount.Text))
			{
				ci.Account = this.textAccount.Text;
				ci.SubAccount = null;
			}
			else
			{
				ci.Account = null;
				ci.SubAccount = null;
			}

			// These are filled before the check below; on failure ci is simply dropped.
			if (gameObj != null)
				ci.Game = gameObj.Name;
			if (gameProfile != null)
				ci.GameProfile = gameProfile.Name;

			if (gameObj == null || gameProfile == null)
			{
				MessageBox.Show("You must select both a Game and Game Profile");
				return;
			}

			// A case-sensitive match on DisplayName updates the existing entry in place and keeps
			// its slot, instead of adding a second one.
			for (int n = 0; n < this.listBox1.Items.Count; n++)
			{
				SlotCharacterInfo sci = this.listBox1.Items[n] as SlotCharacterInfo;
				if (sci.CharacterInfo.DisplayName == ci.DisplayName)
				{
					sci.CharacterInfo.Copy(ci);
					this.listBox1.SelectedIndex = n;
					return;
				}
			}
			// New entries get the next slot number, e.g. with 3 items the new one is slot 4.
			// Selecting it raises SelectedIndexChanged, which reloads the boxes from the stored
			// entry.
			SlotCharacterInfo sci2 = new SlotCharacterInfo(this.listBox1.Items.Count + 1, ci);
			this.listBox1.SelectedIndex = this.listBox1.Items.Add(sci2);
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			AddSpecifiedCharacter();
		}

		/// <summary>
		/// Copies a CharacterInfo into the editor. With forceall true, null or empty values
		/// overwrite the boxes and combos too. With false, they keep whatever the user had for the
		/// missing fields. The realm box is cleared for any non-WoW character. The profile combo is
		/// reloaded for whichever game the game combo ended up selecting, or emptied if none. The
		/// known-game combo is left alone for KnownGameEnum.none unless forced.
		/// </summary>
		private void ApplyCharacterInfo(CharacterInfo ci, bool forceall)
		{
			if (ci == null)
			{
				return;
			}
			if (ci.KnownGame == KnownGameEnum.WoW)
			{
				if (forceall || !string.IsNullOrEmpty(ci.Account))
					textBattlenet.Text = ci.Account;
				textAccount.Text = ci.SubAccount;
			}
			else if (ci.KnownGame == KnownGameEnum.RIFT)
			{
				textAccount.Text = ci.Account;
			}
			else
			{
				if (!string.IsNullOrEmpty(ci.Account))
					textAccount.Text = ci.Account;
				else
				{
					textBattlenet.Text = string.Empty;
					textAccount.Text = string.Empty;
				}
			}
			if (ci.KnownGame == KnownGameEnum.WoW)
			{
				textRealmName.Text = ci.ServerName;
			}
			else
			{
				textRealmName.Text = string.Empty;
			}
			textActualName.Text = ci.ActualName;
			textName.Text = ci.DisplayName;
			if (forceall || !string.IsNullOrEmpty(ci.Game))
			{
				this.gameSelectCombo1.RefreshGames(ci.Game);
				if (forceall || !string.IsNullOrEmpty(ci.GameProfile))
				{
					Set gameObj = this.gameSelectCombo1.SelectedGame;
					this.gameProfileSelectCombo1.ClearSelection();
					if (gameObj == null)
					{
						gameProfileSelectCombo1.ClearGameProfiles();
					}
					else
					{
						gameProfileSelectCombo1.RefreshGameProfiles(gameObj, ci.GameProfile);
					}
				}
			}
			if (forceall || ci.KnownGame != KnownGameEnum.none)
			{
				this.knownGameSelectCombo1.RefreshGames(ci.KnownGame);
			}
		}
		/// <summary>
		/// Selecting a team entry always shows exactly its stored values, because forceall is true.
		/// </summary>
		private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.listBox1.SelectedItem == null)
				return;

			SlotCharacterInfo sci = this.listBox1.SelectedItem as SlotCharacterInfo;
			if (sci == null)
				return;
			CharacterInfo ci = sci.CharacterInfo;
			ApplyCharacterInfo(ci, true);
		}


		/// <summary>
		/// Swaps the selection with the item above it, then reassigns the list to renumber the
		/// slots and reselects the moved item. Example: the item at index 2 (slot 3) moves to index
		/// 1 and is shown as "Slot 2".
		/// </summary>
		private void MoveUp()
		{
			if (this.listBox1.SelectedItem == null)
				return;
			int nIndex = this.listBox1.SelectedIndex;
			if (nIndex > 0)
			{
				List<SlotCharacterInfo> cis = SlotCharacters;
				SlotCharacterInfo ci = cis[nIndex];
				cis[nIndex] = cis[nIndex - 1];
				cis[nIndex - 1] = ci;
				SlotCharacters = cis;
				this.listBox1.SelectedIndex = nIndex - 1;
			}
		}
		/// <summary>
		/// nMax is the last index, so the bottom item cannot move further down.
		/// </summary>
		private void MoveDown()
		{
			if (this.listBox1.SelectedItem == null)
				return;
			int nIndex = this.listBox1.SelectedIndex;
			int nMax = this.listBox1.Items.Count - 1;
			if (nIndex < nMax)
			{
				List<SlotCharacterInfo> cis = SlotCharacters;
				SlotCharacterInfo ci = cis[nIndex];
				cis[nIndex] = cis[nIndex + 1];
				cis[nIndex + 1] = ci;
				SlotCharacters = cis;
				this.listBox1.SelectedIndex = nIndex + 1;
			}
		}
		/// <summary>
		/// Reading and reassigning SlotCharacters renumbers the rest. Example: removing slot 2 of 3
		/// turns the old slot 3 into slot 2.
		/// </summary>
		private void RemoveChar()
		{
			if (this.listBox1.SelectedItem == null)
				return;
			this.listBox1.Items.RemoveAt(this.listBox1.SelectedIndex);

			//renumber slots
			List<SlotCharacterInfo> cis = SlotCharacters;
			SlotCharacters = cis;
		}

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			RemoveChar();
		}

		/// <summary>
		/// Delete removes the selected entry. Alt+Up and Alt+Down reorder it, while plain arrow
		/// keys are left to the list box's own selection movement.
		/// </summary>
		private void listBox1_KeyUp(object sender, KeyEventArgs e)
		{
			if (this.listBox1.SelectedItem == null)
				return;
			switch (e.KeyCode)
			{
				case Keys.Delete:
					RemoveChar();
					break;
				case Keys.Up:
					if ((e.Modifiers & Keys.Alt) != 0)
						MoveUp();
					break;
				case Keys.Down:
					if ((e.Modifiers & Keys.Alt) != 0)
						MoveDown();
					break;
			}
		}

		private void buttonUp_Click(object sender, EventArgs e)
		{
			MoveUp();
		}

		private void buttonDown_Click(object sender, EventArgs e)
		{
			MoveDown();
		}

		/// <summary>
		/// Marks the link as visited and opens the help page with the shell's default handler.
		/// </summary>
		private void linkHelpMe_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.linkHelpMe.LinkVisited = true;
			Process.Start("http://docs.example/wiki/HOWTO:Add_a_Game");
		}

		/// <summary>
		/// Double-clicking a pre-existing character fills the boxes and adds it at once, or updates
		/// the entry with the same display name. Auto-detected characters only fill the boxes.
		/// </summary>
		private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			CharacterInfo ci = e.Node.Tag as CharacterInfo;
			if (ci == null)
				return;

			ApplyCharacterInfo(ci, ci.PreExisting);

			//double-clicking a pre-existing character adds it to the list:
			if (ci.PreExisting)
				AddSpecifiedCharacter();
		}

		private void textRealmName_Enter(object sender, EventArgs e)
		{
			_AcceptButton = this.Wizard.AcceptButton;
			this.Wizard.AcceptButton = this.buttonAdd;
		}

		private void textRealmName_Leave(object sender, EventArgs e)
		{
			this.Wizard.AcceptButton = _AcceptButton;
		}

		/// <summary>
		/// Releases the designer's component container, if one was created, before the base
		/// disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The tab order runs from the tree (1) through the name, account, game
		/// and profile fields (2–8) to the Add button (9), then the team list and its buttons
		/// (10–13); the realm box has 45 and comes after them.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBattlenet = new System.Windows.Forms.TextBox();
			this.labelBattlenetAccount = new System.Windows.Forms.Label();
			this.textAccount = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textActualName = new System.Windows.Forms.TextBox();
			this.textName = new System.Windows.Forms.TextBox();
			this.gameProfileSelectCombo1 = new ISBoxer_Toolkit.Controls.GameProfileSelectCombo();
			this.labelGame = new System.Windows.Forms.Label();
			this.gameSelectCombo1 = new ISBoxer_Toolkit.Controls.GameSelectCombo();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.knownGameSelectCombo1 = new ISBoxer_Toolkit.Controls.KnownGameSelectCombo();
			this.label8 = new System.Windows.Forms.Label();
			this.buttonUp = new System.Windows.Forms.Button();
			this.buttonDown = new System.Windows.Forms.Button();
			this.linkHelpMe = new System.Windows.Forms.LinkLabel();
			this.labelRealmName = new System.Windows.Forms.Label();
			this.textRealmName = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(3, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(270, 20);
			this.label1.TabIndex = 1;
			this.label1.Text = "Which characters will form this team?";
			// 
			// textBattlenet
			// 
			this.textBattlenet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBattlenet.Location = new System.Drawing.Point(497, 89);
			this.textBattlenet.Name = "textBattlenet";
			this.textBattlenet.Size = new System.Drawing.Size(128, 20);
			this.textBattlenet.TabIndex = 5;
			this.textBattlenet.Enter += new System.EventHandler(this.textBattlenet_Enter);
			this.textBattlenet.Leave += new System.EventHandler(this.textBattlenet_Leave);
			// 
			// labelBattlenetAccount
			// 
			this.labelBattlenetAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelBattlenetAccount.AutoSize = true;
			this.labelBattlenetAccount.Location = new System.Drawing.Point(494, 73);
			this.labelBattlenetAccount.Name = "labelBattlenetAccount";
			this.labelBattlenetAccount.Size = new System.Drawing.Size(140, 13);
			this.labelBattlenetAccount.TabIndex = 34;
			this.labelBattlenetAccount.Text = "Battle.net account (optional)";
			// 
			// textAccount
			// 
			this.textAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textAccount.Location = new System.Drawing.Point(497, 50);
			this.textAccount.Name = "textAccount";
			this.textAccount.Size = new System.Drawing.Size(128, 20);
			this.textAccount.TabIndex = 4;
			this.textAccount.Enter += new System.EventHandler(this.textAccount_Enter);
			this.textAccount.Leave += new System.EventHandler(this.textAccount_Leave);
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(503, 34);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(122, 13);
			this.label5.TabIndex = 32;
			this.label5.Text = "Account name (optional)";
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(345, 74);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 13);
			this.label3.TabIndex = 31;
			this.label3.Text = "Display as (in ISBoxer)";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(344, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(115, 13);
			this.label2.TabIndex = 30;
			this.label2.Text = "Actual Character name";
			// 
			// textActualName
			// 
			this.textActualName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textActualName.Location = new System.Drawing.Point(336, 50);
			this.textActualName.Name = "textActualName";
			this.textActualName.Size = new System.Drawing.Size(131, 20);
			this.textActualName.TabIndex = 2;
			this.textActualName.TextChanged += new System.EventHandler(this.textActualName_TextChanged);
			this.textActualName.Enter += new System.EventHandler(this.textActualName_Enter);
			this.textActualName.Leave += new System.EventHandler(this.textActualName_Leave);
			// 
			// textName
			// 
			this.textName.AcceptsReturn = true;
			this.textName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textName.Location = new System.Drawing.Point(336, 90);
			this.textName.Name = "textName";
			this.textName.Size = new System.Drawing.Size(131, 20);
			this.textName.TabIndex = 3;
			this.textName.Enter += new System.EventHandler(this.textName_Enter);
			this.textName.Leave += new System.EventHandler(this.textName_Leave);
			// 
			// gameProfileSelectCombo1
			// 
			this.gameProfileSelectCombo1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.gameProfileSelectCombo1.Location = new System.Drawing.Point(494, 214);
			this.gameProfileSelectCombo1.Name = "gameProfileSelectCombo1";
			this.gameProfileSelectCombo1.SelectedIndex = -1;
			this.gameProfileSelectCombo1.Size = new System.Drawing.Size(147, 21);
			this.gameProfileSelectCombo1.TabIndex = 8;
			// 
			// labelGame
			// 
			this.labelGame.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelGame.AutoSize = true;
			this.labelGame.Location = new System.Drawing.Point(344, 198);
			this.labelGame.Name = "labelGame";
			this.labelGame.Size = new System.Drawing.Size(235, 13);
			this.labelGame.TabIndex = 26;
			this.labelGame.Text = "Inner Space launch \"Game\" and \"Game Profile\"";
			// 
			// gameSelectCombo1
			// 
			this.gameSelectCombo1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.gameSelectCombo1.Location = new System.Drawing.Point(336, 214);
			this.gameSelectCombo1.Name = "gameSelectCombo1";
			this.gameSelectCombo1.Size = new System.Drawing.Size(147, 21);
			this.gameSelectCombo1.TabIndex = 7;
			// 
			// treeView1
			// 
			this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.treeView1.Location = new System.Drawing.Point(21, 51);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(286, 180);
			this.treeView1.TabIndex = 1;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseDoubleClick);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(18, 35);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(249, 13);
			this.label4.TabIndex = 36;
			this.label4.Text = "Select from below to have the boxes filled in for you";
			// 
			// buttonAdd
			// 
			this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAdd.Location = new System.Drawing.Point(398, 243);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(181, 23);
			this.buttonAdd.TabIndex = 9;
			this.buttonAdd.Text = "Add character to team";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// label6
			// 
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(18, 262);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(258, 13);
			this.label6.TabIndex = 39;
			this.label6.Text = "The following characters currently make up this team:";
			// 
			// buttonRemove
			// 
			this.buttonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRemove.Location = new System.Drawing.Point(494, 363);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(75, 23);
			this.buttonRemove.TabIndex = 13;
			this.buttonRemove.Text = "Remove";
			this.buttonRemove.UseVisualStyleBackColor = true;
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// listBox1
			// 
			this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Location = new System.Drawing.Point(21, 278);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(467, 108);
			this.listBox1.TabIndex = 10;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			this.listBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listBox1_KeyUp);
			// 
			// knownGameSelectCombo1
			// 
			this.knownGameSelectCombo1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.knownGameSelectCombo1.Location = new System.Drawing.Point(336, 170);
			this.knownGameSelectCombo1.Name = "knownGameSelectCombo1";
			this.knownGameSelectCombo1.Size = new System.Drawing.Size(305, 21);
			this.knownGameSelectCombo1.TabIndex = 6;
			// 
			// label8
			// 
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(345, 154);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(128, 13);
			this.label8.TabIndex = 43;
			this.label8.Text = "Configure based on game";
			// 
			// buttonUp
			// 
			this.buttonUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonUp.Location = new System.Drawing.Point(504, 278);
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.Size = new System.Drawing.Size(56, 23);
			this.buttonUp.TabIndex = 11;
			this.buttonUp.Text = "Up";
			this.buttonUp.UseVisualStyleBackColor = true;
			this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
			// 
			// buttonDown
			// 
			this.buttonDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDown.Location = new System.Drawing.Point(504, 307);
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.Size = new System.Drawing.Size(56, 23);
			this.buttonDown.TabIndex = 12;
			this.buttonDown.Text = "Down";
			this.buttonDown.UseVisualStyleBackColor = true;
			this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
			// 
			// linkHelpMe
			// 
			this.linkHelpMe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.linkHelpMe.AutoSize = true;
			this.linkHelpMe.Location = new System.Drawing.Point(592, 198);
			this.linkHelpMe.Name = "linkHelpMe";
			this.linkHelpMe.Size = new System.Drawing.Size(49, 13);
			this.linkHelpMe.TabIndex = 44;
			this.linkHelpMe.TabStop = true;
			this.linkHelpMe.Text = "Help me!";
			this.linkHelpMe.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHelpMe_LinkClicked);
			// 
			// labelRealmName
			// 
			this.labelRealmName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelRealmName.AutoSize = true;
			this.labelRealmName.Location = new System.Drawing.Point(344, 113);
			this.labelRealmName.Name = "labelRealmName";
			this.labelRealmName.Size = new System.Drawing.Size(112, 13);
			this.labelRealmName.TabIndex = 46;
			this.labelRealmName.Text = "Realm name (optional)";
			// 
			// textRealmName
			// 
			this.textRealmName.AcceptsReturn = true;
			this.textRealmName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textRealmName.Location = new System.Drawing.Point(336, 128);
			this.textRealmName.Name = "textRealmName";
			this.textRealmName.Size = new System.Drawing.Size(131, 20);
			this.textRealmName.TabIndex = 45;
			this.textRealmName.Enter += new System.EventHandler(this.textRealmName_Enter);
			this.textRealmName.Leave += new System.EventHandler(this.textRealmName_Leave);
			// 
			// CharactersPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.labelRealmName);
			this.Controls.Add(this.textRealmName);
			this.Controls.Add(this.linkHelpMe);
			this.Controls.Add(this.buttonDown);
			this.Controls.Add(this.buttonUp);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.knownGameSelectCombo1);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.buttonRemove);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBattlenet);
			this.Controls.Add(this.labelBattlenetAccount);
			this.Controls.Add(this.textAccount);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textActualName);
			this.Controls.Add(this.textName);
			this.Controls.Add(this.gameProfileSelectCombo1);
			this.Controls.Add(this.labelGame);
			this.Controls.Add(this.gameSelectCombo1);
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.label1);
			this.Name = "CharactersPage";
			this.Size = new System.Drawing.Size(652, 397);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

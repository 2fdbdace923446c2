/*
 * A modal quick setup wizard that first makes sure Inner Space game configuration has loaded and
 * has at least one game. It then builds six pages that all share this wizard and starts on the
 * game page. On finish, QSW42Generator turns the wizard's state into a character set, which is
 * added to the toolkit profile and returned to the caller of Launch. A key for the chosen game is
 * then passed to WikiChick. Pages read shared state such as Characters, Computer and the other
 * page properties through this wizard instance.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Forms.Wizards.QuickSetup41;

namespace ISBoxer_Toolkit.Forms.Wizards.QuickSetup41
{

	public class QuickSetupWizard41 : Wizard
	{
		public int NumCharacters { get; set; }

		/// <summary>
		/// Characters entered in the wizard; CPUStrategyPage turns each entry into a slot, and null
		/// means no slots.
		/// </summary>
		public List<CharacterInfo> Characters { get; set; }

		/// <summary>
		/// Hidden from the designer serializer so the form designer does not write these
		/// runtime-only values into generated code.
		/// </summary>
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Computer Computer { get; private set; }

		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public CharacterSet GeneratedCharacterSet { get; private set; }

		public GamePage pgGame { get; private set; }

		public CharactersPage pgCharacters { get; private set; }

		public CharacterSetPage pgCharacterSet { get; private set; }

		public ConfigStylePage42 pgConfigStyle { get; private set; }

		public CPUStrategyPage pgCPUStrategy { get; private set; }

		public WindowLayoutv2Page3 pgWindowLayout { get; private set; }

		/// <summary>
		/// Launch returns null when it refuses to open, and also when the wizard closes without a
		/// finished set.
		/// </summary>
		public static CharacterSet Launch()
		{
			return QuickSetupWizard41.Launch(null);
		}

		public static CharacterSet Launch(Computer computer)
		{
			// The main page must finish its current edit before the wizard may change the profile;
			// if it cannot, nothing else happens.
			if (!Program.MainForm.MainPage.FinishCurrentPage ()) {
				MessageBox.Show (Localizers.Messages.FinishFirst);
				return null;
			}
			Program.MainForm.MainPage.ClearCurrentPage ();

			// Configuration is reloaded on each launch, so games added in Inner Space since the
			// last load are seen.
			Program.ReloadGameConfiguration ();
			var games = Program.Games;
			// A null game list gets one of three messages depending on which files exist; the
			// middle case shows its message and falls through to the shared return null.
			if (games == null) {
				if (File.Exists (Program.ISPath + "\\innerspace.exe")) {
					if (!File.Exists (Program.ISPath + "\\GameConfiguration.XML")) {
						MessageBox.Show ("Inner Space game configuration could not be loaded from " + Program.ISPath + "\\GameConfiguration.XML (the file does not exist); Inner Space does not appear to have been launched. Please run Inner Space!");
						return null;
					} else {
						MessageBox.Show ("Inner Space game configuration could not be loaded from " + Program.ISPath + "\\GameConfiguration.XML; The file does exist but is either invalid XML or is not accessible.");
					}
				} else {
					MessageBox.Show ("Inner Space game configuration could not be loaded; InnerSpace.exe not found in " + Program.ISPath + ". Please make sure Inner Space is installed and fix the path through ISBoxer.");
				}
				return null;
			}
			if (games.Count == 0) {
				MessageBox.Show ("Inner Space does not appear to have any games configured. Please right click the Inner Space icon in the system tray, and select Add Game.");
				return null;
			}

			// The wizard is disposed once the dialog closes, after GeneratedCharacterSet has been
			// read.
			using (var wizard = new QuickSetupWizard41 (computer)) {
				wizard.ShowDialog ();
				Program.MainForm.MainPage.ResetTree ();
				// GeneratedCharacterSet is set only in OnFinish, so a cancelled dialog returns
				// null.
				return wizard.GeneratedCharacterSet;
			}
		}

		/// <summary>
		/// Protected, so callers go through Launch and its checks.
		/// </summary>
		protected QuickSetupWizard41 (Computer computer)
		{
			this.Computer = computer;

			// Every page gets this wizard, which is how CPUStrategyPage finds pgGame,
			// pgCharacterSet and pgConfigStyle.
			pgCharacters = new CharactersPage (this);
			pgCharacterSet = new CharacterSetPage (this);
			pgGame = new GamePage (this);
			pgWindowLayout = new WindowLayoutv2Page3 (this);
			pgCPUStrategy = new CPUStrategyPage (this);
			pgConfigStyle = new ConfigStylePage42 (this);

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(284, 71);
			this.Name = "QuickSetupWizard";
			this.Text = Localizers.Wizards.QuickSetupWizard;

			this.FirstPage = pgGame;
			// All six pages are passed so one size fits each of them.
			this.SetPageSize (pgGame, pgCharacters, pgCharacterSet, pgWindowLayout, pgConfigStyle, pgCPUStrategy);
		}

		/// <summary>
		/// Picks a key of the form game prefix plus ":Quick_Setup_Wizard_completed". The prefix
		/// follows the enum name except for POE and PoTBS, whose casing differs, and any game not
		/// listed gets the plain key.
		/// </summary>
		private void VisitOnCompletedPage ()
		{
			switch (this.pgGame.KnownGame) {
			case KnownGameEnum.ArcheAge:
				Program.MainForm.MainPage.WikiChick ("ArcheAge:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.AoW:
				Program.MainForm.MainPage.WikiChick ("AoW:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.Aion:
				Program.MainForm.MainPage.WikiChick ("Aion:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.Allods:
				Program.MainForm.MainPage.WikiChick ("Allods:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.Anarchy:
				Program.MainForm.MainPage.WikiChick ("Anarchy:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.Atlantica:
				Program.MainForm.MainPage.WikiChick ("Atlantica:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.CO:
				Program.MainForm.MainPage.WikiChick ("CO:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.DAoC:
				Program.MainForm.MainPage.WikiChick ("DAoC:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.Devilian:
				Program.MainForm.MainPage.WikiChick ("Devilian:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.D3:
				Program.MainForm.MainPage.WikiChick ("D3:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.Drakensang:
				Program.MainForm.MainPage.WikiChick ("Drakensang:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.DDO:
				Program.MainForm.MainPage.WikiChick ("DDO:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.ESO:
				Program.MainForm.MainPage.WikiChick ("ESO:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.EQ1:
				Program.MainForm.MainPage.WikiChick ("EQ1:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.EQ2:
				Program.MainForm.MainPage.WikiChick ("EQ2:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.EVE:
				Program.MainForm.MainPage.WikiChick ("EVE:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.FFXIV:
				Program.MainForm.MainPage.WikiChick ("FFXIV:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.GW:
				Program.MainForm.MainPage.WikiChick ("GW:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.GW2:
				Program.MainForm.MainPage.WikiChick ("GW2:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.HotS:
				Program.MainForm.MainPage.WikiChick ("HotS:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.LOTRO:
				Program.MainForm.MainPage.WikiChick ("LOTRO:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.Minecraft:
				Program.MainForm.MainPage.WikiChick ("Minecraft:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.MH:
				Program.MainForm.MainPage.WikiChick ("MH:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.NW:
				Program.MainForm.MainPage.WikiChick ("NW:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.PoE:
				Program.MainForm.MainPage.WikiChick ("POE:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.Perpetuum:
				Program.MainForm.MainPage.WikiChick ("Perpetuum:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.POTBS:
				Program.MainForm.MainPage.WikiChick ("PoTBS:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.PS2:
				Program.MainForm.MainPage.WikiChick ("PS2:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.WO:
				Program.MainForm.MainPage.WikiChick ("WO:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.RoM:
				Program.MainForm.MainPage.WikiChick ("RoM:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.RIFT:
				Program.MainForm.MainPage.WikiChick ("RIFT:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.RotMG:
				Program.MainForm.MainPage.WikiChick ("RotMG:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.Skyforge:
				Program.MainForm.MainPage.WikiChick ("Skyforge:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.STO:
				Program.MainForm.MainPage.WikiChick ("STO:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.SWTOR:
				Program.MainForm.MainPage.WikiChick ("SWTOR:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.Terraria:
				Program.MainForm.MainPage.WikiChick ("Terraria:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.UO:
				Program.MainForm.MainPage.WikiChick ("UO:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.Wakfu:
				Program.MainForm.MainPage.WikiChick ("Wakfu:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.WildStar:
				Program.MainForm.MainPage.WikiChick ("WildStar:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.WoT:
				Program.MainForm.MainPage.WikiChick ("WoT:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.WoW:
				Program.MainForm.MainPage.WikiChick ("WoW:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.AC1:
				Program.MainForm.MainPage.WikiChick ("AC1:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.AC2:
				Program.MainForm.MainPage.WikiChick ("AC2:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.Swordsman:
				Program.MainForm.MainPage.WikiChick ("Swordsman:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.SK:
				Program.MainForm.MainPage.WikiChick ("SK:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.ToS:
				Program.MainForm.MainPage.WikiChick ("ToS:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.Trove:
				Program.MainForm.MainPage.WikiChick ("Trove:Quick_Setup_Wizard_completed");
				break;
			case KnownGameEnum.TSW:
				Program.MainForm.MainPage.WikiChick ("TSW:Quick_Setup_Wizard_completed");
				break;
			default:
				Program.MainForm.MainPage.WikiChick ("Quick_Setup_Wizard_completed");
				break;
			}
		}

		/// <summary>
		/// Runs the generator over the whole wizard. If it yields no character set, the method
		/// returns before base.OnFinish, so nothing is added and GeneratedCharacterSet stays null.
		/// </summary>
		public override void OnFinish ()
		{
			QSW42Generator generator = new QSW42Generator (this);
			generator.Generate ();
			var characterSet = generator.CharacterSet;
			if (characterSet == null) {
				return;
			}

			// The set is added to the profile before DelayedLoad and ResetTree, so both see the
			// new entry.
			Program.ToolkitProfile.CharacterSets.Add (characterSet);
			Program.DelayedLoad ();
			Program.MainForm.MainPage.ResetTree ();
			this.GeneratedCharacterSet = characterSet;
			base.OnFinish();

			// Called last, after the set is stored and base.OnFinish has run.
			VisitOnCompletedPage ();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(276, 63);
			this.Name = "QuickSetupWizard";
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}

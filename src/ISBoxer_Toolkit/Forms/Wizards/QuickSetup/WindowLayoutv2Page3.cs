/*
 * Feeds a window layout generator to a style picker control, so the user can choose a layout style
 * with a live preview. Each showing calls UpdatePreview, which rebuilds the character set through
 * GenerateCharacterSet. The first showing creates the generator with screens taken from the
 * computer's stored screen set or from the local monitors. Later showings keep the generator but
 * replace its character set, and replace its screens when the computer has a screen set. The page
 * subscribes to the generator's OnScreensEdited so that screen edits run the whole update again.
 * NextPage routes by host wizard and processor count, and OnNext requires a selected style only
 * under the window layout wizard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Forms.Wizards.WindowLayoutWizard;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Forms.Wizards.QuickSetup
{
    internal partial class WindowLayoutv2Page3 : WizardPage
    {
        /// <summary>
        /// Host wizard. The typed properties below cast it with "as", so at most one of them is
        /// non-null.
        /// </summary>
        private Wizard Wizard;

        private QuickSetupWizard QuickSetupWizard
        {
            get { return Wizard as QuickSetupWizard; }
        }

        private WindowLayoutWizard.WindowLayoutWizard WindowLayoutWizard
        {
            get { return Wizard as WindowLayoutWizard.WindowLayoutWizard; }
        }

        public WindowLayoutv2Page3(Wizard wizard)
        {
            this.Wizard = wizard;

            InitializeComponent();
        }

        public override void OnShow()
        {
            UpdatePreview();
            base.OnShow();
        }

        private void UpdatePreview()
        {
            var wlg = windowLayoutStylesControl1.WindowLayoutGenerator;

            var newCharacterSet = GenerateCharacterSet();
            // First showing: no generator yet, so one is created together with its screen set.
            if (wlg == null)
            {
                UserScreenSet newUserScreenSet;
                // Prefers the screens stored on the chosen computer and falls back to every
                // monitor attached to this machine.
                if (newCharacterSet.Computer != null && newCharacterSet.Computer.ScreenSet != null)
                {
                    newUserScreenSet = new UserScreenSet(newCharacterSet.Computer.ScreenSet);
                }
                else
                {
                    newUserScreenSet = new UserScreenSet(Screen.AllScreens);
                }
                wlg = new WindowLayoutGenerator(newCharacterSet, newUserScreenSet);
                wlg.OnScreensEdited += wlg_OnScreensEdited;
            }
            else
            {
                // The handler is removed and then added back, so each update leaves it attached
                // once instead of stacking one more subscription per call. Anything thrown by the
                // removal is ignored.
                try
                {
                    wlg.OnScreensEdited -= wlg_OnScreensEdited;
                }
                catch
                {
                }
                wlg.CharacterSet = newCharacterSet;
                // The screen set is replaced only when the computer has one. Otherwise the
                // generator keeps its current UserScreenSet. ScreensChanged is called after the
                // new set is assigned.
                if (newCharacterSet.Computer != null && newCharacterSet.Computer.ScreenSet != null)
                {
                    wlg.UserScreenSet = new UserScreenSet(newCharacterSet.Computer.ScreenSet);
                    wlg.ScreensChanged();
                }
                wlg.OnScreensEdited += wlg_OnScreensEdited;
            }
            // The generator is assigned before the control's UpdatePreview so the preview is drawn
            // from the updated generator.
            windowLayoutStylesControl1.WindowLayoutGenerator = wlg;
            windowLayoutStylesControl1.UpdatePreview();

        }

        /// <summary>
        /// Screen edits re-run the full update, which also rebuilds the character set from the
        /// wizard's current characters.
        /// </summary>
        private void wlg_OnScreensEdited(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        /// <summary>
        /// Quick setup builds a new set, reusing profile characters found by display name and
        /// overwriting their actual name and account fields, or creating new ones whose ActualName
        /// is set only when it differs from the display name. The window layout wizard returns its
        /// existing set, and any other host gets null.
        /// </summary>
        private CharacterSet GenerateCharacterSet()
        {
            if (QuickSetupWizard != null)
            {
                CharacterSet cs = new CharacterSet();
                cs.Computer = QuickSetupWizard.Computer;

                cs.Name = QuickSetupWizard.pgCharacterSet.CharacterSetName;

                cs.Slots = new List<CharacterSet.Slot>();
                Character newtoon;
                CharacterSet.Slot newSlot;
                foreach (var character in QuickSetupWizard.Characters)
                {
                    newtoon = Program.ToolkitProfile.FindCharacter(character.DisplayName);
                    if (newtoon != null)
                    {
                        newtoon.ActualName = character.ActualName;
                        newtoon.AccountName = character.Account;
                        newtoon.SubAccountName = character.SubAccount;
                    }
                    else
                    {
                        newtoon = new Character();
                        newtoon.Name = character.DisplayName;
                        newtoon.AccountName = character.Account;
                        newtoon.SubAccountName = character.SubAccount;
                        if (!character.ActualName.Equals(character.DisplayName))
                        {
                            newtoon.ActualName = character.ActualName;
                        }
                    }
                    newSlot = new CharacterSet.Slot();
                    newSlot.CharacterSet = cs;
                    newSlot.Character = newtoon;
                    cs.Slots.Add(newSlot);

                }
                return cs;
            }
            else if (WindowLayoutWizard != null)
            {
                return WindowLayoutWizard.pgCharacterSet.CharacterSet;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// In quick setup, the CPU strategy page follows when more than one processor is reported.
        /// Local processors are checked only when no computer is chosen. Example: a chosen computer
        /// with ProcessorCount 1 skips to the key map pages even if this machine has 8 processors.
        /// WoW gets its own key map page. In the window layout wizard the name page follows.
        /// </summary>
        public override IWizardPage NextPage
        {
            get
            {
                if (QuickSetupWizard != null)
                {
                    if (QuickSetupWizard.Computer != null)
                    {
                        if (QuickSetupWizard.Computer.ProcessorCount > 1)
                        {
                            return QuickSetupWizard.pgCPUStrategy;
                        }
                    }
                    else if (Environment.ProcessorCount > 1)
                    {
                        return QuickSetupWizard.pgCPUStrategy;
                    }
                    KnownGameEnum kge = QuickSetupWizard.pgGame.KnownGame;
                    if (kge == KnownGameEnum.WoW)
                    {
                        return QuickSetupWizard.pgWoWKeyMaps;
                    }
                    return QuickSetupWizard.pgKeyMaps;
                }
                else if (WindowLayoutWizard != null)
                {
                    return WindowLayoutWizard.pgName;
                }
                else
                {
                    return base.NextPage;
                }
            }
        }

        /// <summary>
        /// Only the window layout wizard blocks on a missing selection; quick setup moves on even
        /// when no style is chosen.
        /// </summary>
        public override bool OnNext()
        {
            if (WindowLayoutWizard != null)
            {
                if (GetWindowLayout() == null)
                {
                    MessageBox.Show("Please select a Window Layout style before continuing!");
                    windowLayoutStylesControl1.Select();
                    return false;
                }
            }
            return base.OnNext();

        }

        public WindowLayout GetWindowLayout()
        {
            return windowLayoutStylesControl1.SelectedWindowLayout;
        }

        /// <summary>
        /// Opens the help page with Process.Start, passing the link to the shell.
        /// </summary>
        private void linkLabelHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://help.example/wiki/Window_Layout_generator");
        }
    }

}

/*
 * Lets the user choose a window layout style with a live preview inside the QuickSetupWizard41
 * flow or the window layout wizard. Each showing calls UpdatePreview, which builds a character set
 * from the host wizard and creates a window layout generator or refreshes the existing one. The
 * generator's OnScreensEdited is wired back to UpdatePreview, so screen edits rebuild the preview.
 * The description pane of the style control is pinned to 175 pixels after showing, after resizing
 * and after any splitter move. NextPage routes to CPU strategy or config style by processor count,
 * and OnNext requires a selected style under the window layout wizard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Forms.Wizards.WindowLayoutWizard;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Forms.Wizards.QuickSetup41
{
    public partial class WindowLayoutv2Page3 : WizardPage
    {
        /// <summary>
        /// Host wizard. Both typed properties below cast it with "as", so at most one of them is
        /// non-null.
        /// </summary>
        private Wizard Wizard;

        private QuickSetupWizard41 QuickSetupWizard
        {
            get { return Wizard as QuickSetupWizard41; }
        }

        private WindowLayoutWizard.WindowLayoutWizard WindowLayoutWizard
        {
            get { return Wizard as WindowLayoutWizard.WindowLayoutWizard; }
        }

        public WindowLayoutv2Page3(Wizard wizard)
            : base()
        {
            this.Wizard = wizard;
            InitializeComponent();
            // Hooks the splitter inside the styles control, so a drag by the user is answered by
            // resetting the pane height.
            windowLayoutStylesControl1.splitContainer1.SplitterMoved += splitContainer1_SplitterMoved;
        }

        void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Dragging the splitter changes the pane size, and this handler immediately sets the
            // height back to 175.
            windowLayoutStylesControl1.DescriptionPaneHeight = 175;
        }

        public override void OnShow()
        {
            UpdatePreview();

            // Set after UpdatePreview, so the fixed height is the last layout change made on
            // showing.
            windowLayoutStylesControl1.DescriptionPaneHeight = 175;
            base.OnShow();
        }

        /// <summary>
        /// The base handling runs first, then the height is reapplied, so a resize of the page also
        /// ends with the pane at 175.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            windowLayoutStylesControl1.DescriptionPaneHeight = 175;
        }

        private void UpdatePreview()
        {
            var wlg = windowLayoutStylesControl1.WindowLayoutGenerator;

            var newCharacterSet = GenerateCharacterSet();
            // First showing: creates the generator, using the computer's stored screens when
            // present and otherwise every local monitor.
            if (wlg == null)
            {
                UserScreenSet newUserScreenSet;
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
                // Removing the handler before adding it again keeps exactly one subscription
                // however often the update runs. Errors from the removal are ignored.
                try
                {
                    wlg.OnScreensEdited -= wlg_OnScreensEdited;
                }
                catch
                {
                }
                // Later showings replace only the character set. The generator keeps the screen
                // set it already holds, even if the chosen computer has since changed.
                wlg.CharacterSet = newCharacterSet;
                wlg.OnScreensEdited += wlg_OnScreensEdited;
            }
            // Assigned before the control redraws, so the preview reflects the current generator.
            windowLayoutStylesControl1.WindowLayoutGenerator = wlg;
            windowLayoutStylesControl1.UpdatePreview();

        }

        /// <summary>
        /// A screen edit re-runs the whole update, including rebuilding the character set.
        /// </summary>
        private void wlg_OnScreensEdited(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        /// <summary>
        /// Quick setup yields a new set. Profile characters found by display name are reused with
        /// their actual name and account fields overwritten, and new characters get ActualName only
        /// when it differs from the display name. The window layout wizard returns its existing
        /// set, and any other host gets null.
        /// </summary>
        private CharacterSet GenerateCharacterSet()
        {
            if (QuickSetupWizard != null)
            {
                CharacterSet cs = new CharacterSet();
                cs.Computer = QuickSetupWizard.Computer;

                cs.Name = QuickSetupWizard.pgCharacterSet.CharacterSetName;

                cs.Slots = new List<CharacterSet.Slot>();
                // A null character list produces a set with an empty Slots list instead of
                // failing.
                if (QuickSetupWizard.Characters != null)
                {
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
        /// In quick setup, the CPU strategy page follows when more than one processor is reported,
        /// and local processors are counted only when no computer is chosen. Example: a chosen
        /// computer reporting 1 processor goes to the config style page even on an 8-processor
        /// machine. In the window layout wizard, the name page follows.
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
                    return QuickSetupWizard.pgConfigStyle;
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
        /// Only the window layout wizard requires a selection. The message is shown and focus
        /// returns to the picker, and returning false keeps the wizard on this page.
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

        /// <summary>
        /// Returns the control's current selection, which starts as null from the designer setup.
        /// </summary>
        public WindowLayout GetWindowLayout()
        {
            return windowLayoutStylesControl1.SelectedWindowLayout;
        }

        private void linkLabelHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://help.example/wiki/Window_Layout_generator");
        }
    }

}

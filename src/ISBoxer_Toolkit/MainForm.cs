/*
 * Main window logic. It connects the menu built in the designer to profile, wizard, export and
 * help actions. It also keeps the menu captions and the multi-computer export item in step with
 * events from the localizer and the multi-PC beacon, moving those callbacks onto the UI thread.
 * Most actions that change or export the profile first call FinishCurrentPage on the main page and
 * stop if it returns false; afterwards they refresh the tree with ResetAllChanges or ResetTree. A
 * one-line read-only rich text box acts as a status bar: SetStatusText fills it and records a link
 * target that the link-click handler opens when no fixed prefix matches. Closing the window asks
 * the current page to finish, then stores the splitter position and window placement in the global
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using ISBoxer_Toolkit.Utils;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Pages.Leaf;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.TreeNodes;
using ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard;
using ISBoxer_Toolkit.Forms.Wizards.WindowLayoutWizard;
using ISBoxer_Toolkit.Forms.Wizards.VirtualFileWizard;
using ISBoxer_Toolkit.Forms.Wizards.CPUStrategyWizard;
using ISBoxer_Toolkit.Forms.Wizards.QuickSetup41;


namespace ISBoxer_Toolkit
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// InitializeComponent must run first, because every later line uses controls it creates.
        /// The designer's welcome text is then replaced with one that carries the current build
        /// number, and the link-click handler is attached here rather than in the designer.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            this.richTextBox1.Text = "Welcome to ISBoxer " + ISBoxerVersionInfo.CurrentVersion.BuildNumber.ToString();
            this.richTextBox1.LinkClicked += new LinkClickedEventHandler(richTextBox1_LinkClicked);
            
            // The all-computers export item is visible only if the beacon has already started;
            // later changes arrive through OnComputersChanged.
            exportAllToInnerSpaceOnAllPCsToolStripMenuItem.Visible = MultiPCBeacon.Instance.Started;
            MultiPCBeacon.Instance.OnComputersChanged += new EventHandler(Instance_OnComputersChanged);

            // Subscribing first and then calling PreferredLocalizerChanged once applies the
            // current language at startup, so the menus do not keep the designer's fixed text
            // until the language changes.
            Localizers.Instance.PreferredLocalizerChanged += new EventHandler(Instance_PreferredLocalizerChanged);
            PreferredLocalizerChanged();

        }
        private delegate void PreferredLocalizerChangedDelegate();
        /// <summary>
        /// Rewrites the menu captions from the localizer tables. The event may be raised off the UI
        /// thread, so the method calls itself again through Invoke, which blocks the caller until
        /// the captions are updated. Only the items listed here are localized: the help entries,
        /// Edit Input Devices and the all-computers export keep their designer text.
        /// </summary>
        private void PreferredLocalizerChanged()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new PreferredLocalizerChangedDelegate(PreferredLocalizerChanged));
                return;
            }
            fileToolStripMenuItem.Text = Localizers.Menus.File;
            this.wizardsToolStripMenuItem.Text = Localizers.Menus.Wizards;
            this.helpToolStripMenuItem.Text = Localizers.Menus.Help;

            this.openToolStripMenuItem.Text = Localizers.Menus.Open;
            this.saveToolStripMenuItem.Text = Localizers.Menus.Save;
            this.saveAsToolStripMenuItem.Text = Localizers.Menus.SaveAs;

            this.exportAllToInnerSpaceToolStripMenuItem.Text = Localizers.Menus.ExportToIS;
            // This caption is built from a generic copy phrase plus a localized term, not taken
            // from a fixed string.
            this.copyISBoxerToolkitProfileToClipboardToolStripMenuItem.Text = Localizers.Menus.CopyTerm(Localizers.Terms.ISBoxerToolkitProfile);

            this.quickSetupWizardToolStripMenuItem.Text = Localizers.Wizards.QuickSetupWizard;
            this.cPUStrategyToolStripMenuItem.Text = Localizers.Wizards.CPUStrategyWizard;
            this.mappedKeyToolStripMenuItem.Text = Localizers.Wizards.MappedKeyWizard;
            this.windowLayoutToolStripMenuItem.Text = Localizers.Wizards.WindowLayoutWizard;
            this.virtualFileToolStripMenuItem.Text = Localizers.Wizards.VirtualFileWizard;

            this.newISBoxerToolkitProfileToolStripMenuItem.Text = Localizers.Menus.Clear;

            this.eToolStripMenuItem.Text = Localizers.Menus.Exit;
        }
        void Instance_PreferredLocalizerChanged(object sender, EventArgs e)
        {
            PreferredLocalizerChanged();
        }
        delegate void ComputersChangedDelegate();
        /// <summary>
        /// Uses the same Invoke pattern as PreferredLocalizerChanged. Visibility is read again from
        /// the beacon's Started flag; the event arguments are not used.
        /// </summary>
        void ComputersChanged()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ComputersChangedDelegate(ComputersChanged));
                return;
            }
            exportAllToInnerSpaceOnAllPCsToolStripMenuItem.Visible = MultiPCBeacon.Instance.Started;
        }
        void Instance_OnComputersChanged(object sender, EventArgs e)
        {
            ComputersChanged();
        }


        /// <summary>
        /// Target of the most recent link passed to SetStatusText. It starts empty and keeps its
        /// value until a later call supplies both a link and a description.
        /// </summary>
        private string status_link = String.Empty;

        /// <summary>
        /// Links are matched on the start of their displayed text, checked in order. A few fixed
        /// prefixes open fixed pages, and the two chat-room prefixes reuse the chat menu handler
        /// with null event args. Any other link falls through to status_link. So a link whose text
        /// starts with the forums prefix opens the fixed forum page, whatever target SetStatusText
        /// stored.
        /// </summary>
        private void richTextBox1_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            if (e.LinkText.StartsWith("ISBoxer Live!"))
            {
                Process.Start("http://multibox.example/multiboxing/streams");
            }
            else
            {
                if (e.LinkText.StartsWith("ISBoxer Chat Room") || e.LinkText.StartsWith("#isboxer"))
                {
                    this.iSBoxerChatRoomToolStripMenuItem_Click(sender, null);
                }
                else
                {
                    if (e.LinkText.StartsWith("ISBoxer Forums"))
                    {
                        Process.Start("http://multibox.example/forum");
                    }
                    else
                    {
                        if (e.LinkText.StartsWith("FanSite.example"))
                        {
                            Process.Start("http://fansite.example");
                        }
                        else
                        {
                            Process.Start(this.status_link);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exposes the designer's main page, so other code can reach its tree and current page
        /// through Program.MainForm.
        /// </summary>
        public MainPage MainPage
        {
            get
            {
                return this.mainPage1;
            }
        }

        public void CollapseSelectedNode()
        {
            // SelectedNode is null when nothing in the tree is selected, and then nothing is
            // collapsed.
            TreeNode n = MainPage.Tree.SelectedNode;
            if (n != null)
                n.Collapse();
        }

        /// <summary>
        /// Closing is cancelled if the current page does not finish. Otherwise the page is cleared
        /// before the splitter distance and window placement are recorded. The null guard covers a
        /// close before the page exists. Exceptions thrown while clearing or recording are
        /// swallowed, so they do not stop the window from closing.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.mainPage1 == null)
                return;
            if (!this.mainPage1.FinishCurrentPage())
            {
                e.Cancel = true;
                return;
            }
            try
            {
                this.mainPage1.ClearCurrentPage();
                Program.GlobalSettings.LastMainSplitter = this.MainPage.SplitterDistance;
                Program.GlobalSettings.LastWindowPlacement = WindowPlacement.GetWindowPlacement(this);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Shows the clear dialog and, on OK, either wipes the whole profile or empties each ticked
        /// category. SaveOnExit is turned off and the current page is cleared before anything is
        /// removed. For each category, the profile's list is first swapped for a new empty list,
        /// and then ObjectRemoved is called on every entry of the old list. The loop therefore
        /// walks a detached list, and ObjectRemoved runs while that category in the profile is
        /// already empty. Null lists are left unchanged.
        /// </summary>
        public void newISBoxerToolkitProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The using statement covers the whole if, so the dialog's checkbox states stay
            // readable throughout and the dialog is disposed afterwards.
            using (ClearProfileForm frm = new ClearProfileForm())
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Program.SaveOnExit = false;
                Program.MainForm.MainPage.ClearCurrentPage();

                // ClearAll takes precedence, and the individual checkboxes are then ignored.
                if (frm.ClearAll)
                {
                    Program.ClearToolkitProfile();
                }
                else
                {
                    if (frm.checkActionTargetGroups.Checked)
                    {
                        if (Program.ToolkitProfile.RelayGroups != null)
                        {
                            List<ISBoxer_Toolkit.Configs.RelayGroup> gs = Program.ToolkitProfile.RelayGroups;
                            Program.ToolkitProfile.RelayGroups = new List<ISBoxer_Toolkit.Configs.RelayGroup>();
                            foreach (ISBoxer_Toolkit.Configs.RelayGroup g in gs)
                                Program.ToolkitProfile.ObjectRemoved(g);
                        }

                    }
                    if (frm.checkCharacters.Checked)
                    {
                        if (Program.ToolkitProfile.Characters != null)
                        {
                            List<ISBoxer_Toolkit.Configs.Character> os = Program.ToolkitProfile.Characters;
                            Program.ToolkitProfile.Characters = new List<ISBoxer_Toolkit.Configs.Character>();
                            foreach (ISBoxer_Toolkit.Configs.Character o in os)
                                Program.ToolkitProfile.ObjectRemoved(o);
                        }

                    }
                    if (frm.checkCharacterSets.Checked)
                    {
                        if (Program.ToolkitProfile.CharacterSets != null)
                        {
                            List<ISBoxer_Toolkit.Configs.CharacterSet> css = Program.ToolkitProfile.CharacterSets;
                            Program.ToolkitProfile.CharacterSets = new List<ISBoxer_Toolkit.Configs.CharacterSet>();
                            foreach (ISBoxer_Toolkit.Configs.CharacterSet cs in css)
                                Program.ToolkitProfile.ObjectRemoved(cs);
                        }

                    }
                    if (frm.checkClickBars.Checked)
                    {
                        if (Program.ToolkitProfile.ClickBars != null)
                        {
                            List<ISBoxer_Toolkit.Configs.ClickBar> cbs = Program.ToolkitProfile.ClickBars;
                            Program.ToolkitProfile.ClickBars = new List<ISBoxer_Toolkit.Configs.ClickBar>();
                            foreach (ISBoxer_Toolkit.Configs.ClickBar cb in cbs)
                                Program.ToolkitProfile.ObjectRemoved(cb);
                        }

                    }
                    if (frm.checkComputers.Checked)
                    {
                        if (Program.ToolkitProfile.Computers != null)
                        {
                            List<ISBoxer_Toolkit.Configs.Computer> ps = Program.ToolkitProfile.Computers;
                            Program.ToolkitProfile.Computers = new List<ISBoxer_Toolkit.Configs.Computer>();
                            foreach (ISBoxer_Toolkit.Configs.Computer p in ps)
                                Program.ToolkitProfile.ObjectRemoved(p);
                        }

                    }
                    // The game-helpers checkbox clears the macro-set list.
                    if (frm.checkGameHelpers.Checked)
                    {
                        if (Program.ToolkitProfile.WoWMacroSets != null)
                        {
                            List<ISBoxer_Toolkit.Configs.WoWMacroSet> wms = Program.ToolkitProfile.WoWMacroSets;
                            Program.ToolkitProfile.WoWMacroSets = new List<ISBoxer_Toolkit.Configs.WoWMacroSet>();
                            foreach (ISBoxer_Toolkit.Configs.WoWMacroSet wm in wms)
                                Program.ToolkitProfile.ObjectRemoved(wm);

                        }

                    }
                    if (frm.checkKeyMaps.Checked)
                    {
                        if (Program.ToolkitProfile.KeyMaps != null)
                        {
                            List<ISBoxer_Toolkit.Configs.KeyMaps.KeyMap> kms = Program.ToolkitProfile.KeyMaps;
                            Program.ToolkitProfile.KeyMaps = new List<ISBoxer_Toolkit.Configs.KeyMaps.KeyMap>();
                            foreach (ISBoxer_Toolkit.Configs.KeyMaps.KeyMap km in kms)
                                Program.ToolkitProfile.ObjectRemoved(km);

                        }

                    }
                    // Menus bring along button sets, hotkey sets and templates. Those three lists
                    // are replaced with empty ones without any ObjectRemoved calls, and only when
                    // the menu list itself was not null.
                    if (frm.checkMenus.Checked)
                    {
                        if (Program.ToolkitProfile.Menus != null)
                        {
                            List<ISBoxer_Toolkit.Configs.MenuMan.Menu> menus = Program.ToolkitProfile.Menus;
                            Program.ToolkitProfile.Menus = new List<ISBoxer_Toolkit.Configs.MenuMan.Menu>();
                            foreach (ISBoxer_Toolkit.Configs.MenuMan.Menu menu in menus)
                                Program.ToolkitProfile.ObjectRemoved(menu);
                            Program.ToolkitProfile.MenuButtonSets = new List<ISBoxer_Toolkit.Configs.MenuMan.ButtonSet>();
                            Program.ToolkitProfile.MenuHotkeySets = new List<ISBoxer_Toolkit.Configs.MenuMan.HotkeySet>();
                            Program.ToolkitProfile.MenuTemplates = new List<ISBoxer_Toolkit.Configs.MenuMan.Template>();
                        }

                    }
                    if (frm.checkRepeaterProfiles.Checked)
                    {
                        if (Program.ToolkitProfile.RepeaterProfiles != null)
                        {
                            List<ISBoxer_Toolkit.Configs.RepeaterProfile> rps = Program.ToolkitProfile.RepeaterProfiles;
                            Program.ToolkitProfile.RepeaterProfiles = new List<ISBoxer_Toolkit.Configs.RepeaterProfile>();
                            foreach (ISBoxer_Toolkit.Configs.RepeaterProfile rp in rps)
                                Program.ToolkitProfile.ObjectRemoved(rp);

                        }

                    }
                    if (frm.checkVariableKeystrokes.Checked)
                    {
                        if (Program.ToolkitProfile.VariableKeystrokes != null)
                        {
                            List<ISBoxer_Toolkit.Configs.VariableKeystroke> vks = Program.ToolkitProfile.VariableKeystrokes;
                            Program.ToolkitProfile.VariableKeystrokes = new List<ISBoxer_Toolkit.Configs.VariableKeystroke>();
                            foreach (ISBoxer_Toolkit.Configs.VariableKeystroke vk in vks)
                                Program.ToolkitProfile.ObjectRemoved(vk);

                        }

                    }
                    if (frm.checkVirtualFiles.Checked)
                    {
                        if (Program.ToolkitProfile.VirtualFiles != null)
                        {
                            List<ISBoxer_Toolkit.Configs.VirtualFile> vfs = Program.ToolkitProfile.VirtualFiles;
                            Program.ToolkitProfile.VirtualFiles = new List<ISBoxer_Toolkit.Configs.VirtualFile>();
                            foreach (ISBoxer_Toolkit.Configs.VirtualFile vf in vfs)
                                Program.ToolkitProfile.ObjectRemoved(vf);
                        }

                    }
                    if (frm.checkWindowLayouts.Checked)
                    {
                        if (Program.ToolkitProfile.WindowLayouts != null)
                        {
                            List<ISBoxer_Toolkit.Configs.WindowLayout> wls = Program.ToolkitProfile.WindowLayouts;
                            Program.ToolkitProfile.WindowLayouts = new List<ISBoxer_Toolkit.Configs.WindowLayout>();
                            foreach (ISBoxer_Toolkit.Configs.WindowLayout wl in wls)
                                Program.ToolkitProfile.ObjectRemoved(wl);
                        }

                    }
                }


                // Runs in both branches, even when no checkbox was ticked, so the tree is rebuilt
                // from the reduced profile.
                Program.MainForm.MainPage.ResetTree();
            }
        }

        /// <summary>
        /// File opening and saving are implemented on ToolkitOptionsPage; these handlers only
        /// forward the call.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ISBoxer_Toolkit.Pages.ToolkitOptionsPage.Open();
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ISBoxer_Toolkit.Pages.ToolkitOptionsPage.Save(false);
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ISBoxer_Toolkit.Pages.ToolkitOptionsPage.SaveAs();
        }

        private void eToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Close raises FormClosing, which may cancel the close. Any exception that escapes
                // Close is shown in a message box.
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void webSiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Process.Start with a web address relies on the shell opening it with the default
            // handler; the chat and mail items below use the same approach.
            Process.Start("http://multibox.example");
        }

        private void samplesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SamplesForm.ShowSamplesForm();
        }

        /// <summary>
        /// The page must finish first so that the export starts from committed state. This local
        /// path passes true, while the remote-triggered and all-computers paths pass false.
        /// </summary>
        private void exportAllToInnerSpaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show("Please finish up on the current page before exporting to Inner Space");
                return;
            }
            ISBoxer_Toolkit.Pages.Leaf.InnerSpacePage.ExportToInnerSpace(true);
        }
        /// <summary>
        /// Entry point for exports started from outside the menu. It skips the FinishCurrentPage
        /// check that the menu path makes.
        /// </summary>
        public void RemoteExportToInnerSpace()
        {
            ISBoxer_Toolkit.Pages.Leaf.InnerSpacePage.ExportToInnerSpace(false);
        }

        public delegate void _SetStatusText(string richtext, string link, string linkdescription);
        /// <summary>
        /// Safe to call from any thread. Unlike the localizer and beacon handlers it uses
        /// BeginInvoke, so the caller does not wait for the UI update. The whole text is replaced
        /// first. Only when both link and description are non-empty is the description inserted as
        /// a link at position 0, with its target saved in status_link for the click handler.
        /// </summary>
        public void SetStatusText(string richtext, string link, string linkdescription)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new _SetStatusText(SetStatusText), new object[] { richtext, link, linkdescription });
                return;
            }
            this.richTextBox1.Text = richtext;
            if (!String.IsNullOrEmpty(link) && !String.IsNullOrEmpty(linkdescription))
            {
                this.richTextBox1.InsertLink(linkdescription, link, 0);
                this.status_link = link;
            }
        }

        private void usingMultipleComputersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Guides, videos, forums and quick start go through MainPage.Navigate; the website,
            // chat and mail items use Process.Start instead.
            Program.MainForm.MainPage.Navigate("http://multibox.example/index.php/guides/22-using-multiple-computers");
        }

        private void typesOfMappedKeyActionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.MainForm.MainPage.WikiChick("Actions");
        }

        private void iSBoxerChatRoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://multibox.example/chat");
        }

        private void emailLaxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("mailto:support@vendor.example");
        }
        private void quickSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            QuickSetupWizard41.Launch();
        }

        private void quickSetupWizardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            QuickSetupWizard41.Launch();
        }

        private void moreGuidesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.MainForm.MainPage.Navigate("http://multibox.example/index.php/guides");
        }

        private void videosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.MainForm.MainPage.Navigate("http://multibox.example/index.php/videos");
        }

        private void iSBoxerForumsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.MainForm.MainPage.Navigate("http://multibox.example/forum");
        }

        /// <summary>
        /// Uses the same finish-first guard as export, so the clipboard copy is not taken while the
        /// current page is still unfinished.
        /// </summary>
        private void copyISBoxerToolkitProfileToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show("Please finish up on the current page before saving");
                return;
            }
            Program.ToolkitProfile.StoreToClipboard();
        }

        private void userManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.MainForm.MainPage.WikiChick("Main_Page");
        }

        private void quickStartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.MainForm.MainPage.Navigate("http://multibox.example/index.php/quick-start");
        }

        /// <summary>
        /// The about form is shown modeless and is not disposed here, unlike the modal wizards.
        /// </summary>
        private void aboutISBoxerToolkitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutISBoxer frm = new AboutISBoxer();
            frm.Show();
        }


        /// <summary>
        /// Wizard pattern: finish the current page, run the wizard modally, then call
        /// ResetAllChanges so the tree matches the profile, and expand the branch of the tree root
        /// that the wizard fills.
        /// </summary>
        private void virtualFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishFirst);
                return;
            }
            VirtualFileWizard wiz = new VirtualFileWizard();
            wiz.ShowDialog();
            Program.MainForm.MainPage.ResetAllChanges();
            Program.MainForm.MainPage.ISBoxerTreeRoot.VirtualFilesRoot.Expand();
        }

        private void windowLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishFirst);
                return;
            }
            WindowLayoutWizard wiz = new WindowLayoutWizard(true);
            wiz.ShowDialog();
            Program.MainForm.MainPage.ResetAllChanges();
            Program.MainForm.MainPage.ISBoxerTreeRoot.WindowLayoutsRoot.Expand();
        }

        /// <summary>
        /// Unlike the wizards, the device editor is followed by no tree refresh.
        /// </summary>
        private void editInputDevicesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishFirst);
                return;
            }
            InputDeviceEditorForm frm = new InputDeviceEditorForm();
            frm.ShowDialog();
        }

        /// <summary>
        /// Refreshes with ResetAllChanges after the wizard but expands no tree branch.
        /// </summary>
        private void cPUStrategyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishFirst);
                return;
            }
            CPUStrategyWizard strategyWizard = new CPUStrategyWizard();
            strategyWizard.ShowDialog();
            Program.MainForm.MainPage.ResetAllChanges();
        }

        /// <summary>
        /// Neither diagnostics form requires the current page to be finished first.
        /// </summary>
        private void diagnosticsForGameCrashesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DiagnosticsForm compatDiagnosticsWizard = new DiagnosticsForm();
            compatDiagnosticsWizard.ShowDialog();
        }

        /// <summary>
        /// The local export runs first with false. If it reports failure, the push to remote
        /// computers is skipped, so remote computers receive an export only after the local one has
        /// succeeded.
        /// </summary>
        private void exportAllToInnerSpaceOnAllPCsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeExporting);
                return;
            }
            if (!ISBoxer_Toolkit.Pages.Leaf.InnerSpacePage.ExportToInnerSpace(false))
            {
                MessageBox.Show("Remote export not completed");
                return;
            }
            ComputersRoot.ExportToAllRemoteComputers(true);
        }

        /// <summary>
        /// Layout of the current page is suspended for the whole drag and resumed once in
        /// ResizeEnd, so the page lays itself out once rather than at every size step. The null
        /// checks cover the case where no page is open.
        /// </summary>
        private void MainForm_ResizeBegin(object sender, EventArgs e)
        {
            if (Program.MainForm.MainPage.CurrentPage != null)
                Program.MainForm.MainPage.CurrentPage.SuspendLayout();
        }

        private void MainForm_ResizeEnd(object sender, EventArgs e)
        {
            if (Program.MainForm.MainPage.CurrentPage != null)
                Program.MainForm.MainPage.CurrentPage.ResumeLayout(true);
        }

        private void diagnosticsForFrozenGamesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The trace item opens the minidump form, modally, like the compatibility diagnostics.
            MinidumpForm miniDump = new MinidumpForm();
            miniDump.ShowDialog();
        }

        /// <summary>
        /// Follows the same finish, run and ResetAllChanges sequence as the other wizards, with no
        /// branch expanded afterwards.
        /// </summary>
        private void mappedKeyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishFirst);
                return;
            }
            MappedKeyWizard frm = new MappedKeyWizard();
            frm.ShowDialog();
            Program.MainForm.MainPage.ResetAllChanges();
        }

        private void frequentlyAskedQuestionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // WikiChick takes a page name, whereas Navigate takes a full address.
            Program.MainForm.MainPage.WikiChick("FAQ");
        }

        private void iSBoxerDiscordChatServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("https://discord.gg/JfDQ8qT");
        }

    }
}

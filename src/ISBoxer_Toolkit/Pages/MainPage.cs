/*
 * Shows the loaded toolkit profile as a property tree. The constructor builds the tree once, and
 * ResetTree rebuilds it from Program.ToolkitProfile by clearing every node, creating a fresh
 * ISBoxerTreeRoot and handing each profile collection to its own sub-root. OnLoad applies the
 * saved main splitter position, gated by a static flag shared by all instances. Failures while
 * building the tree at construction are shown in a message box, and failures while restoring the
 * splitter are ignored.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.TreeNodes;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;

namespace ISBoxer_Toolkit.Pages
{
    public class MainPage : MainPropertyTreePanel
    {
        public MainPage()
        {
            InitializeComponent();
            Orientation = Orientation.Horizontal;
            SplitterDistance = 100;
            LabelEdit = true;
            // The page is still built if the profile cannot be loaded into the tree; the exception
            // text is shown, and the tree keeps whatever ResetTree added before the failure.
            try
            {
                ResetTree();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Static, so the saved splitter position is restored only on the first OnLoad of any
        /// MainPage in the process; later pages keep the constructor's 100.
        /// </summary>
        private static bool splitter_set = false;
        protected override void OnLoad(EventArgs e)
        {
            if (splitter_set) return;

            splitter_set = true;
            try
            {
                // The saved value is applied to the main form's page, and only when a saved window
                // placement exists; any exception here, including a null MainForm, is swallowed so
                // loading continues.
                if (Program.GlobalSettings != null &&
                    Program.GlobalSettings.LastWindowPlacement != null)
                {
                    Program.MainForm.MainPage.SplitterDistance = Program.GlobalSettings.LastMainSplitter;
                }
            }
            catch
            {
            }
        }


        public ISBoxerTreeRoot ISBoxerTreeRoot { get; private set; }

        public void ResetTree()
        {
            // Clearing first and creating a new root means each call fully replaces the tree, so
            // nothing from an earlier profile survives.
            Tree.Nodes.Clear();
            ISBoxerTreeRoot = new ISBoxerTreeRoot(this);
            Tree.Nodes.Add(ISBoxerTreeRoot);
            // With no profile loaded, the tree holds only the empty root.
            if (Program.ToolkitProfile == null) return;

            foreach (Character character in Program.ToolkitProfile.Characters)
            {
                ISBoxerTreeRoot.CharactersRoot.AddCharacter(character);
            }

            foreach (CharacterSet characterset in Program.ToolkitProfile.CharacterSets)
            {
                ISBoxerTreeRoot.CharacterSetsRoot.AddCharacterSet(characterset);
            }

            foreach (ClickBar clickbar in Program.ToolkitProfile.ClickBars)
            {
                ISBoxerTreeRoot.ClickBarsRoot.AddClickBar(clickbar);
            }

            foreach (RepeaterProfile repeaterprofile in Program.ToolkitProfile.RepeaterProfiles)
            {
                ISBoxerTreeRoot.RepeaterProfilesRoot.AddRepeaterProfile(repeaterprofile);
            }

            foreach (RelayGroup relaygroup in Program.ToolkitProfile.RelayGroups)
            {
                ISBoxerTreeRoot.RelayGroupsRoot.AddRelayGroup(relaygroup);
            }

            foreach (ISBoxer_Toolkit.Configs.KeyMaps.KeyMap keymap in Program.ToolkitProfile.KeyMaps)
            {
                ISBoxerTreeRoot.KeyMapsRoot.AddKeyMap(keymap);
            }

            foreach (ISBoxer_Toolkit.Configs.MenuMan.Menu menu in Program.ToolkitProfile.Menus)
            {
                ISBoxerTreeRoot.MenusRoot.AddMenu(menu);
            }

            foreach (VirtualFile virtualfile in Program.ToolkitProfile.VirtualFiles)
            {
                ISBoxerTreeRoot.VirtualFilesRoot.AddVirtualFile(virtualfile);
            }

            foreach (Computer computer in Program.ToolkitProfile.Computers)
            {
                ISBoxerTreeRoot.ComputersRoot.AddComputer(computer);
            }

            // Window layouts are handed over as the whole collection rather than added one by one,
            // and the selection is cleared so no node starts selected after the rebuild.
            ISBoxerTreeRoot.WindowLayoutsRoot.WindowLayouts = Program.ToolkitProfile.WindowLayouts;
            Tree.SelectedNode = null;
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            this.SuspendLayout();
            // 
            // MainPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MainPage";
            ZoomLevel = 75;
            this.ResumeLayout(false);
        }

        #endregion
    }
}

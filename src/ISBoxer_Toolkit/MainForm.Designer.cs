namespace ISBoxer_Toolkit
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newISBoxerToolkitProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.exportAllToInnerSpaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportAllToInnerSpaceOnAllPCsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyISBoxerToolkitProfileToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.editInputDevicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.eToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wizardsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quickSetupWizardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.cPUStrategyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mappedKeyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.virtualFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quickStartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.frequentlyAskedQuestionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutISBoxerToolkitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.topicsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usingMultipleComputersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moreGuidesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.videosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.samplesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.webSiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iSBoxerForumsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iSBoxerChatRoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailLaxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diagnosticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diagnosticsForGameCrashesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diagnosticsForFrozenGamesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.richTextBox1 = new ISBoxer_Toolkit.Controls.RichTextBoxEx();
            this.mainPage1 = new ISBoxer_Toolkit.Pages.MainPage();
            this.compatibilityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.traceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iSBoxerDiscordChatServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.wizardsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(776, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newISBoxerToolkitProfileToolStripMenuItem,
            this.toolStripMenuItem3,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripMenuItem2,
            this.exportAllToInnerSpaceToolStripMenuItem,
            this.exportAllToInnerSpaceOnAllPCsToolStripMenuItem,
            this.copyISBoxerToolkitProfileToClipboardToolStripMenuItem,
            this.toolStripMenuItem4,
            this.editInputDevicesToolStripMenuItem,
            this.toolStripMenuItem7,
            this.eToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newISBoxerToolkitProfileToolStripMenuItem
            // 
            this.newISBoxerToolkitProfileToolStripMenuItem.Name = "newISBoxerToolkitProfileToolStripMenuItem";
            this.newISBoxerToolkitProfileToolStripMenuItem.Size = new System.Drawing.Size(368, 22);
            this.newISBoxerToolkitProfileToolStripMenuItem.Text = "&Clear ISBoxer Toolkit Profile";
            this.newISBoxerToolkitProfileToolStripMenuItem.Click += new System.EventHandler(this.newISBoxerToolkitProfileToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(365, 6);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size(368, 22);
            this.openToolStripMenuItem.Text = "&Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(368, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(368, 22);
            this.saveAsToolStripMenuItem.Text = "Save &As ..";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(365, 6);
            // 
            // exportAllToInnerSpaceToolStripMenuItem
            // 
            this.exportAllToInnerSpaceToolStripMenuItem.Name = "exportAllToInnerSpaceToolStripMenuItem";
            this.exportAllToInnerSpaceToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.exportAllToInnerSpaceToolStripMenuItem.Size = new System.Drawing.Size(368, 22);
            this.exportAllToInnerSpaceToolStripMenuItem.Text = "&Export All to Inner Space";
            this.exportAllToInnerSpaceToolStripMenuItem.Click += new System.EventHandler(this.exportAllToInnerSpaceToolStripMenuItem_Click);
            // 
            // exportAllToInnerSpaceOnAllPCsToolStripMenuItem
            // 
            this.exportAllToInnerSpaceOnAllPCsToolStripMenuItem.Name = "exportAllToInnerSpaceOnAllPCsToolStripMenuItem";
            this.exportAllToInnerSpaceOnAllPCsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.E)));
            this.exportAllToInnerSpaceOnAllPCsToolStripMenuItem.Size = new System.Drawing.Size(368, 22);
            this.exportAllToInnerSpaceOnAllPCsToolStripMenuItem.Text = "Export All to Inner Space on all Computers";
            this.exportAllToInnerSpaceOnAllPCsToolStripMenuItem.Click += new System.EventHandler(this.exportAllToInnerSpaceOnAllPCsToolStripMenuItem_Click);
            // 
            // copyISBoxerToolkitProfileToClipboardToolStripMenuItem
            // 
            this.copyISBoxerToolkitProfileToClipboardToolStripMenuItem.Name = "copyISBoxerToolkitProfileToClipboardToolStripMenuItem";
            this.copyISBoxerToolkitProfileToClipboardToolStripMenuItem.Size = new System.Drawing.Size(368, 22);
            this.copyISBoxerToolkitProfileToClipboardToolStripMenuItem.Text = "Copy ISBoxer Toolkit Profile to Clipboard";
            this.copyISBoxerToolkitProfileToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyISBoxerToolkitProfileToClipboardToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(365, 6);
            // 
            // editInputDevicesToolStripMenuItem
            // 
            this.editInputDevicesToolStripMenuItem.Name = "editInputDevicesToolStripMenuItem";
            this.editInputDevicesToolStripMenuItem.Size = new System.Drawing.Size(368, 22);
            this.editInputDevicesToolStripMenuItem.Text = "Edit Input Devices ..";
            this.editInputDevicesToolStripMenuItem.Click += new System.EventHandler(this.editInputDevicesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(365, 6);
            // 
            // eToolStripMenuItem
            // 
            this.eToolStripMenuItem.Name = "eToolStripMenuItem";
            this.eToolStripMenuItem.Size = new System.Drawing.Size(368, 22);
            this.eToolStripMenuItem.Text = "E&xit";
            this.eToolStripMenuItem.Click += new System.EventHandler(this.eToolStripMenuItem_Click);
            // 
            // wizardsToolStripMenuItem
            // 
            this.wizardsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.quickSetupWizardToolStripMenuItem,
            this.toolStripMenuItem8,
            this.cPUStrategyToolStripMenuItem,
            this.mappedKeyToolStripMenuItem,
            this.virtualFileToolStripMenuItem,
            this.windowLayoutToolStripMenuItem});
            this.wizardsToolStripMenuItem.Name = "wizardsToolStripMenuItem";
            this.wizardsToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.wizardsToolStripMenuItem.Text = "&Wizards";
            // 
            // quickSetupWizardToolStripMenuItem
            // 
            this.quickSetupWizardToolStripMenuItem.Name = "quickSetupWizardToolStripMenuItem";
            this.quickSetupWizardToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.quickSetupWizardToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.quickSetupWizardToolStripMenuItem.Text = "Quick Setup";
            this.quickSetupWizardToolStripMenuItem.Click += new System.EventHandler(this.quickSetupWizardToolStripMenuItem_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(178, 6);
            // 
            // cPUStrategyToolStripMenuItem
            // 
            this.cPUStrategyToolStripMenuItem.Name = "cPUStrategyToolStripMenuItem";
            this.cPUStrategyToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.cPUStrategyToolStripMenuItem.Text = "CPU Strategy";
            this.cPUStrategyToolStripMenuItem.Click += new System.EventHandler(this.cPUStrategyToolStripMenuItem_Click);
            // 
            // mappedKeyToolStripMenuItem
            // 
            this.mappedKeyToolStripMenuItem.Name = "mappedKeyToolStripMenuItem";
            this.mappedKeyToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.mappedKeyToolStripMenuItem.Text = "Mapped Key";
            this.mappedKeyToolStripMenuItem.Click += new System.EventHandler(this.mappedKeyToolStripMenuItem_Click);
            // 
            // virtualFileToolStripMenuItem
            // 
            this.virtualFileToolStripMenuItem.Name = "virtualFileToolStripMenuItem";
            this.virtualFileToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.virtualFileToolStripMenuItem.Text = "Virtual File";
            this.virtualFileToolStripMenuItem.Click += new System.EventHandler(this.virtualFileToolStripMenuItem_Click);
            // 
            // windowLayoutToolStripMenuItem
            // 
            this.windowLayoutToolStripMenuItem.Name = "windowLayoutToolStripMenuItem";
            this.windowLayoutToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.windowLayoutToolStripMenuItem.Text = "Window Layout";
            this.windowLayoutToolStripMenuItem.Click += new System.EventHandler(this.windowLayoutToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userManualToolStripMenuItem,
            this.quickStartToolStripMenuItem,
            this.frequentlyAskedQuestionsToolStripMenuItem,
            this.aboutISBoxerToolkitToolStripMenuItem,
            this.toolStripMenuItem6,
            this.topicsToolStripMenuItem,
            this.videosToolStripMenuItem,
            this.toolStripMenuItem5,
            this.samplesToolStripMenuItem,
            this.toolStripMenuItem1,
            this.webSiteToolStripMenuItem,
            this.iSBoxerForumsToolStripMenuItem,
            this.iSBoxerDiscordChatServerToolStripMenuItem,
            this.iSBoxerChatRoomToolStripMenuItem,
            this.emailLaxToolStripMenuItem,
            this.diagnosticsToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // userManualToolStripMenuItem
            // 
            this.userManualToolStripMenuItem.Name = "userManualToolStripMenuItem";
            this.userManualToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.userManualToolStripMenuItem.Text = "User Manual";
            this.userManualToolStripMenuItem.Click += new System.EventHandler(this.userManualToolStripMenuItem_Click);
            // 
            // quickStartToolStripMenuItem
            // 
            this.quickStartToolStripMenuItem.Name = "quickStartToolStripMenuItem";
            this.quickStartToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.quickStartToolStripMenuItem.Text = "Quick Start";
            this.quickStartToolStripMenuItem.Click += new System.EventHandler(this.quickStartToolStripMenuItem_Click);
            // 
            // frequentlyAskedQuestionsToolStripMenuItem
            // 
            this.frequentlyAskedQuestionsToolStripMenuItem.Name = "frequentlyAskedQuestionsToolStripMenuItem";
            this.frequentlyAskedQuestionsToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.frequentlyAskedQuestionsToolStripMenuItem.Text = "Frequently Asked Questions (FAQ)";
            this.frequentlyAskedQuestionsToolStripMenuItem.Click += new System.EventHandler(this.frequentlyAskedQuestionsToolStripMenuItem_Click);
            // 
            // aboutISBoxerToolkitToolStripMenuItem
            // 
            this.aboutISBoxerToolkitToolStripMenuItem.Name = "aboutISBoxerToolkitToolStripMenuItem";
            this.aboutISBoxerToolkitToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.aboutISBoxerToolkitToolStripMenuItem.Text = "About ISBoxer Toolkit";
            this.aboutISBoxerToolkitToolStripMenuItem.Click += new System.EventHandler(this.aboutISBoxerToolkitToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(251, 6);
            // 
            // topicsToolStripMenuItem
            // 
            this.topicsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usingMultipleComputersToolStripMenuItem,
            this.moreGuidesToolStripMenuItem});
            this.topicsToolStripMenuItem.Name = "topicsToolStripMenuItem";
            this.topicsToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.topicsToolStripMenuItem.Text = "Guides";
            // 
            // usingMultipleComputersToolStripMenuItem
            // 
            this.usingMultipleComputersToolStripMenuItem.Name = "usingMultipleComputersToolStripMenuItem";
            this.usingMultipleComputersToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.usingMultipleComputersToolStripMenuItem.Text = "Using Multiple Computers";
            this.usingMultipleComputersToolStripMenuItem.Click += new System.EventHandler(this.usingMultipleComputersToolStripMenuItem_Click);
            // 
            // moreGuidesToolStripMenuItem
            // 
            this.moreGuidesToolStripMenuItem.Name = "moreGuidesToolStripMenuItem";
            this.moreGuidesToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.moreGuidesToolStripMenuItem.Text = "More Guides ...";
            this.moreGuidesToolStripMenuItem.Click += new System.EventHandler(this.moreGuidesToolStripMenuItem_Click);
            // 
            // videosToolStripMenuItem
            // 
            this.videosToolStripMenuItem.Name = "videosToolStripMenuItem";
            this.videosToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.videosToolStripMenuItem.Text = "Videos";
            this.videosToolStripMenuItem.Click += new System.EventHandler(this.videosToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(251, 6);
            // 
            // samplesToolStripMenuItem
            // 
            this.samplesToolStripMenuItem.Name = "samplesToolStripMenuItem";
            this.samplesToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.samplesToolStripMenuItem.Text = "Samples";
            this.samplesToolStripMenuItem.Click += new System.EventHandler(this.samplesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(251, 6);
            // 
            // webSiteToolStripMenuItem
            // 
            this.webSiteToolStripMenuItem.Name = "webSiteToolStripMenuItem";
            this.webSiteToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.webSiteToolStripMenuItem.Text = "ISBoxer Web Site";
            this.webSiteToolStripMenuItem.Click += new System.EventHandler(this.webSiteToolStripMenuItem_Click);
            // 
            // iSBoxerForumsToolStripMenuItem
            // 
            this.iSBoxerForumsToolStripMenuItem.Name = "iSBoxerForumsToolStripMenuItem";
            this.iSBoxerForumsToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.iSBoxerForumsToolStripMenuItem.Text = "ISBoxer Forums";
            this.iSBoxerForumsToolStripMenuItem.Click += new System.EventHandler(this.iSBoxerForumsToolStripMenuItem_Click);
            // 
            // iSBoxerChatRoomToolStripMenuItem
            // 
            this.iSBoxerChatRoomToolStripMenuItem.Name = "iSBoxerChatRoomToolStripMenuItem";
            this.iSBoxerChatRoomToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.iSBoxerChatRoomToolStripMenuItem.Text = "ISBoxer Chat Room (IRC)";
            this.iSBoxerChatRoomToolStripMenuItem.Click += new System.EventHandler(this.iSBoxerChatRoomToolStripMenuItem_Click);
            // 
            // emailLaxToolStripMenuItem
            // 
            this.emailLaxToolStripMenuItem.Name = "emailLaxToolStripMenuItem";
            this.emailLaxToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.emailLaxToolStripMenuItem.Text = "E-mail Vendor Software";
            this.emailLaxToolStripMenuItem.Click += new System.EventHandler(this.emailLaxToolStripMenuItem_Click);
            // 
            // diagnosticsToolStripMenuItem
            // 
            this.diagnosticsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.diagnosticsForGameCrashesToolStripMenuItem,
            this.diagnosticsForFrozenGamesToolStripMenuItem});
            this.diagnosticsToolStripMenuItem.Name = "diagnosticsToolStripMenuItem";
            this.diagnosticsToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.diagnosticsToolStripMenuItem.Text = "Diagnostics";
            // 
            // diagnosticsForGameCrashesToolStripMenuItem
            // 
            this.diagnosticsForGameCrashesToolStripMenuItem.Name = "diagnosticsForGameCrashesToolStripMenuItem";
            this.diagnosticsForGameCrashesToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.diagnosticsForGameCrashesToolStripMenuItem.Text = "Compatibility Diagnostics";
            this.diagnosticsForGameCrashesToolStripMenuItem.Click += new System.EventHandler(this.diagnosticsForGameCrashesToolStripMenuItem_Click);
            // 
            // diagnosticsForFrozenGamesToolStripMenuItem
            // 
            this.diagnosticsForFrozenGamesToolStripMenuItem.Name = "diagnosticsForFrozenGamesToolStripMenuItem";
            this.diagnosticsForFrozenGamesToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.diagnosticsForFrozenGamesToolStripMenuItem.Text = "Trace Diagnostics";
            this.diagnosticsForFrozenGamesToolStripMenuItem.Click += new System.EventHandler(this.diagnosticsForFrozenGamesToolStripMenuItem_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.Location = new System.Drawing.Point(3, 549);
            this.richTextBox1.Multiline = false;
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBox1.Size = new System.Drawing.Size(768, 22);
            this.richTextBox1.TabIndex = 2;
            this.richTextBox1.Text = "Welcome to ISBoxer";
            // 
            // mainPage1
            // 
            this.mainPage1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainPage1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainPage1.Location = new System.Drawing.Point(0, 27);
            this.mainPage1.Name = "mainPage1";
            this.mainPage1.Size = new System.Drawing.Size(774, 523);
            this.mainPage1.SplitterDistance = 155;
            this.mainPage1.TabIndex = 0;
            this.mainPage1.ZoomLevel = 75;
            // 
            // compatibilityToolStripMenuItem
            // 
            this.compatibilityToolStripMenuItem.Name = "compatibilityToolStripMenuItem";
            this.compatibilityToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // traceToolStripMenuItem
            // 
            this.traceToolStripMenuItem.Name = "traceToolStripMenuItem";
            this.traceToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // iSBoxerDiscordChatServerToolStripMenuItem
            // 
            this.iSBoxerDiscordChatServerToolStripMenuItem.Name = "iSBoxerDiscordChatServerToolStripMenuItem";
            this.iSBoxerDiscordChatServerToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.iSBoxerDiscordChatServerToolStripMenuItem.Text = "ISBoxer Discord (Chat) Server";
            this.iSBoxerDiscordChatServerToolStripMenuItem.Click += new System.EventHandler(this.iSBoxerDiscordChatServerToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(776, 571);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.mainPage1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = "ISBoxer Toolkit by Vendor Software - Build #";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.ResizeBegin += new System.EventHandler(this.MainForm_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.MainForm_ResizeEnd);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private ISBoxer_Toolkit.Pages.MainPage mainPage1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newISBoxerToolkitProfileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem webSiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem samplesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exportAllToInnerSpaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem topicsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usingMultipleComputersToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem iSBoxerChatRoomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emailLaxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wizardsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quickSetupWizardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moreGuidesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem videosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iSBoxerForumsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyISBoxerToolkitProfileToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userManualToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private ISBoxer_Toolkit.Controls.RichTextBoxEx richTextBox1;
        private System.Windows.Forms.ToolStripMenuItem quickStartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutISBoxerToolkitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editInputDevicesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem virtualFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windowLayoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem cPUStrategyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem diagnosticsForGameCrashesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportAllToInnerSpaceOnAllPCsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem diagnosticsForFrozenGamesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mappedKeyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem frequentlyAskedQuestionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem diagnosticsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem compatibilityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem traceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iSBoxerDiscordChatServerToolStripMenuItem;
    }
}

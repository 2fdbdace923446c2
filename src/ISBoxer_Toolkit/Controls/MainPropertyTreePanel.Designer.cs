namespace ISBoxer_Toolkit.Controls
{
    partial class MainPropertyTreePanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainPropertyTreePanel));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.treeView1 = new ISBoxer_Toolkit.Controls.ISBoxerTreeView();
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
			this.homeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.quickStartGuidesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.otherGamesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.eVEOnlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.everQuestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.everQuest2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lordOfTheRingsOnlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.rIFTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.worldOfWarcraftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.worldOfWarcraftQuickerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.frequentlyAskedQuestionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.byFeatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.characterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.characterSetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gameHelpersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.keyMApsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.windowLayoutsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.repeaterProfilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clickBarsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.actionTargetGroupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.virtualFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.computersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.zalleNexcomForumsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.myAlvoViowareAccountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.privatepastecomPasteSharingSiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.relatedSitesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dualboxingcomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zalleNexOnFacebookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.redditcomrmultiboxingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.twittercomISBoxerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.joethemultiboxercomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.goToURLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripButtonChat = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonBack = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonNext = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
			this.splitContainer1.Size = new System.Drawing.Size(554, 334);
			this.splitContainer1.SplitterDistance = 184;
			this.splitContainer1.TabIndex = 0;
			this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
			this.splitContainer1.SizeChanged += new System.EventHandler(this.splitContainer1_SizeChanged);
			// 
			// splitContainer2
			// 
			this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.treeView1);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.webBrowser1);
			this.splitContainer2.Panel2.Controls.Add(this.toolStrip1);
			this.splitContainer2.Size = new System.Drawing.Size(554, 184);
			this.splitContainer2.SplitterDistance = 151;
			this.splitContainer2.TabIndex = 1;
			// 
			// treeView1
			// 
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.treeView1.HideSelection = false;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.NodeForeColorOverridesSelelectionColor = true;
			this.treeView1.ShowFocusCues = false;
			this.treeView1.ShowKeyboardCues = false;
			this.treeView1.Size = new System.Drawing.Size(147, 180);
			this.treeView1.TabIndex = 0;
			this.treeView1.UseSelectionHighlightBoundingBoxWhenUnfocused = true;
			this.treeView1.UseSelectionHighlightWhenUnfocused = false;
			this.treeView1.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_BeforeLabelEdit);
			this.treeView1.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_AfterLabelEdit);
			this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
			this.treeView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView1_ItemDrag);
			this.treeView1.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeSelect);
			this.treeView1.NodeMouseHover += new System.Windows.Forms.TreeNodeMouseHoverEventHandler(this.treeView1_NodeMouseHover);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseMove);
			this.treeView1.DragLeave += new System.EventHandler(this.treeView1_DragLeave);
			this.treeView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView1_DragEnter);
			this.treeView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView1_DragDrop);
			this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
			this.treeView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyUp);
			// 
			// webBrowser1
			// 
			this.webBrowser1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.webBrowser1.Location = new System.Drawing.Point(28, 0);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.ScriptErrorsSuppressed = true;
			this.webBrowser1.Size = new System.Drawing.Size(367, 180);
			this.webBrowser1.TabIndex = 0;
			this.webBrowser1.Url = new System.Uri("http://zallenex.com/wiki/ISBoxer_42:Main_Page?useskin=chick#mw-content-text", System.UriKind.Absolute);
			this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
			// 
			// toolStrip1
			// 
			this.toolStrip1.AutoSize = false;
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Left;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1,
            this.toolStripButtonChat,
            this.toolStripButtonBack,
            this.toolStripButtonNext,
            this.toolStripButtonZoomIn,
            this.toolStripButtonZoomOut});
			this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(31, 180);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripDropDownButton1
			// 
			this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.homeToolStripMenuItem,
            this.quickStartGuidesToolStripMenuItem,
            this.frequentlyAskedQuestionsToolStripMenuItem,
            this.byFeatureToolStripMenuItem,
            this.toolStripMenuItem1,
            this.zalleNexcomForumsToolStripMenuItem,
            this.myAlvoViowareAccountToolStripMenuItem,
            this.privatepastecomPasteSharingSiteToolStripMenuItem,
            this.relatedSitesToolStripMenuItem,
            this.toolStripMenuItem3,
            this.goToURLToolStripMenuItem});
			this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
			this.toolStripDropDownButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolStripDropDownButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
			this.toolStripDropDownButton1.Size = new System.Drawing.Size(29, 20);
			this.toolStripDropDownButton1.Text = "ISBoxer Navigation";
			// 
			// homeToolStripMenuItem
			// 
			this.homeToolStripMenuItem.Name = "homeToolStripMenuItem";
			this.homeToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
			this.homeToolStripMenuItem.Text = "ISBoxer Wiki (Help)";
			this.homeToolStripMenuItem.Click += new System.EventHandler(this.homeToolStripMenuItem_Click);
			// 
			// quickStartGuidesToolStripMenuItem
			// 
			this.quickStartGuidesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otherGamesToolStripMenuItem,
            this.toolStripMenuItem2,
            this.eVEOnlineToolStripMenuItem,
            this.everQuestToolStripMenuItem,
            this.everQuest2ToolStripMenuItem,
            this.lordOfTheRingsOnlineToolStripMenuItem,
            this.rIFTToolStripMenuItem,
            this.worldOfWarcraftToolStripMenuItem,
            this.worldOfWarcraftQuickerToolStripMenuItem});
			this.quickStartGuidesToolStripMenuItem.Name = "quickStartGuidesToolStripMenuItem";
			this.quickStartGuidesToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
			this.quickStartGuidesToolStripMenuItem.Text = "Quick Start Guides";
			// 
			// otherGamesToolStripMenuItem
			// 
			this.otherGamesToolStripMenuItem.Name = "otherGamesToolStripMenuItem";
			this.otherGamesToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.otherGamesToolStripMenuItem.Text = "General (other games)";
			this.otherGamesToolStripMenuItem.Click += new System.EventHandler(this.otherGamesToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(217, 6);
			// 
			// eVEOnlineToolStripMenuItem
			// 
			this.eVEOnlineToolStripMenuItem.Name = "eVEOnlineToolStripMenuItem";
			this.eVEOnlineToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.eVEOnlineToolStripMenuItem.Text = "EVE Online";
			this.eVEOnlineToolStripMenuItem.Click += new System.EventHandler(this.eVEOnlineToolStripMenuItem_Click);
			// 
			// everQuestToolStripMenuItem
			// 
			this.everQuestToolStripMenuItem.Name = "everQuestToolStripMenuItem";
			this.everQuestToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.everQuestToolStripMenuItem.Text = "EverQuest";
			this.everQuestToolStripMenuItem.Click += new System.EventHandler(this.everQuestToolStripMenuItem_Click);
			// 
			// everQuest2ToolStripMenuItem
			// 
			this.everQuest2ToolStripMenuItem.Name = "everQuest2ToolStripMenuItem";
			this.everQuest2ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.everQuest2ToolStripMenuItem.Text = "EverQuest 2";
			this.everQuest2ToolStripMenuItem.Click += new System.EventHandler(this.everQuest2ToolStripMenuItem_Click);
			// 
			// lordOfTheRingsOnlineToolStripMenuItem
			// 
			this.lordOfTheRingsOnlineToolStripMenuItem.Name = "lordOfTheRingsOnlineToolStripMenuItem";
			this.lordOfTheRingsOnlineToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.lordOfTheRingsOnlineToolStripMenuItem.Text = "Lord of the Rings Online";
			this.lordOfTheRingsOnlineToolStripMenuItem.Click += new System.EventHandler(this.lordOfTheRingsOnlineToolStripMenuItem_Click);
			// 
			// rIFTToolStripMenuItem
			// 
			this.rIFTToolStripMenuItem.Name = "rIFTToolStripMenuItem";
			this.rIFTToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.rIFTToolStripMenuItem.Text = "RIFT";
			this.rIFTToolStripMenuItem.Click += new System.EventHandler(this.rIFTToolStripMenuItem_Click);
			// 
			// worldOfWarcraftToolStripMenuItem
			// 
			this.worldOfWarcraftToolStripMenuItem.Name = "worldOfWarcraftToolStripMenuItem";
			this.worldOfWarcraftToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.worldOfWarcraftToolStripMenuItem.Text = "World of Warcraft";
			this.worldOfWarcraftToolStripMenuItem.Click += new System.EventHandler(this.worldOfWarcraftToolStripMenuItem_Click);
			// 
			// worldOfWarcraftQuickerToolStripMenuItem
			// 
			this.worldOfWarcraftQuickerToolStripMenuItem.Name = "worldOfWarcraftQuickerToolStripMenuItem";
			this.worldOfWarcraftQuickerToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.worldOfWarcraftQuickerToolStripMenuItem.Text = "World of Warcraft (Quicker)";
			this.worldOfWarcraftQuickerToolStripMenuItem.Click += new System.EventHandler(this.worldOfWarcraftQuickerToolStripMenuItem_Click);
			// 
			// frequentlyAskedQuestionsToolStripMenuItem
			// 
			this.frequentlyAskedQuestionsToolStripMenuItem.Name = "frequentlyAskedQuestionsToolStripMenuItem";
			this.frequentlyAskedQuestionsToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
			this.frequentlyAskedQuestionsToolStripMenuItem.Text = "Frequently Asked Questions";
			this.frequentlyAskedQuestionsToolStripMenuItem.Click += new System.EventHandler(this.frequentlyAskedQuestionsToolStripMenuItem_Click);
			// 
			// byFeatureToolStripMenuItem
			// 
			this.byFeatureToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.characterToolStripMenuItem,
            this.characterSetsToolStripMenuItem,
            this.gameHelpersToolStripMenuItem,
            this.keyMApsToolStripMenuItem,
            this.windowLayoutsToolStripMenuItem,
            this.repeaterProfilesToolStripMenuItem,
            this.clickBarsToolStripMenuItem,
            this.actionTargetGroupsToolStripMenuItem,
            this.virtualFilesToolStripMenuItem,
            this.computersToolStripMenuItem});
			this.byFeatureToolStripMenuItem.Name = "byFeatureToolStripMenuItem";
			this.byFeatureToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
			this.byFeatureToolStripMenuItem.Text = "Things in the Top Pane";
			// 
			// characterToolStripMenuItem
			// 
			this.characterToolStripMenuItem.Name = "characterToolStripMenuItem";
			this.characterToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.characterToolStripMenuItem.Text = "Characters";
			this.characterToolStripMenuItem.Click += new System.EventHandler(this.characterToolStripMenuItem_Click);
			// 
			// characterSetsToolStripMenuItem
			// 
			this.characterSetsToolStripMenuItem.Name = "characterSetsToolStripMenuItem";
			this.characterSetsToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.characterSetsToolStripMenuItem.Text = "Character Sets";
			this.characterSetsToolStripMenuItem.Click += new System.EventHandler(this.characterSetsToolStripMenuItem_Click);
			// 
			// gameHelpersToolStripMenuItem
			// 
			this.gameHelpersToolStripMenuItem.Name = "gameHelpersToolStripMenuItem";
			this.gameHelpersToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.gameHelpersToolStripMenuItem.Text = "Game Helpers";
			this.gameHelpersToolStripMenuItem.Click += new System.EventHandler(this.gameHelpersToolStripMenuItem_Click);
			// 
			// keyMApsToolStripMenuItem
			// 
			this.keyMApsToolStripMenuItem.Name = "keyMApsToolStripMenuItem";
			this.keyMApsToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.keyMApsToolStripMenuItem.Text = "Key Maps";
			this.keyMApsToolStripMenuItem.Click += new System.EventHandler(this.keyMApsToolStripMenuItem_Click);
			// 
			// windowLayoutsToolStripMenuItem
			// 
			this.windowLayoutsToolStripMenuItem.Name = "windowLayoutsToolStripMenuItem";
			this.windowLayoutsToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.windowLayoutsToolStripMenuItem.Text = "Window Layouts";
			this.windowLayoutsToolStripMenuItem.Click += new System.EventHandler(this.windowLayoutsToolStripMenuItem_Click);
			// 
			// repeaterProfilesToolStripMenuItem
			// 
			this.repeaterProfilesToolStripMenuItem.Name = "repeaterProfilesToolStripMenuItem";
			this.repeaterProfilesToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.repeaterProfilesToolStripMenuItem.Text = "Repeater Profiles";
			this.repeaterProfilesToolStripMenuItem.Click += new System.EventHandler(this.repeaterProfilesToolStripMenuItem_Click);
			// 
			// clickBarsToolStripMenuItem
			// 
			this.clickBarsToolStripMenuItem.Name = "clickBarsToolStripMenuItem";
			this.clickBarsToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.clickBarsToolStripMenuItem.Text = "Click Bars";
			this.clickBarsToolStripMenuItem.Click += new System.EventHandler(this.clickBarsToolStripMenuItem_Click);
			// 
			// actionTargetGroupsToolStripMenuItem
			// 
			this.actionTargetGroupsToolStripMenuItem.Name = "actionTargetGroupsToolStripMenuItem";
			this.actionTargetGroupsToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.actionTargetGroupsToolStripMenuItem.Text = "Action Target Groups";
			this.actionTargetGroupsToolStripMenuItem.Click += new System.EventHandler(this.actionTargetGroupsToolStripMenuItem_Click);
			// 
			// virtualFilesToolStripMenuItem
			// 
			this.virtualFilesToolStripMenuItem.Name = "virtualFilesToolStripMenuItem";
			this.virtualFilesToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.virtualFilesToolStripMenuItem.Text = "Virtual Files";
			this.virtualFilesToolStripMenuItem.Click += new System.EventHandler(this.virtualFilesToolStripMenuItem_Click);
			// 
			// computersToolStripMenuItem
			// 
			this.computersToolStripMenuItem.Name = "computersToolStripMenuItem";
			this.computersToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.computersToolStripMenuItem.Text = "Computers";
			this.computersToolStripMenuItem.Click += new System.EventHandler(this.computersToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(258, 6);
			// 
			// zalleNexcomForumsToolStripMenuItem
			// 
			this.zalleNexcomForumsToolStripMenuItem.Name = "zalleNexcomForumsToolStripMenuItem";
			this.zalleNexcomForumsToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
			this.zalleNexcomForumsToolStripMenuItem.Text = "ISBoxer.com Forums";
			this.zalleNexcomForumsToolStripMenuItem.Click += new System.EventHandler(this.zalleNexcomForumsToolStripMenuItem_Click);
			// 
			// myAlvoViowareAccountToolStripMenuItem
			// 
			this.myAlvoViowareAccountToolStripMenuItem.Name = "myAlvoViowareAccountToolStripMenuItem";
			this.myAlvoViowareAccountToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
			this.myAlvoViowareAccountToolStripMenuItem.Text = "Lavish Software: My Account";
			this.myAlvoViowareAccountToolStripMenuItem.Click += new System.EventHandler(this.myAlvoViowareAccountToolStripMenuItem_Click);
			// 
			// privatepastecomPasteSharingSiteToolStripMenuItem
			// 
			this.privatepastecomPasteSharingSiteToolStripMenuItem.Name = "privatepastecomPasteSharingSiteToolStripMenuItem";
			this.privatepastecomPasteSharingSiteToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
			this.privatepastecomPasteSharingSiteToolStripMenuItem.Text = "privatepaste.com Paste Sharing Site";
			this.privatepastecomPasteSharingSiteToolStripMenuItem.Click += new System.EventHandler(this.privatepastecomPasteSharingSiteToolStripMenuItem_Click);
			// 
			// relatedSitesToolStripMenuItem
			// 
			this.relatedSitesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dualboxingcomToolStripMenuItem,
            this.zalleNexOnFacebookToolStripMenuItem,
            this.redditcomrmultiboxingToolStripMenuItem,
            this.twittercomISBoxerToolStripMenuItem,
            this.joethemultiboxercomToolStripMenuItem});
			this.relatedSitesToolStripMenuItem.Name = "relatedSitesToolStripMenuItem";
			this.relatedSitesToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
			this.relatedSitesToolStripMenuItem.Text = "Other related web sites";
			// 
			// dualboxingcomToolStripMenuItem
			// 
			this.dualboxingcomToolStripMenuItem.Name = "dualboxingcomToolStripMenuItem";
			this.dualboxingcomToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
			this.dualboxingcomToolStripMenuItem.Text = "dual-boxing.com";
			this.dualboxingcomToolStripMenuItem.Click += new System.EventHandler(this.dualboxingcomToolStripMenuItem_Click);
			// 
			// zalleNexOnFacebookToolStripMenuItem
			// 
			this.zalleNexOnFacebookToolStripMenuItem.Name = "zalleNexOnFacebookToolStripMenuItem";
			this.zalleNexOnFacebookToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
			this.zalleNexOnFacebookToolStripMenuItem.Text = "facebook.com/ISBoxer";
			this.zalleNexOnFacebookToolStripMenuItem.Click += new System.EventHandler(this.zalleNexOnFacebookToolStripMenuItem_Click);
			// 
			// redditcomrmultiboxingToolStripMenuItem
			// 
			this.redditcomrmultiboxingToolStripMenuItem.Name = "redditcomrmultiboxingToolStripMenuItem";
			this.redditcomrmultiboxingToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
			this.redditcomrmultiboxingToolStripMenuItem.Text = "reddit.com/r/dualboxing";
			this.redditcomrmultiboxingToolStripMenuItem.Click += new System.EventHandler(this.redditcomrmultiboxingToolStripMenuItem_Click);
			// 
			// twittercomISBoxerToolStripMenuItem
			// 
			this.twittercomISBoxerToolStripMenuItem.Name = "twittercomISBoxerToolStripMenuItem";
			this.twittercomISBoxerToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
			this.twittercomISBoxerToolStripMenuItem.Text = "twitter.com/ISBoxer";
			this.twittercomISBoxerToolStripMenuItem.Click += new System.EventHandler(this.twittercomISBoxerToolStripMenuItem_Click);
			// 
			// joethemultiboxercomToolStripMenuItem
			// 
			this.joethemultiboxercomToolStripMenuItem.Name = "joethemultiboxercomToolStripMenuItem";
			this.joethemultiboxercomToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
			this.joethemultiboxercomToolStripMenuItem.Text = "multiboxing-blog.example";
			this.joethemultiboxercomToolStripMenuItem.Click += new System.EventHandler(this.joethemultiboxercomToolStripMenuItem_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(258, 6);
			// 
			// goToURLToolStripMenuItem
			// 
			this.goToURLToolStripMenuItem.Name = "goToURLToolStripMenuItem";
			this.goToURLToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
			this.goToURLToolStripMenuItem.Text = "Go to URL";
			this.goToURLToolStripMenuItem.Click += new System.EventHandler(this.goToURLToolStripMenuItem_Click);
			// 
			// toolStripButtonChat
			// 
			this.toolStripButtonChat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonChat.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonChat.Image")));
			this.toolStripButtonChat.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolStripButtonChat.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonChat.Name = "toolStripButtonChat";
			this.toolStripButtonChat.Size = new System.Drawing.Size(29, 20);
			this.toolStripButtonChat.Text = "ISBoxer Chat Room";
			this.toolStripButtonChat.Click += new System.EventHandler(this.toolStripButtonChat_Click);
			// 
			// toolStripButtonBack
			// 
			this.toolStripButtonBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonBack.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBack.Image")));
			this.toolStripButtonBack.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolStripButtonBack.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonBack.Name = "toolStripButtonBack";
			this.toolStripButtonBack.Size = new System.Drawing.Size(29, 20);
			this.toolStripButtonBack.Text = "Back";
			this.toolStripButtonBack.Click += new System.EventHandler(this.toolStripButtonBack_Click);
			// 
			// toolStripButtonNext
			// 
			this.toolStripButtonNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonNext.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNext.Image")));
			this.toolStripButtonNext.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolStripButtonNext.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonNext.Name = "toolStripButtonNext";
			this.toolStripButtonNext.Size = new System.Drawing.Size(29, 20);
			this.toolStripButtonNext.Text = "Next";
			this.toolStripButtonNext.Click += new System.EventHandler(this.toolStripButtonNext_Click);
			// 
			// toolStripButtonZoomIn
			// 
			this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonZoomIn.Image")));
			this.toolStripButtonZoomIn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolStripButtonZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
			this.toolStripButtonZoomIn.Size = new System.Drawing.Size(29, 20);
			this.toolStripButtonZoomIn.Text = "Zoom In";
			this.toolStripButtonZoomIn.Click += new System.EventHandler(this.toolStripButtonZoomIn_Click);
			// 
			// toolStripButtonZoomOut
			// 
			this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonZoomOut.Image")));
			this.toolStripButtonZoomOut.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolStripButtonZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
			this.toolStripButtonZoomOut.Size = new System.Drawing.Size(29, 20);
			this.toolStripButtonZoomOut.Text = "Zoom Out";
			this.toolStripButtonZoomOut.Click += new System.EventHandler(this.toolStripButtonZoomOut_Click);
			// 
			// MainPropertyTreePanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Name = "MainPropertyTreePanel";
			this.Size = new System.Drawing.Size(557, 337);
			this.Load += new System.EventHandler(this.PropertyTreePanel_Load);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
		}

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private ISBoxer_Toolkit.Controls.ISBoxerTreeView treeView1;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem homeToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonBack;
        private System.Windows.Forms.ToolStripButton toolStripButtonNext;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripButton toolStripButtonChat;
        private System.Windows.Forms.ToolStripMenuItem myAlvoViowareAccountToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quickStartGuidesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem otherGamesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem eVEOnlineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem everQuestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem everQuest2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lordOfTheRingsOnlineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rIFTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem worldOfWarcraftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem worldOfWarcraftQuickerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem frequentlyAskedQuestionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem byFeatureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem characterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem characterSetsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gameHelpersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem keyMApsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windowLayoutsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem repeaterProfilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clickBarsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem actionTargetGroupsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem virtualFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem computersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem privatepastecomPasteSharingSiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zalleNexcomForumsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem goToURLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatedSitesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zalleNexOnFacebookToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redditcomrmultiboxingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem twittercomISBoxerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem joethemultiboxercomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dualboxingcomToolStripMenuItem;

	}
}

/*
 * Edits one WoW macro action inside a key map. The constructor stores the action and its tree node
 * and builds the controls. It then loads the action's values into them, fills the copy combo with
 * three built-in macros plus every WoW macro action found in the profile's key maps, and counts
 * key-combination conflicts. ApplyChanges writes the control values back into the action and
 * retitles the tree node. Finish refuses to apply until a valid key combination is chosen. The
 * conflict count is recomputed whenever the hotkey changes or the macro control regenerates its
 * text, using the copy combo's items as the set of other macros.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
    public class WoWMacroActionPage : ISBoxerPageBase
    {
		private System.ComponentModel.IContainer components;
		private TargetKeystrokeControl targetKeystrokeControl1;
		private System.Windows.Forms.TextBox textDisplay;
		private System.Windows.Forms.CheckBox checkDisplayAs;
		private System.Windows.Forms.GroupBox groupBox1;
		private WoWMacroControl woWMacroControl1;
		private ComboBox comboCopyMacro;
		private TextBox textMacrosUsingThisKey;
		private Label label1;
		private GroupBox groupBox2;
		private LinkLabel linkKeycombo;
		private ToolTip toolTip1;
		private CheckBox checkRoundRobin;
		private LinkLabel linkLabelSuperseded;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxer_Toolkit.Configs.KeyMaps.WoWMacroAction WoWMacroAction { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

		/// <summary>
		/// The node and action are stored before InitializeComponent and ResetChanges, since
		/// ResetChanges reads WoWMacroAction to fill the controls.
		/// </summary>
		public WoWMacroActionPage(ISBoxerTreeNode tn, ISBoxer_Toolkit.Configs.KeyMaps.WoWMacroAction wma)
		{
            ISBoxerTreeNode = tn;
			WoWMacroAction = wma;

			InitializeComponent();

			this.checkRoundRobin.Text = Localizers.Pages.RoundRobinWithinTarget;
			
			this.targetKeystrokeControl1.HotkeyChanged += new EventHandler(targetKeystrokeControl1_HotkeyChanged);
			this.woWMacroControl1.MacroTextGenerated += new EventHandler(woWMacroControl1_MacroTextGenerated);

			ContextMenuStrip cms = new ContextMenuStrip();
			cms.Items.Add(Localizers.Menus.UndoPage, null, this.OnUndo);
			cms.Items.Add(Localizers.Menus.ApplyPage, null, this.OnApply);
			this.ContextMenuStrip = cms;

			// This must run before AddAllWoWMacros, because it sets ApplyFTLModifiers, which
			// decides which /follow variant is offered. Its own conflict count sees an empty combo
			// and yields 0.
			ResetChanges();

            this.AddAllWoWMacros();
            // Recounted here because the combo has only now been filled with the other macros that
            // the count compares against.
            this.UpdateConflictCount();
		}

        private void woWMacroControl1_MacroTextGenerated(object sender, EventArgs e)
        {
            this.UpdateConflictCount();
        }

        /// <summary>
        /// Counts other WoW macro actions in the copy combo that share this page's key combination
        /// but would produce a different macro. Combos are compared by their string form, ignoring
        /// case. Two macros count as identical when their MacroCommands match ignoring case and
        /// their PreCommand is equal, and TargetLastTarget must also match unless PreCommand is
        /// None. For example, two "/follow" macros with PreCommand Target, one with
        /// TargetLastTarget true and one false, add 1. If the macro control holds no macro, every
        /// other action on the same combo counts. With no valid hotkey the result is 0.
        /// </summary>
        private void UpdateConflictCount()
        {
            int conflicts = 0;
            WoWMacro thiswm = woWMacroControl1.WoWMacro;
            if (!FullISKeyCombo.IsNullOrInvalid(targetKeystrokeControl1.Hotkey))
                foreach (object o in this.comboCopyMacro.Items)
                    if (o is ISBoxer_Toolkit.Configs.KeyMaps.WoWMacroAction)
                    {
                        ISBoxer_Toolkit.Configs.KeyMaps.WoWMacroAction wma = o as ISBoxer_Toolkit.Configs.KeyMaps.WoWMacroAction;
                        if (wma != null)
                        {
                            // Reference comparison. It excludes this page's own action only
                            // because AddAllWoWMacros adds the in-memory objects of the selected
                            // key map and mapped key.
                            if (wma != WoWMacroAction) // exclude itself
                            {
                                if (!FullISKeyCombo.IsNullOrInvalid(wma.Combo) && wma.Combo.ToString().Equals(targetKeystrokeControl1.Hotkey.Combo.ToString(), System.StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // a different macro already uses this key combination
                                    if (thiswm != null && wma.WoWMacro.MacroCommands.Equals(thiswm.MacroCommands, System.StringComparison.InvariantCultureIgnoreCase) && wma.WoWMacro.PreCommand == thiswm.PreCommand && (thiswm.PreCommand == WoWMacro.PreCommandType.None || wma.WoWMacro.TargetLastTarget == thiswm.TargetLastTarget))
                                    {
                                        // but the macros are identical, so it won't be a problem
                                    }
                                    else
                                    {
                                        conflicts++;
                                    }
                                }
                            }
                        }
                    }
            this.textMacrosUsingThisKey.Text = conflicts.ToString();
        }

        private void targetKeystrokeControl1_HotkeyChanged(object sender, EventArgs e)
        {
            this.UpdateConflictCount();
        }

        /// <summary>
        /// Builds the copy list. Index 0 is a placeholder string, then come three built-in actions,
        /// then every WoW macro action in every step of every mapped key of every profile key map,
        /// including this page's own action. Entries of the selected key map and mapped key come
        /// from the in-memory objects rather than the profile's.
        /// </summary>
        private void AddAllWoWMacros()
        {
            int indexOfItem = this.comboCopyMacro.Items.Add("<Copy from...>");
            // Setting the index here does not copy a macro, because the selection handler ignores
            // changes while the combo is unfocused.
            this.comboCopyMacro.SelectedIndex = indexOfItem;

            ISBoxer_Toolkit.Configs.KeyMaps.WoWMacroAction wmainvite = new ISBoxer_Toolkit.Configs.KeyMaps.WoWMacroAction();
            wmainvite.ShortName = "Common: /invite";
            wmainvite.Target = "self";
            wmainvite.WoWMacro = new WoWMacro() { MacroCommands = "!if (\"slot 1\" and character is not \"slot 1\") /invite {SLOT1}\n!if (\"slot 2\" and character is not \"slot 2\") /invite {SLOT2}\n!if (\"slot 3\" and character is not \"slot 3\") /invite {SLOT3}\n!if (\"slot 4\" and character is not \"slot 4\") /invite {SLOT4}\n!if (\"slot 5\" and character is not \"slot 5\") /invite {SLOT5}" };
            indexOfItem = this.comboCopyMacro.Items.Add(wmainvite);

            ISBoxer_Toolkit.Configs.KeyMaps.WoWMacroAction wmajoin = new ISBoxer_Toolkit.Configs.KeyMaps.WoWMacroAction();
            wmajoin.ShortName = "Common: /follow";
            wmajoin.Target = "all other";
            // Set by ResetChanges from the selected key map and mapped key, so the suggested
            // /follow matches whether FTL modifiers apply.
            if (this.woWMacroControl1.ApplyFTLModifiers)
            {
                wmajoin.WoWMacro = new WoWMacro() { MacroCommands = "/follow", PreCommand = WoWMacro.PreCommandType.Target, TargetLastTarget = true };
            }
            else
            {
                wmajoin.WoWMacro = new WoWMacro() { MacroCommands = "/follow focus" };
            }
            indexOfItem = this.comboCopyMacro.Items.Add(wmajoin);

            ISBoxer_Toolkit.Configs.KeyMaps.WoWMacroAction wmaassist = new ISBoxer_Toolkit.Configs.KeyMaps.WoWMacroAction();
            wmaassist.ShortName = "Common: /assist";
            wmaassist.Target = "all other";
            wmaassist.WoWMacro = new WoWMacro() { PreCommand = WoWMacro.PreCommandType.Assist };
            indexOfItem = this.comboCopyMacro.Items.Add(wmaassist);

            KeyMap km;
            MappedKey mk;
            this.GetSelectedObjects(out km,out mk);

            if (Program.ToolkitProfile.KeyMaps != null)
            {
                foreach (KeyMap tkm in Program.ToolkitProfile.KeyMaps)
                {
                    KeyMap lkm = tkm;
                    // Key maps are matched by Name; a mapped key is substituted only within the
                    // already substituted key map.
                    if (km != null && lkm.Name == km.Name)
                    {
                        // use the in-memory copy if it's the one we selected. It might not be identical to the file copy for any number of reasons, and we don't need to ensure it can select another unsaved copy.
                        lkm = km;
                    }
                    if (lkm.Mappings != null)
                    {
                        foreach (MappedKey tmk in lkm.Mappings)
                        {
                            MappedKey lmk = tmk;
                            if (lkm == km && mk != null && lmk.Name == mk.Name)
                            {
                                // use the in-memory copy if it's the one we selected. It might not be identical to the file copy for any number of reasons, and we don't need to ensure it can select another unsaved copy.
                                lmk = mk;
                            }
                            if (lmk.Steps != null)
                            {
                                foreach(Step s in lmk.Steps)
                                {
                                    if (s.Actions != null)
                                        foreach (MappedKeyAction a in s.Actions)
                                        {
                                            if (a is WoWMacroAction)
                                            {
                                                ISBoxer_Toolkit.Configs.KeyMaps.WoWMacroAction twma = a as ISBoxer_Toolkit.Configs.KeyMaps.WoWMacroAction;
                                                this.comboCopyMacro.Items.Add(twma);
                                            }
                                        }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An empty string stands for "not shown". Reading it while the box is unchecked gives an
        /// empty string. Writing null or an empty string unchecks the box and clears the text, so a
        /// ShortName round-trips through the two controls.
        /// </summary>
        private string DisplayAs
        {
            get
            {
                if (!checkDisplayAs.Checked)
                    return string.Empty;
                return textDisplay.Text;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    checkDisplayAs.Checked = false;
                    textDisplay.Text = string.Empty;
                }
                else
                {
                    checkDisplayAs.Checked = true;
                    textDisplay.Text = value;
                }
            }
        }

        /// <summary>
        /// Walks from the main tree's selected node up to the root and records any KeyMap and
        /// MappedKey it meets. A later match overwrites an earlier one, so the one nearest the root
        /// wins. Both stay null when the current page is not a PropertyTreePanel or nothing is
        /// selected.
        /// </summary>
        private void GetSelectedObjects(out KeyMap keymap, out MappedKey mappedkey)
        {
            keymap = null;
            mappedkey = null;
            PropertyTreePanel pt = Program.MainForm.MainPage.CurrentPage as PropertyTreePanel;
            if (pt != null)
            {
                ISBoxerTreeNode tn = pt.Tree.SelectedNode as ISBoxerTreeNode;
                while(tn != null)
                {
                    object o = tn.GetObject();
                    if (o is KeyMap)
                        keymap = o as KeyMap;
                    else if (o is MappedKey)
                        mappedkey = o as MappedKey;
                    tn = tn.Parent as ISBoxerTreeNode;
                }
            }
        }

        /// <summary>
        /// Reloads every control from the stored action, discarding unsaved edits, and recounts
        /// conflicts.
        /// </summary>
        public override void ResetChanges()
        {
            this.targetKeystrokeControl1.SelectedTarget = this.WoWMacroAction.Target;
            this.targetKeystrokeControl1.Hotkey = this.WoWMacroAction.Combo;
            this.DisplayAs = this.WoWMacroAction.ShortName;

            this.checkRoundRobin.Checked = this.WoWMacroAction.RoundRobin;

            KeyMap km;
            MappedKey mk;
            this.GetSelectedObjects(out km, out mk);
            // FTL modifiers stay off when either selected object is missing, when the mapped key
            // leaves the setting null and the key map has it off, or when NullableBool.IsFalse
            // reports the mapped key's setting false. Otherwise they are on; for example, a null
            // mapped key setting under a key map set true turns them on.
            if (km == null || mk == null || ((mk.UseFTLModifiers == null && !km.UseFTLModifiers) || NullableBool.IsFalse(mk.UseFTLModifiers)))
                this.woWMacroControl1.ApplyFTLModifiers = false;
            else
                this.woWMacroControl1.ApplyFTLModifiers = true;

            // Assigned after ApplyFTLModifiers, so the macro control already knows the modifier
            // mode when it receives the macro.
            this.woWMacroControl1.WoWMacro = this.WoWMacroAction.WoWMacro;

            this.UpdateConflictCount();
        }

        /// <summary>
        /// Copies every control value into the action. The tree node text is then refreshed from
        /// the action's ToString so a new name or combination shows in the tree.
        /// </summary>
        public override void ApplyChanges()
        {
            this.WoWMacroAction.Target = this.targetKeystrokeControl1.SelectedTarget;
            this.WoWMacroAction.Combo = this.targetKeystrokeControl1.Hotkey;
            this.WoWMacroAction.ShortName = this.DisplayAs;
            this.WoWMacroAction.WoWMacro = this.woWMacroControl1.WoWMacro;
            this.WoWMacroAction.RoundRobin = checkRoundRobin.Checked;

            ISBoxerTreeNode.Text = WoWMacroAction.ToString();
        }

		private void OnUndo(object sender, System.EventArgs e)
		{
			this.ResetChanges();
		}

		private void OnApply(object sender, System.EventArgs e)
		{
			this.ApplyChanges();
		}

        /// <summary>
        /// Returns false without applying when no valid key combination is set or when the base
        /// check fails. Only then does it apply and return true.
        /// </summary>
        public override bool Finish()
        {
            FullISKeyCombo k = targetKeystrokeControl1.Hotkey;
            if (FullISKeyCombo.IsNullOrInvalid(k))
            {
                MessageBox.Show("You must select a keystroke for the World of Warcraft Macro to be attached to in the game!");
                return false;
            }
            if (!base.Finish())
                return false;
            
            ApplyChanges();

            return true;
        }

        private void comboCopyMacro_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a selection made by the user while the combo has focus copies a macro;
            // programmatic index changes are ignored.
            if (!this.comboCopyMacro.Focused)
                return;
            ISBoxer_Toolkit.Configs.KeyMaps.WoWMacroAction copyWma = this.comboCopyMacro.SelectedItem as ISBoxer_Toolkit.Configs.KeyMaps.WoWMacroAction;
            // The placeholder string at index 0 fails the cast and changes nothing.
            if (copyWma == null)
                return;
            // Only the macro is taken over; the target, key combination, display name and
            // round-robin setting are kept.
            this.woWMacroControl1.WoWMacro = copyWma.WoWMacro;
        }

        private void linkKeycombo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("The 'Key combination' defines the keys that get sent to the game when you press the Hotkey for this Mapped Key. It does not need to match the Hotkey. ISBoxer cannot create macros on your Action Bar buttons, you would need to create those inside the game, and use Keystroke Actions instead -- you should not use an Action Bar key combination in a World of Warcraft Macro Action.");
        }

        private void linkLabelSuperseded_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Called with the page name for the named WoW macro action.
            Program.MainForm.MainPage.WikiChick("Named_WoW_Macro_Action");
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.targetKeystrokeControl1 = new ISBoxer_Toolkit.Controls.TargetKeystrokeControl();
			this.textDisplay = new System.Windows.Forms.TextBox();
			this.checkDisplayAs = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.woWMacroControl1 = new ISBoxer_Toolkit.Controls.WoWMacroControl();
			this.comboCopyMacro = new System.Windows.Forms.ComboBox();
			this.textMacrosUsingThisKey = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.linkKeycombo = new System.Windows.Forms.LinkLabel();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.checkRoundRobin = new System.Windows.Forms.CheckBox();
			this.linkLabelSuperseded = new System.Windows.Forms.LinkLabel();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// targetKeystrokeControl1
			// 
			this.targetKeystrokeControl1.Location = new System.Drawing.Point(3, 3);
			this.targetKeystrokeControl1.Name = "targetKeystrokeControl1";
			this.targetKeystrokeControl1.Size = new System.Drawing.Size(250, 97);
			this.targetKeystrokeControl1.TabIndex = 1;
			// 
			// textDisplay
			// 
			this.textDisplay.Location = new System.Drawing.Point(125, 89);
			this.textDisplay.Name = "textDisplay";
			this.textDisplay.Size = new System.Drawing.Size(123, 20);
			this.textDisplay.TabIndex = 2;
			this.toolTip1.SetToolTip(this.textDisplay, "Check the box to the left to show a custom word or phrase (entered here) under St" +
        "ep,Actions instead of the Key Combination. This helps identify the action withou" +
        "t memorizing keys.");
			// 
			// checkDisplayAs
			// 
			this.checkDisplayAs.AutoSize = true;
			this.checkDisplayAs.Location = new System.Drawing.Point(7, 91);
			this.checkDisplayAs.Name = "checkDisplayAs";
			this.checkDisplayAs.Size = new System.Drawing.Size(116, 17);
			this.checkDisplayAs.TabIndex = 3;
			this.checkDisplayAs.Text = "Display as (in Step)";
			this.toolTip1.SetToolTip(this.checkDisplayAs, "Check this box to show a custom word or phrase under Step,Actions instead of the " +
        "Key Combination. This helps identify the action without memorizing keys.");
			this.checkDisplayAs.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.woWMacroControl1);
			this.groupBox1.Location = new System.Drawing.Point(3, 138);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(386, 181);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Macro Generator";
			// 
			// woWMacroControl1
			// 
			this.woWMacroControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.woWMacroControl1.Location = new System.Drawing.Point(7, 14);
			this.woWMacroControl1.MacroName = null;
			this.woWMacroControl1.Name = "woWMacroControl1";
			this.woWMacroControl1.Size = new System.Drawing.Size(375, 164);
			this.woWMacroControl1.TabIndex = 0;
			// 
			// comboCopyMacro
			// 
			this.comboCopyMacro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboCopyMacro.FormattingEnabled = true;
			this.comboCopyMacro.Location = new System.Drawing.Point(254, 102);
			this.comboCopyMacro.Name = "comboCopyMacro";
			this.comboCopyMacro.Size = new System.Drawing.Size(135, 21);
			this.comboCopyMacro.TabIndex = 9;
			this.toolTip1.SetToolTip(this.comboCopyMacro, "Use this box to copy from another macro. Some common macros are also provided.");
			this.comboCopyMacro.SelectedIndexChanged += new System.EventHandler(this.comboCopyMacro_SelectedIndexChanged);
			// 
			// textMacrosUsingThisKey
			// 
			this.textMacrosUsingThisKey.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.textMacrosUsingThisKey.Location = new System.Drawing.Point(46, 60);
			this.textMacrosUsingThisKey.Name = "textMacrosUsingThisKey";
			this.textMacrosUsingThisKey.ReadOnly = true;
			this.textMacrosUsingThisKey.Size = new System.Drawing.Size(52, 20);
			this.textMacrosUsingThisKey.TabIndex = 10;
			this.textMacrosUsingThisKey.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip1.SetToolTip(this.textMacrosUsingThisKey, "World of Warcraft will only let any given Character have one Macro bound to any g" +
        "iven Key Combination. This number is provided as a guide to help you choose unus" +
        "ed Key Combinations.");
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Location = new System.Drawing.Point(7, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(131, 44);
			this.label1.TabIndex = 11;
			this.label1.Text = "Different WoW Macros using this key combination:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.textMacrosUsingThisKey);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Location = new System.Drawing.Point(244, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(145, 85);
			this.groupBox2.TabIndex = 12;
			this.groupBox2.TabStop = false;
			// 
			// linkKeycombo
			// 
			this.linkKeycombo.AutoSize = true;
			this.linkKeycombo.Location = new System.Drawing.Point(92, 46);
			this.linkKeycombo.Name = "linkKeycombo";
			this.linkKeycombo.Size = new System.Drawing.Size(13, 13);
			this.linkKeycombo.TabIndex = 13;
			this.linkKeycombo.TabStop = true;
			this.linkKeycombo.Text = "?";
			this.linkKeycombo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkKeycombo_LinkClicked);
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 15000;
			this.toolTip1.InitialDelay = 500;
			this.toolTip1.ReshowDelay = 100;
			// 
			// checkRoundRobin
			// 
			this.checkRoundRobin.AutoSize = true;
			this.checkRoundRobin.Location = new System.Drawing.Point(7, 115);
			this.checkRoundRobin.Name = "checkRoundRobin";
			this.checkRoundRobin.Size = new System.Drawing.Size(191, 17);
			this.checkRoundRobin.TabIndex = 23;
			this.checkRoundRobin.Text = "Round-robin within selected Target";
			this.checkRoundRobin.UseVisualStyleBackColor = true;
			// 
			// linkLabelSuperseded
			// 
			this.linkLabelSuperseded.AutoSize = true;
			this.linkLabelSuperseded.Location = new System.Drawing.Point(82, 0);
			this.linkLabelSuperseded.Name = "linkLabelSuperseded";
			this.linkLabelSuperseded.Size = new System.Drawing.Size(212, 13);
			this.linkLabelSuperseded.TabIndex = 24;
			this.linkLabelSuperseded.TabStop = true;
			this.linkLabelSuperseded.Text = "Superseded by Named WoW Macro Action";
			this.linkLabelSuperseded.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSuperseded_LinkClicked);
			// 
			// WoWMacroActionPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.linkLabelSuperseded);
			this.Controls.Add(this.checkRoundRobin);
			this.Controls.Add(this.linkKeycombo);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.comboCopyMacro);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.checkDisplayAs);
			this.Controls.Add(this.textDisplay);
			this.Controls.Add(this.targetKeystrokeControl1);
			this.Name = "WoWMacroActionPage";
			this.Size = new System.Drawing.Size(397, 322);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
    }
}

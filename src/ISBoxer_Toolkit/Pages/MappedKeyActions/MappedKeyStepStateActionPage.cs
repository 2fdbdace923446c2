/*
 * Edits one MappedKeyStepStateAction in a WinForms page. ResetChanges copies the action's values
 * into the controls, and ApplyChanges writes them back; the context menu's Undo and Apply items
 * and Finish call these two. The key map picker, mapped key combo and step combo form a chain: a
 * new key map refills the mapped keys, and a new mapped key refills its numbered steps. The step
 * state settings are kept as ints, where a negative value means "leave unchanged", 0 means off and
 * 1 means on, or a time in milliseconds. The action must be stored before ResetChanges runs,
 * because it reads that field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
    public class MappedKeyStepStateActionPage : ISBoxerPageBase
    {
        private System.ComponentModel.IContainer components = null;
        private ComboBox comboMappedKey;
        private Label labelMappedKey;
        private Controls.KeyMapPicker keyMapPicker1;
        private Label labelKeyMap;
        private Label labelTarget;
        private Controls.TargetPicker targetMapping;
        private Label labelTimer;
        private Controls.ActionTimerControl actionTimer;
        private CheckBox checkTriggerOnce;
        private CheckBox checkForAtLeast;
        private Label label1;
        private NumericUpDown numericSeconds;
        private CheckBox checkDoNotAdvance;
        /// <summary>
        /// Each "modify:" check box decides whether its group box writes a real value or the
        /// negative "leave unchanged" code into the action.
        /// </summary>
        private CheckBox checkUseDoNotAdvance;
        private CheckBox checkUseDisable;
        private RadioButton radioEnableStep;
        private RadioButton radioDisableStep;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label4;
        private GroupBox groupSpecificSet;
        private RadioButton radioSpecificStep;
        private RadioButton radioCurrentStep;
        private ComboBox comboSpecificStep;

        /// <summary>
        /// The tree node and action are stored before InitializeComponent and ResetChanges, because
        /// ResetChanges reads the action and ApplyChanges later renames the node.
        /// </summary>
        public MappedKeyStepStateActionPage (TreeNodes.ISBoxerTreeNode tn, Configs.KeyMaps.MappedKeyStepStateAction action)
        {
            this.ISBoxerTreeNode = tn;
            this.MappedKeyStepStateAction = action;

            this.InitializeComponent ();

            this.labelKeyMap.Text = Localizers.Terms.KeyMap;
            this.labelMappedKey.Text = Localizers.Terms.MappedKey;
            this.labelTarget.Text = Localizers.Terms.Target;
            this.labelTimer.Text = Localizers.Terms.Timer;

            {
                ContextMenuStrip cms = new ContextMenuStrip ();
                cms.Items.Add (
                    Localizers.Menus.UndoPage,
                    null,
                    this.OnUndo);
                cms.Items.Add (
                    Localizers.Menus.ApplyPage,
                    null,
                    this.OnApply);
                this.ContextMenuStrip = cms;
            }
            // These give the radio buttons a default pair. If the stored Enable is negative, its
            // setter only clears checkUseDisable and leaves the radios alone, so "Enable" is what
            // shows when the user ticks "modify:". ResetChanges then replaces the specific/current
            // choice.
            this.radioEnableStep.Checked = true;
            this.radioSpecificStep.Checked = true;

            // Wired here by hand, because the designer code below does not attach this event.
            this.keyMapPicker1.SelectedKeyMapChanged += keyMapPicker1_SelectedKeyMapChanged;

            this.ResetChanges ();
        }

        /// <summary>
        /// Keeps the current mapped key's name, so a key with the same name in the newly picked key
        /// map stays selected. With nothing selected, the list is refilled with an empty name to
        /// match.
        /// </summary>
        private void keyMapPicker1_SelectedKeyMapChanged(object sender, EventArgs e)
        {
            Configs.KeyMaps.MappedKey mkselected = comboMappedKey.SelectedItem as Configs.KeyMaps.MappedKey;
            if (mkselected != null)
            {
                RefreshMappedKeys(mkselected.Name);
            }
            else
            {
                RefreshMappedKeys(string.Empty);
            }
        }

        /// <summary>
        /// Refills the mapped key combo for the picker's current key map and selects the entry
        /// whose Name equals select. If several share that name, the last one added wins. With no
        /// key map picked, the combo is left empty. Setting SelectedIndex raises
        /// comboMappedKey_SelectedIndexChanged, which refills the step list in turn.
        /// </summary>
        private void RefreshMappedKeys(string select)
        {
            this.comboMappedKey.Items.Clear();
			{
				Configs.KeyMaps.KeyMap mkselected = this.keyMapPicker1.SelectedKeyMap;
				if (mkselected == null)
				{
					return;
				}

				Configs.KeyMaps.KeyMap keymap;
				List<Configs.KeyMaps.MappedKey> mappedkeys;
				// The context's key map comes from the page open in the main form. Only a
				// KeyMapRootPage also supplies a list of mapped keys.
				this.GetSelectedObjects(out keymap, out mappedkeys);
				if (keymap != null)
				{
					// If the picker shows the key map being edited in the context, matched by
					// name, the context's list is used, falling back to that object's Mappings
					// below. Otherwise the picker's own key map provides the Mappings.
					if (keymap.Name == mkselected.Name)
					{
						mkselected = keymap;
					}
					else
					{
						mappedkeys = mkselected.Mappings;
					}
				}

				// Covers two cases: there was no context key map, or the context matched but gave
				// no list, as on tree pages below the root.
				if (mappedkeys == null)
				{
					mappedkeys = mkselected.Mappings;
				}
				if (mappedkeys != null)
				{
					foreach (Configs.KeyMaps.MappedKey mappedkey in mappedkeys)
					{
						int i = this.comboMappedKey.Items.Add(mappedkey);
						if (mappedkey.Name == select)
						{
							this.comboMappedKey.SelectedIndex = i;
						}
					}
				}
			}
		}

        /// <summary>
        /// Finds the key map the user is working in, in two ways. On a KeyMapRootPage it takes the
        /// page's KeyMap and MappedKeys directly. On other property tree pages it walks from the
        /// selected node up through its parents, and mappedkeys stays null. On any other page, or
        /// with no selection, both outputs stay null.
        /// </summary>
        private void GetSelectedObjects(out Configs.KeyMaps.KeyMap keymap, out List<Configs.KeyMaps.MappedKey> mappedkeys)
        {
            keymap = null;
            mappedkeys = null;

            Controls.PropertyTreePanel ptp = Program.MainForm.MainPage.CurrentPage as Controls.PropertyTreePanel;
            if (ptp == null)
            {
                return;
            }
            if (ptp is Pages.Root.KeyMapRootPage)
            {
                Pages.Root.KeyMapRootPage panel = (Pages.Root.KeyMapRootPage)ptp;
                mappedkeys = panel.MappedKeys;
                keymap = panel.KeyMap;
                return;
            }

            // Each KeyMap found on the way up overwrites the last one, so the ancestor nearest the
            // tree root is the one returned.
            for (TreeNodes.ISBoxerTreeNode tn = ptp.Tree.SelectedNode as TreeNodes.ISBoxerTreeNode; tn != null; tn = tn.Parent as TreeNodes.ISBoxerTreeNode)
            {
                object o = tn.GetObject ();
                if (o is Configs.KeyMaps.KeyMap)
                {
                    keymap = o as Configs.KeyMaps.KeyMap;
                }
            }
        }

        /// <summary>
        /// Same walk as the overload above, but it also collects a MappedKey from the selected
        /// node's ancestors. As before, the match nearest the root wins for each type. There is no
        /// KeyMapRootPage shortcut here, so on that page both outputs stay null unless its tree
        /// selection has such ancestors.
        /// </summary>
        private void GetSelectedObjects(out Configs.KeyMaps.KeyMap keymap, out Configs.KeyMaps.MappedKey mappedkey)
        {
            keymap = null;
            mappedkey = null;

            Controls.PropertyTreePanel ptp = Program.MainForm.MainPage.CurrentPage as Controls.PropertyTreePanel;
            if (ptp == null)
            {
                return;
            }

            for (TreeNodes.ISBoxerTreeNode tn = ptp.Tree.SelectedNode as TreeNodes.ISBoxerTreeNode; tn != null; tn = tn.Parent as TreeNodes.ISBoxerTreeNode)
            {
                object o = tn.GetObject ();
                if (o is Configs.KeyMaps.KeyMap)
                {
                    keymap = o as Configs.KeyMaps.KeyMap;
                }
                else if (o is Configs.KeyMaps.MappedKey)
                {
                    mappedkey = o as Configs.KeyMaps.MappedKey;
                }
            }
        }

        /// <summary>
        /// Hidden from designer serialization, like the other runtime-only properties here.
        /// ApplyChanges refreshes this node's Text.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public TreeNodes.ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

        [System.ComponentModel.DesignerSerializationVisibility (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Configs.KeyMaps.KeyMap KeyMap
        {
            get
            {
                return this.keyMapPicker1.SelectedKeyMap;
            }
            set
            {
                this.keyMapPicker1.RefreshKeyMaps(value);
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Configs.KeyMaps.MappedKey MappedKey
        {
            get
            {
                return this.comboMappedKey.SelectedItem as Configs.KeyMaps.MappedKey;
            }
            set
            {
                if (value == null)
                {
                    this.RefreshMappedKeys(null);
                }
                else
                {
                    this.RefreshMappedKeys(value.Name);
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Configs.MappedKeyLooseRef MappedKeyLooseRef
        {
            get
            {
                return new Configs.MappedKeyLooseRef()
                {
                    KeyMap = this.KeyMap,
                    MappedKey = this.MappedKey,
                };
            }
            set
            {
                if (value == null)
                {
                    this.KeyMap = null;
                    this.MappedKey = null;
                }
                else
                {
                    this.KeyMap = value.KeyMap;
                    this.MappedKey = value.MappedKey;
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Configs.KeyMaps.MappedKeyStepStateAction MappedKeyStepStateAction { get; private set; }

        /// <summary>
        /// Tri-state code shared with the action's Enable field: -2 when checkUseDisable is clear,
        /// 1 for enable, 0 for disable. The setter treats any negative value as "not modified". For
        /// example, -5 only clears the check box and leaves both radios as they were.
        /// </summary>
        private int Enable
        {
            get
            {
                if (!this.checkUseDisable.Checked)
                {
                    return -2;
                }
                if (this.radioEnableStep.Checked)
                {
                    return 1;
                }
                return 0;
            }
            set
            {
                if (value < 0)
                {
                    this.checkUseDisable.Checked = false;
                }
                else if (value == 0)
                {
                    this.checkUseDisable.Checked = true;
                    this.radioEnableStep.Checked = false;
                    this.radioDisableStep.Checked = true;
                }
                else if (value > 0)
                {
                    this.checkUseDisable.Checked = true;
                    this.radioEnableStep.Checked = true;
                    this.radioDisableStep.Checked = false;
                }
            }
        }

        /// <summary>
        /// Same tri-state code over checkUseDoNotAdvance and checkTriggerOnce: -2, 0 or 1. Setting
        /// 1 also ticks checkDoNotAdvance, but ResetChanges applies StickyTime afterwards, and that
        /// setter has the final say on checkDoNotAdvance and checkUseDoNotAdvance.
        /// </summary>
        private int TriggerOnce
        {
            get
            {
                if (!this.checkUseDoNotAdvance.Checked)
                {
                    return -2;
                }
                if (this.checkTriggerOnce.Checked)
                {
                    return 1;
                }
                return 0;
            }
            set
            {
                if (value < 0)
                {
                    this.checkUseDoNotAdvance.Checked = false;
                }
                else if (value == 0)
                {
                    this.checkUseDoNotAdvance.Checked = true;
                    this.checkTriggerOnce.Checked = false;
                }
                else if (value > 0)
                {
                    this.checkUseDoNotAdvance.Checked = true;
                    this.checkDoNotAdvance.Checked = true;
                    this.checkTriggerOnce.Checked = true;
                }
            }
        }

        /// <summary>
        /// Returns -1 when "Modify Current Step" is chosen. With a specific step chosen it returns
        /// 0 if no step is selected, or otherwise the step's 1-based position in the mapped key.
        /// For example, the third step in the combo gives 3.
        /// </summary>
        private int SelectedStep
        {
            get
            {
                if (!this.radioSpecificStep.Checked)
                {
                    return -1;
                }
                StepHolder sh = this.comboSpecificStep.SelectedItem as StepHolder;
                if (sh == null)
                {
                    return 0;
                }
                return sh.NumStep;
            }
        }

        /// <summary>
        /// Encodes the "do not advance" group into a single int. It is -2 when "modify:" is clear,
        /// 0 when "Do not advance" is clear, and -1 to hold with no time limit. Otherwise it is the
        /// seconds box in milliseconds: 2.5 seconds becomes (int)(2.5f * 1000f) = 2500. The float
        /// multiply truncates toward zero.
        /// </summary>
        private int StickyTime
        {
            get
            {
                if (!this.checkUseDoNotAdvance.Checked)
                {
                    return -2;
                }
                if (!this.checkDoNotAdvance.Checked)
                {
                    return 0;
                }
                if (!this.checkForAtLeast.Checked)
                {
                    return -1;
                }
                return (int) (((float) this.numericSeconds.Value) * 1000f);
            }
            set
            {
                // -1 is tested before the general negative case, because it alone means "hold with
                // no time limit". Any other negative value only clears "modify:".
                if (value == -1)
                {
                    this.checkUseDoNotAdvance.Checked = true;
                    this.checkDoNotAdvance.Checked = true;
                    this.checkForAtLeast.Checked = false;
                }
                else if (value < 0)
                {
                    this.checkUseDoNotAdvance.Checked = false;
                }
                else
                {
                    this.checkUseDoNotAdvance.Checked = true;
                    // Here 0 turns "Do not advance" off and any positive value turns it on. The
                    // seconds box is loaded only for positive values, so 0 leaves the last value
                    // shown.
                    this.checkDoNotAdvance.Checked = value > 0;
                    this.checkForAtLeast.Checked = true;
                    if (value > 0)
                    {
                        // Converts milliseconds to seconds and clamps to the box's limits. For
                        // example, 1500 gives 1.5, and 2,000,000 would give 2000 but is held at
                        // the Maximum of 900 seconds.
                        this.numericSeconds.Value = Math.Max (this.numericSeconds.Minimum, Math.Min (this.numericSeconds.Maximum, value / 1000m));
                    }
                }
            }
        }

        /// <summary>
        /// Reloads every control from the stored action and discards unsaved edits. A Step of 1 or
        /// more selects that specific step. Any other value is shown as "current step".
        /// </summary>
        public override void ResetChanges ()
        {
            this.targetMapping.RefreshTargets (this.MappedKeyStepStateAction.Target, true);
            if (this.MappedKeyStepStateAction.Step >= 1)
            {
                this.MappedKeyLooseRef = this.MappedKeyStepStateAction.MappedKey;
                // Setting MappedKeyLooseRef selects a combo entry, which has already refilled the
                // steps based on the radio state at that moment. This second refill picks the
                // stored step number.
                this.RefreshMappedKeySteps (this.MappedKeyStepStateAction.Step);
                this.radioSpecificStep.Checked = true;
            }
            else
            {
                Configs.KeyMaps.KeyMap keymap;
                Configs.KeyMaps.MappedKey mappedkey;
                // In "current step" mode the specific-step controls are still filled, from the key
                // map and mapped key selected in the tree, so switching to "specific" starts from
                // the key being edited.
                this.GetSelectedObjects (out keymap, out mappedkey);
                if (keymap != null && mappedkey != null)
                {
                    this.MappedKeyLooseRef = new Configs.MappedKeyLooseRef ()
                    {
                        KeyMapString = keymap.Name,
                        MappedKeyString = mappedkey.Name,
                    };
                }
                else
                {
                    this.MappedKeyLooseRef = new Configs.MappedKeyLooseRef ();
                }
                // Step numbers start at 1, so 0 fills the list without selecting any step.
                this.RefreshMappedKeySteps (0);
                this.radioCurrentStep.Checked = true;
            }
            this.actionTimer.ActionTimer = this.MappedKeyStepStateAction.ActionTimer;
            this.Enable = this.MappedKeyStepStateAction.Enable;
            this.TriggerOnce = this.MappedKeyStepStateAction.TriggerOnce;
            // Applied after TriggerOnce because both setters write checkUseDoNotAdvance and
            // checkDoNotAdvance, so StickyTime's states are the ones that remain.
            this.StickyTime = this.MappedKeyStepStateAction.StickyTime;
            // One pass to bring every enabled state in line, including groupSpecificSet, which
            // only the radio handlers update.
            this.UpdateControls ();
        }

        /// <summary>
        /// Writes the controls back into the action and renames the tree node to match. DetachStep
        /// runs while the old MappedKey and Step are still set, and AttachStep runs only after both
        /// new values are in place, so the pair brackets the change of referenced step.
        /// </summary>
        public override void ApplyChanges ()
        {
            this.MappedKeyStepStateAction.DetachStep ();

            this.MappedKeyStepStateAction.MappedKey = this.MappedKeyLooseRef;
            this.MappedKeyStepStateAction.Target = this.targetMapping.SelectedTargetString;
            if (this.radioCurrentStep.Checked)
            {
                // -1 is the stored code for "current step". In specific mode with no step
                // selected, SelectedStep writes 0 instead.
                this.MappedKeyStepStateAction.Step = -1;
            }
            else
            {
                this.MappedKeyStepStateAction.Step = this.SelectedStep;
            }
            this.MappedKeyStepStateAction.AttachStep ();
            this.MappedKeyStepStateAction.ActionTimer = this.actionTimer.ActionTimer;
            this.MappedKeyStepStateAction.Enable = this.Enable;
            this.MappedKeyStepStateAction.StickyTime = this.StickyTime;
            this.MappedKeyStepStateAction.TriggerOnce = this.TriggerOnce;
            this.ISBoxerTreeNode.Text = this.MappedKeyStepStateAction.ToString ();
        }

        private void OnUndo (object sender, EventArgs e)
        {
            this.ResetChanges ();
        }

        private void OnApply (object sender, EventArgs e)
        {
            this.ApplyChanges ();
        }

        /// <summary>
        /// Navigation is refused if the base check fails. Otherwise the page's edits are saved
        /// before the user moves on.
        /// </summary>
        public override bool Finish () //return true to allow user to navigate away from this page. If model/view invalid, return false.
        {
            if (!base.Finish ())
            {
                return false;
            }
            this.ApplyChanges ();
            return true;
        }

        /// <summary>
        /// Enables each dependent control only when its "modify:" box or the specific-step radio is
        /// checked. The controls keep their values while disabled, and the getters above ignore
        /// them.
        /// </summary>
        private void UpdateControls ()
        {
            this.checkDoNotAdvance.Enabled = this.checkUseDoNotAdvance.Checked;
            this.checkForAtLeast.Enabled = this.checkUseDoNotAdvance.Checked;
            this.checkTriggerOnce.Enabled = this.checkUseDoNotAdvance.Checked;
            this.numericSeconds.Enabled = this.checkUseDoNotAdvance.Checked;
            this.radioEnableStep.Enabled = this.checkUseDisable.Checked;
            this.radioDisableStep.Enabled = this.checkUseDisable.Checked;
            this.groupSpecificSet.Enabled = this.radioSpecificStep.Checked;
        }

        /// <summary>
        /// Same four lines as the first part of UpdateControls. They run on every toggle of this
        /// check box, including toggles from the setters.
        /// </summary>
        private void checkUseDoNotAdvance_CheckedChanged (object sender, EventArgs e)
        {
            this.checkDoNotAdvance.Enabled = this.checkUseDoNotAdvance.Checked;
            this.checkForAtLeast.Enabled = this.checkUseDoNotAdvance.Checked;
            this.checkTriggerOnce.Enabled = this.checkUseDoNotAdvance.Checked;
            this.numericSeconds.Enabled = this.checkUseDoNotAdvance.Checked;
        }

        private void checkUseDisable_CheckedChanged (object sender, EventArgs e)
        {
            this.radioEnableStep.Enabled = this.checkUseDisable.Checked;
            this.radioDisableStep.Enabled = this.checkUseDisable.Checked;
        }

        /// <summary>
        /// Both radio handlers call UpdateControls, because checking one radio also unchecks the
        /// other and raises events on both.
        /// </summary>
        private void radioSpecificStep_CheckedChanged (object sender, EventArgs e)
        {
            this.UpdateControls ();
        }

        private void radioCurrentStep_CheckedChanged (object sender, EventArgs e)
        {
            this.UpdateControls ();
        }

        /// <summary>
        /// In specific mode this tries to keep the same step number when switching to another
        /// mapped key. SelectedStep reads the old list before RefreshMappedKeySteps clears it.
        /// Otherwise step 1 is preselected. For example, step 3 on a key switched to one with two
        /// steps ends with nothing selected.
        /// </summary>
        private void comboMappedKey_SelectedIndexChanged (object sender, EventArgs e)
        {
            int selectedStep = 1;
            if (this.radioSpecificStep.Checked)
            {
                selectedStep = this.SelectedStep;
            }
            this.RefreshMappedKeySteps (selectedStep);
        }

        /// <summary>
        /// Lists the selected mapped key's steps, numbered from 1 in list order, and selects the
        /// one numbered SelectStep. 0 or -1 leaves nothing selected. With no mapped key, or a key
        /// with no step list, the combo stays empty.
        /// </summary>
        private void RefreshMappedKeySteps (int SelectStep)
        {
            this.comboSpecificStep.Items.Clear();
            Configs.KeyMaps.MappedKey mk = this.MappedKey;
            if (mk == null || mk.Steps == null)
            {
                return;
            }

            {
                int step = 0;
                foreach (Configs.KeyMaps.Step s in mk.Steps)
                {
                    step++;
                    StepHolder sh = new StepHolder (s, step);
                    int i = this.comboSpecificStep.Items.Add (sh);
                    if (step == SelectStep)
                    {
                        this.comboSpecificStep.SelectedIndex = i;
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer container when it exists, then lets the base class dispose the
        /// child controls.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose ();
            }
            base.Dispose (disposing);
        }        

        /// <summary>
        /// Layout and numeric initialisation are suspended while the controls are built and resumed
        /// at the end, so positions are computed once.
        /// </summary>
        private void InitializeComponent ()
        {
            this.comboMappedKey = new ComboBox ();
            this.labelMappedKey = new Label ();
            this.keyMapPicker1 = new Controls.KeyMapPicker ();
            this.labelKeyMap = new Label ();
            this.labelTarget = new Label ();
            this.targetMapping = new Controls.TargetPicker ();
            this.labelTimer = new Label ();
            this.actionTimer = new Controls.ActionTimerControl ();
            this.checkTriggerOnce = new CheckBox ();
            this.checkForAtLeast = new CheckBox ();
            this.label1 = new Label ();
            this.numericSeconds = new NumericUpDown ();
            this.checkDoNotAdvance = new CheckBox ();
            this.checkUseDoNotAdvance = new CheckBox ();
            this.checkUseDisable = new CheckBox ();
            this.radioEnableStep = new RadioButton ();
            this.radioDisableStep = new RadioButton ();
            this.groupBox1 = new GroupBox ();
            this.groupBox2 = new GroupBox ();
            this.label4 = new Label ();
            this.groupSpecificSet = new GroupBox ();
            this.comboSpecificStep = new ComboBox ();
            this.radioSpecificStep = new RadioButton ();
            this.radioCurrentStep = new RadioButton ();
            ((System.ComponentModel.ISupportInitialize) (this.numericSeconds)).BeginInit ();
            this.groupBox1.SuspendLayout ();
            this.groupBox2.SuspendLayout ();
            this.groupSpecificSet.SuspendLayout ();
            this.SuspendLayout ();
            // 
            // comboMappedKey
            // 
            this.comboMappedKey.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.comboMappedKey.FormattingEnabled = true;
            this.comboMappedKey.Location = new Point (22, 63);
            this.comboMappedKey.Name = "comboMappedKey";
            this.comboMappedKey.Size = new Size (325, 21);
            this.comboMappedKey.TabIndex = 27;
            this.comboMappedKey.SelectedIndexChanged += new EventHandler (this.comboMappedKey_SelectedIndexChanged);
            // 
            // labelMappedKey
            // 
            this.labelMappedKey.AutoSize = true;
            this.labelMappedKey.Location = new Point (3, 47);
            this.labelMappedKey.Name = "labelMappedKey";
            this.labelMappedKey.Size = new Size (67, 13);
            this.labelMappedKey.TabIndex = 26;
            this.labelMappedKey.Text = "Mapped Key";
            // 
            // keyMapPicker1
            // 
            this.keyMapPicker1.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.keyMapPicker1.Location = new Point (22, 23);
            this.keyMapPicker1.Name = "keyMapPicker1";
            this.keyMapPicker1.Size = new Size (325, 21);
            this.keyMapPicker1.TabIndex = 25;
            // 
            // labelKeyMap
            // 
            this.labelKeyMap.AutoSize = true;
            this.labelKeyMap.Location = new Point (3, 7);
            this.labelKeyMap.Name = "labelKeyMap";
            this.labelKeyMap.Size = new Size (49, 13);
            this.labelKeyMap.TabIndex = 24;
            this.labelKeyMap.Text = "Key Map";
            // 
            // labelTarget
            // 
            this.labelTarget.AutoSize = true;
            this.labelTarget.Location = new Point (3, 3);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new Size (38, 13);
            this.labelTarget.TabIndex = 23;
            this.labelTarget.Text = "Target";
            // 
            // targetMapping
            // 
            this.targetMapping.AllowSelf = false;
            this.targetMapping.IncludeRelayGroups = true;
            this.targetMapping.Location = new Point (25, 20);
            this.targetMapping.Name = "targetMapping";
            this.targetMapping.Size = new Size (212, 21);
            this.targetMapping.TabIndex = 22;
            // 
            // labelTimer
            // 
            this.labelTimer.AutoSize = true;
            this.labelTimer.Location = new Point (8, 306);
            this.labelTimer.Name = "labelTimer";
            this.labelTimer.Size = new Size (33, 13);
            this.labelTimer.TabIndex = 32;
            this.labelTimer.Text = "Timer";
            // 
            // actionTimer
            // 
            this.actionTimer.ActionTimer = null;
            this.actionTimer.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.actionTimer.Location = new Point (42, 322);
            this.actionTimer.Name = "actionTimer";
            this.actionTimer.Size = new Size (354, 20);
            this.actionTimer.TabIndex = 31;
            // 
            // checkTriggerOnce
            // 
            this.checkTriggerOnce.AutoSize = true;
            // Starts disabled to match the cleared "modify:" box. The enabled states of the other
            // dependent controls are set at run time by UpdateControls.
            this.checkTriggerOnce.Enabled = false;
            this.checkTriggerOnce.Location = new Point (10, 65);
            this.checkTriggerOnce.Name = "checkTriggerOnce";
            this.checkTriggerOnce.Size = new Size (125, 17);
            this.checkTriggerOnce.TabIndex = 37;
            this.checkTriggerOnce.Text = "and only trigger once";
            this.checkTriggerOnce.UseVisualStyleBackColor = true;
            // 
            // checkForAtLeast
            // 
            this.checkForAtLeast.AutoSize = true;
            this.checkForAtLeast.Location = new Point (10, 42);
            this.checkForAtLeast.Name = "checkForAtLeast";
            this.checkForAtLeast.Size = new Size (87, 17);
            this.checkForAtLeast.TabIndex = 34;
            this.checkForAtLeast.Text = "... for at least";
            this.checkForAtLeast.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point (162, 42);
            this.label1.Name = "label1";
            this.label1.Size = new Size (47, 13);
            this.label1.TabIndex = 36;
            this.label1.Text = "seconds";
            // 
            // numericSeconds
            // 
            this.numericSeconds.DecimalPlaces = 1;
            this.numericSeconds.Increment = new decimal (new int[] { 1, 0, 0, 65536 });
            this.numericSeconds.Location = new Point (103, 40);
            this.numericSeconds.Maximum = new decimal (new int[] { 900, 0, 0, 0 });
            this.numericSeconds.Minimum = new decimal (new int[] { 1, 0, 0, 65536 });
            this.numericSeconds.Name = "numericSeconds";
            this.numericSeconds.Size = new Size (53, 20);
            this.numericSeconds.TabIndex = 35;
            this.numericSeconds.Value = new decimal (new int[] { 1, 0, 0, 65536 });
            // 
            // checkDoNotAdvance
            // 
            this.checkDoNotAdvance.AutoSize = true;
            this.checkDoNotAdvance.Location = new Point (10, 19);
            this.checkDoNotAdvance.Name = "checkDoNotAdvance";
            this.checkDoNotAdvance.Size = new Size (179, 17);
            this.checkDoNotAdvance.TabIndex = 33;
            this.checkDoNotAdvance.Text = "Do not advance to the next step";
            this.checkDoNotAdvance.UseVisualStyleBackColor = true;
            // 
            // checkUseDoNotAdvance
            // 
            this.checkUseDoNotAdvance.AutoSize = true;
            // A negative or zero Y places the "modify:" check box on the group box's top edge,
            // where it takes the place of a caption, since neither group box sets Text.
            this.checkUseDoNotAdvance.Location = new Point (10, -1);
            this.checkUseDoNotAdvance.Name = "checkUseDoNotAdvance";
            this.checkUseDoNotAdvance.Size = new Size (59, 17);
            this.checkUseDoNotAdvance.TabIndex = 39;
            this.checkUseDoNotAdvance.Text = "modify:";
            this.checkUseDoNotAdvance.UseVisualStyleBackColor = true;
            this.checkUseDoNotAdvance.CheckedChanged += new EventHandler (this.checkUseDoNotAdvance_CheckedChanged);
            // 
            // checkUseDisable
            // 
            this.checkUseDisable.AutoSize = true;
            this.checkUseDisable.Location = new Point (6, 0);
            this.checkUseDisable.Name = "checkUseDisable";
            this.checkUseDisable.Size = new Size (59, 17);
            this.checkUseDisable.TabIndex = 42;
            this.checkUseDisable.Text = "modify:";
            this.checkUseDisable.UseVisualStyleBackColor = true;
            this.checkUseDisable.CheckedChanged += new EventHandler (this.checkUseDisable_CheckedChanged);
            // 
            // radioEnableStep
            // 
            this.radioEnableStep.AutoSize = true;
            this.radioEnableStep.Location = new Point (10, 17);
            this.radioEnableStep.Name = "radioEnableStep";
            this.radioEnableStep.Size = new Size (102, 17);
            this.radioEnableStep.TabIndex = 43;
            this.radioEnableStep.TabStop = true;
            this.radioEnableStep.Text = "Enable this Step";
            this.radioEnableStep.UseVisualStyleBackColor = true;
            // 
            // radioDisableStep
            // 
            this.radioDisableStep.AutoSize = true;
            this.radioDisableStep.Location = new Point (10, 38);
            this.radioDisableStep.Name = "radioDisableStep";
            this.radioDisableStep.Size = new Size (104, 17);
            this.radioDisableStep.TabIndex = 44;
            this.radioDisableStep.TabStop = true;
            this.radioDisableStep.Text = "Disable this Step";
            this.radioDisableStep.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add (this.radioDisableStep);
            this.groupBox1.Controls.Add (this.radioEnableStep);
            this.groupBox1.Controls.Add (this.checkUseDisable);
            this.groupBox1.Location = new Point (27, 222);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size (150, 61);
            this.groupBox1.TabIndex = 45;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add (this.checkTriggerOnce);
            this.groupBox2.Controls.Add (this.checkForAtLeast);
            this.groupBox2.Controls.Add (this.label1);
            this.groupBox2.Controls.Add (this.checkUseDoNotAdvance);
            this.groupBox2.Controls.Add (this.numericSeconds);
            this.groupBox2.Controls.Add (this.checkDoNotAdvance);
            this.groupBox2.Location = new Point (183, 222);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size (212, 91);
            this.groupBox2.TabIndex = 46;
            this.groupBox2.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point (3, 87);
            this.label4.Name = "label4";
            this.label4.Size = new Size (29, 13);
            this.label4.TabIndex = 30;
            this.label4.Text = "Step";
            // 
            // groupSpecificSet
            // 
            this.groupSpecificSet.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupSpecificSet.Controls.Add (this.comboSpecificStep);
            this.groupSpecificSet.Controls.Add (this.label4);
            this.groupSpecificSet.Controls.Add (this.comboMappedKey);
            this.groupSpecificSet.Controls.Add (this.labelMappedKey);
            this.groupSpecificSet.Controls.Add (this.keyMapPicker1);
            this.groupSpecificSet.Controls.Add (this.labelKeyMap);
            // Contains the key map, mapped key and step controls, so disabling this group in
            // UpdateControls greys them all out together in "current step" mode.
            this.groupSpecificSet.Location = new Point (25, 86);
            this.groupSpecificSet.MinimumSize = new Size (367, 130);
            this.groupSpecificSet.Name = "groupSpecificSet";
            this.groupSpecificSet.Size = new Size (367, 130);
            this.groupSpecificSet.TabIndex = 47;
            this.groupSpecificSet.TabStop = false;
            // 
            // comboSpecificStep
            // 
            this.comboSpecificStep.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.comboSpecificStep.FormattingEnabled = true;
            this.comboSpecificStep.Location = new Point (22, 103);
            this.comboSpecificStep.Name = "comboSpecificStep";
            this.comboSpecificStep.Size = new Size (325, 21);
            this.comboSpecificStep.TabIndex = 31;
            // 
            // radioSpecificStep
            // 
            this.radioSpecificStep.AutoSize = true;
            this.radioSpecificStep.Location = new Point (11, 70);
            this.radioSpecificStep.Name = "radioSpecificStep";
            this.radioSpecificStep.Size = new Size (125, 17);
            this.radioSpecificStep.TabIndex = 48;
            this.radioSpecificStep.TabStop = true;
            this.radioSpecificStep.Text = "Modify Specific Step:";
            this.radioSpecificStep.UseVisualStyleBackColor = true;
            this.radioSpecificStep.CheckedChanged += new EventHandler (this.radioSpecificStep_CheckedChanged);
            // 
            // radioCurrentStep
            // 
            this.radioCurrentStep.AutoSize = true;
            this.radioCurrentStep.Location = new Point (11, 47);
            this.radioCurrentStep.Name = "radioCurrentStep";
            this.radioCurrentStep.Size = new Size (118, 17);
            this.radioCurrentStep.TabIndex = 49;
            this.radioCurrentStep.TabStop = true;
            this.radioCurrentStep.Text = "Modify Current Step";
            this.radioCurrentStep.UseVisualStyleBackColor = true;
            this.radioCurrentStep.CheckedChanged += new EventHandler (this.radioCurrentStep_CheckedChanged);
            // 
            // MappedKeyStepStateActionPage
            // 
            this.AutoScaleDimensions = new SizeF (6F, 13F);
            this.Controls.Add (this.radioCurrentStep);
            this.Controls.Add (this.radioSpecificStep);
            this.Controls.Add (this.groupSpecificSet);
            this.Controls.Add (this.groupBox2);
            this.Controls.Add (this.groupBox1);
            this.Controls.Add (this.labelTimer);
            this.Controls.Add (this.actionTimer);
            this.Controls.Add (this.labelTarget);
            this.Controls.Add (this.targetMapping);
            this.Name = "MappedKeyStepStateActionPage";
            this.Size = new Size (413, 350);
            ((System.ComponentModel.ISupportInitialize) (this.numericSeconds)).EndInit ();
            this.groupBox1.ResumeLayout (false);
            this.groupBox1.PerformLayout ();
            this.groupBox2.ResumeLayout (false);
            this.groupBox2.PerformLayout ();
            this.groupSpecificSet.ResumeLayout (false);
            this.groupSpecificSet.PerformLayout ();
            this.ResumeLayout (false);
            this.PerformLayout ();
        }

        /// <summary>
        /// Pairs a Step with its 1-based position, so the step combo can show numbered text and
        /// SelectedStep can read the number back without searching the list.
        /// </summary>
        public class StepHolder
        {
            public StepHolder (Configs.KeyMaps.Step step, int nStep)
            {
                this.Step = step;
                this.NumStep = nStep;
            }

            public Configs.KeyMaps.Step Step { get; private set; }

            public int NumStep { get; private set; }

            public override string ToString ()
            {
                // The combo shows each item through ToString, so the step's display text is built
                // with its position.
                return this.Step.GetDisplayText (this.NumStep);
            }
        }
    }
}

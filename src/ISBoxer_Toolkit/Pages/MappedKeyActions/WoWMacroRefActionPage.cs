/*
 * Edits one WoWMacroRefAction: its target, round-robin flag, WoW macro reference, custom modifiers
 * and FTL-modifier flag. ResetChanges loads the action into the controls, and ApplyChanges writes
 * the controls back. The macro-changed handler keeps three things in line with the selected macro:
 * the read-only key combination, the description and the set of modifiers the FTL picker may
 * offer. The handler runs both when the macro control raises WoWMacroChanged and directly from
 * ResetChanges. The Undo and Apply context-menu items and Finish all go through ResetChanges and
 * ApplyChanges.
 */
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.TreeNodes;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
    public partial class WoWMacroRefActionPage : ISBoxerPageBase
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WoWMacroRefAction WoWMacroRefAction { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

        /// <summary>
        /// The action and tree node are stored before anything else because ResetChanges, called at
        /// the end, reads WoWMacroRefAction. ApplyChanges later renames ISBoxerTreeNode, so both
        /// are expected to be non-null.
        /// </summary>
        public WoWMacroRefActionPage(ISBoxerTreeNode tn, WoWMacroRefAction wma)
        {
            ISBoxerTreeNode = tn;
            WoWMacroRefAction = wma;

            InitializeComponent();

            labelTarget.Text = Localizers.Terms.Target;
            labelWoWMacro.Text = Localizers.Terms.WoWMacro;
            checkRoundRobin.Text = Localizers.Pages.RoundRobinWithinTarget;
            labelDescription.Text = Localizers.Pages.DescriptionOfSelectedTerm(Localizers.Terms.WoWMacro);
            ftlPicker1.Text = "Add optional modifiers";
            // This is subscribed before ResetChanges loads the macro, and ResetChanges also calls
            // the handler directly. The dependent controls are therefore refreshed whether or not
            // assigning WoWMacro raises the event.
            miniWoWMacroRefControl1.WoWMacroChanged += miniWoWMacroRefControl1_WoWMacroChanged;

            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
            menu.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);
            ContextMenuStrip = menu;

            ResetChanges();
        }

        /// <summary>
        /// Derives state from the selected macro. A null reference, or a reference whose WoWMacro
        /// is null, clears the description and key combination, and the available modifiers become
        /// an empty FTLModifierSet. Otherwise the macro's own Combo and the reference's Description
        /// are shown.
        /// </summary>
        void miniWoWMacroRefControl1_WoWMacroChanged(object sender, EventArgs e)
        {
            // The allowed-modifier set is refreshed before the branch, so it tracks the macro in
            // both cases.
            this.ftlPicker1.FTLModifierAvailabilitySet = this.GetAllowedModifiers();

            WoWMacroLooseRef macroref = miniWoWMacroRefControl1.WoWMacro;
            if (macroref == null || macroref.WoWMacro == null)
            {
                richDescription.Text = string.Empty;
                this.KeyCombination = null;
            }
            else
            {
                KeyCombination = macroref.WoWMacro.Combo;
                richDescription.Text = macroref.Description;
            }
        }

        /// <summary>
        /// This is display only: the setter is private and the hotkey control is disabled in the
        /// designer. Its value comes solely from the selected macro, and ApplyChanges never stores
        /// it in the action.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FullISKeyCombo KeyCombination
        {
            get
            {
                return hotkeyKeyCombination.FullHotkey;
            }
            private set
            {
                hotkeyKeyCombination.FullHotkey = value;
            }
        }

        /// <summary>
        /// Returns the selected macro's AllowCustomModifiers, or a new empty set when no macro is
        /// resolved, so the picker never receives null from here.
        /// </summary>
        private FTLModifierSet GetAllowedModifiers()
        {
            WoWMacroLooseRef macroref = miniWoWMacroRefControl1.WoWMacro;
            return macroref != null && macroref.WoWMacro != null ? macroref.WoWMacro.AllowCustomModifiers : new FTLModifierSet();          
        }

        /// <summary>
        /// The chosen modifiers are restored first, then the availability set, then the handler
        /// runs with null EventArgs. The handler ignores its arguments and also resets
        /// availability, key combination and description.
        /// </summary>
        public override void ResetChanges()
        {
            targetMapping.RefreshTargets(WoWMacroRefAction.Target, true);
            checkRoundRobin.Checked = WoWMacroRefAction.RoundRobin;
            miniWoWMacroRefControl1.WoWMacro = WoWMacroRefAction.WoWMacro;
            ftlPicker1.FTLModifierSet = WoWMacroRefAction.UseCustomModifiers;
            this.ftlPicker1.FTLModifierAvailabilitySet = GetAllowedModifiers();
            checkUseFTLModifiers.Checked = WoWMacroRefAction.UseFTLModifiers;

            this.miniWoWMacroRefControl1_WoWMacroChanged(this, null);
        }

        /// <summary>
        /// Only user-editable values are copied, because the key combination is derived from the
        /// macro. The tree node text is then rebuilt from the action's ToString so the tree label
        /// reflects the new values.
        /// </summary>
        public override void ApplyChanges()
        {
            WoWMacroRefAction.Target = targetMapping.SelectedTargetString;
            WoWMacroRefAction.UseCustomModifiers = ftlPicker1.FTLModifierSet;
            WoWMacroRefAction.UseFTLModifiers = checkUseFTLModifiers.Checked;
            WoWMacroRefAction.RoundRobin = checkRoundRobin.Checked;
            WoWMacroRefAction.WoWMacro = miniWoWMacroRefControl1.WoWMacro;
            ISBoxerTreeNode.Text = WoWMacroRefAction.ToString();
        }

        private void OnUndo(object sender, EventArgs e)
        {
            ResetChanges();
        }

        private void OnApply(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        /// <summary>
        /// Changes are applied only when the base class allows the page to finish; a false result
        /// leaves the action untouched.
        /// </summary>
        public override bool Finish()
        {
            if (!base.Finish())
                return false;
            ApplyChanges();
            return true;
        }
    }
}

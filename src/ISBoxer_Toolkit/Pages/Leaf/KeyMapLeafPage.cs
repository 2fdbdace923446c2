/*
 * Edits one KeyMap's Hold and FTL defaults, its mode and its description. ResetChanges copies the
 * model into the controls and ApplyChanges copies the controls back. The context menu exposes both
 * as undo and apply. Finish writes the edits only once the base page accepts.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Pages.Leaf
{
	public partial class KeyMapLeafPage : ISBoxerPageBase
    {
        public KeyMap KeyMap { get; private set; }

        public KeyMapLeafPage(KeyMap keymap)
        {
            this.KeyMap = keymap;
			// Static, so it holds the key map of whichever page was constructed most recently,
			// shared by every instance.
			LastKeyMap = keymap;

            InitializeComponent();

            labelDescription.Text = Localizers.Pages.DescriptionOfTerm(Localizers.Terms.KeyMap);

			// Must follow InitializeComponent because it writes into the controls. It makes the
			// page open showing the saved values.
			ResetChanges();

            ContextMenuStrip contextMenuStrip1 = new ContextMenuStrip();
            contextMenuStrip1.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
            contextMenuStrip1.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);
            this.ContextMenuStrip = contextMenuStrip1;
        }
		public static KeyMap LastKeyMap { get; private set; }

        private void OnUndo(object sender, EventArgs e)
        {
            ResetChanges();
        }

        private void OnApply(object sender, EventArgs e)
        {
            ApplyChanges();
        }

		public override void ResetChanges()
		{
            checkHold.Checked = KeyMap.Hold;
            checkFTL.Checked = KeyMap.UseFTLModifiers;
            mappedKeyModePicker1.SelectedValue = KeyMap.Mode;
			richDescription.Text = KeyMap.Description;
		}
		public override void ApplyChanges()
		{
            KeyMap.Hold = checkHold.Checked;
            KeyMap.UseFTLModifiers = checkFTL.Checked;
            KeyMap.Mode = mappedKeyModePicker1.SelectedValue;
			KeyMap.Description = richDescription.Text;
		}

        public override bool Finish()
		{
			if (!base.Finish())
				return false;
			// Edits reach the KeyMap only when the base page allowed finishing.
			ApplyChanges();
			return true;
		}

        private void KeyMapLeafPage_Load(object sender, EventArgs e)
        {
        }
    }
}

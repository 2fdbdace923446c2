/*
 * Edits a MappedKey's advanced options: FTL modifiers (which may inherit from the owning KeyMap),
 * manual load, the reset timer and type, and the send-next-click target. Wrapper properties turn
 * control state into model values, for example an unticked reset box reads as Never. ResetChanges
 * loads the model through these properties and ApplyChanges writes them back. The manual-load box
 * instead writes to the model as soon as it changes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Pages.Leaf;
namespace ISBoxer_Toolkit.Pages.Leaf
{
	public partial class MappedKeyAdvancedPage : ISBoxerPageBase
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MappedKey MappedKey { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public KeyMap KeyMap { get; private set; }

		public MappedKeyAdvancedPage(KeyMap keymap, MappedKey mappedkey)
		{
			this.MappedKey = mappedkey;
			this.KeyMap = keymap;
			InitializeComponent();

			// Index 0 carries a null value meaning "use the key map's setting". Its label reflects
			// the key map's FTL flag as read here, at construction.
			if (keymap.UseFTLModifiers)
				comboUseFTLModifiers.Items.Add(new MappedKeyLeafPage.NullableComboValue(null, "Default (On)"));
			else
				comboUseFTLModifiers.Items.Add(new MappedKeyLeafPage.NullableComboValue(null, "Default (Off)"));

			comboUseFTLModifiers.Items.Add(new MappedKeyLeafPage.NullableComboValue(new NullableBool() { Value = true }, "On"));
			comboUseFTLModifiers.Items.Add(new MappedKeyLeafPage.NullableComboValue(new NullableBool() { Value = false }, "Off"));

			// Gives the picker a starting choice, so a key whose ResetType is Never still shows
			// this option if the reset box is later ticked.
			this.mappedKeyResetTypePicker1.SelectedValue = MappedKeyResetType.FromFirstPress;

			// Must run after the combo items exist, since setting UseFTLModifiers searches them.
			ResetChanges();

			ContextMenuStrip contextMenuStrip1 = new ContextMenuStrip();
			contextMenuStrip1.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
			contextMenuStrip1.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);
			this.ContextMenuStrip = contextMenuStrip1;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MappedKeyResetType ResetType
		{
			get
			{
				// An unticked box wins, so Never is returned whatever the picker shows.
				if (!checkReset.Checked)
					return MappedKeyResetType.Never;
				else
					return this.mappedKeyResetTypePicker1.SelectedValue;
			}
			set
			{
				// Never only unticks the box; the picker keeps its previous choice.
				if(value == MappedKeyResetType.Never)
				{
					checkReset.Checked = false;
				}
				else
				{
					checkReset.Checked = true;
					this.mappedKeyResetTypePicker1.SelectedValue = value;
				}
			}
		}

		private void SetNullableComboValue(ComboBox combo, NullableBool Value)
		{
			// Selects the first item whose value matches: a null Value matches the Default item,
			// otherwise the bools are compared. For example, false skips index 0 (null) and index
			// 1 (true), then selects index 2. If nothing matches, the selection is left unchanged.
			for (int i = 0; i < combo.Items.Count; ++i)
			{
				var item = combo.Items[i] as MappedKeyLeafPage.NullableComboValue;
				if (Value == null)
				{
					if (item.Value == null)
					{
						combo.SelectedIndex = i;
						break;
					}
				}
				else
				{
					if (item.Value != null)
					{
						if (Value.Value == item.Value.Value)
						{
							combo.SelectedIndex = i;
							break;
						}
					}
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NullableBool UseFTLModifiers
		{
			get
			{
				MappedKeyLeafPage.NullableComboValue value = comboUseFTLModifiers.SelectedItem as MappedKeyLeafPage.NullableComboValue;
				// No selection reads as null, the same as choosing Default.
				if (value == null)
					return null;
				else
					return value.Value;
			}
			set
			{
				SetNullableComboValue(comboUseFTLModifiers, value);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public float ResetTimer
		{
			get
			{
				return (float)this.numericResetTimer.Value;
			}
			set
			{
				// Zero or negative timers are ignored, leaving the control's current value.
				// NumericUpDown throws for values outside its Minimum and Maximum.
				if (value > 0)
				{
					this.numericResetTimer.Value = (decimal)value;
				}
			}
		}		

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
			this.UseFTLModifiers = MappedKey.UseFTLModifiers;

			this.checkManualLoad.Checked = MappedKey.ManualLoad;
			this.ResetTimer = MappedKey.ResetTimer;
			this.ResetType = MappedKey.ResetType;

			// A null or empty target string is read as Send Next Click being off.
			if (string.IsNullOrEmpty(MappedKey.SendNextClick))
			{
				this.checkSendNextClick.Checked = false;
				this.checkBlock.Checked = false;
				this.targetSendNextClick.RefreshTargets(false);
			}
			else
			{
				this.checkSendNextClick.Checked = true;
				this.checkBlock.Checked = MappedKey.SendNextClickBlockLocal;
				this.targetSendNextClick.RefreshTargets(MappedKey.SendNextClick, checkBlock.Checked);
			}
        }
        public override void ApplyChanges()
        {
			MappedKey.UseFTLModifiers = this.UseFTLModifiers;

			MappedKey.ResetTimer = this.ResetTimer;
			MappedKey.ResetType = this.ResetType;
			MappedKey.ManualLoad = this.checkManualLoad.Checked;

			// Unticked clears the target to null, which ResetChanges reads back as off.
			if (this.checkSendNextClick.Checked)
			{
				MappedKey.SendNextClick = targetSendNextClick.SelectedTargetString;
				MappedKey.SendNextClickBlockLocal = checkBlock.Checked;
			}
			else
			{
				MappedKey.SendNextClick = null;
				MappedKey.SendNextClickBlockLocal = false;
			}
        }

        public override bool Finish()
		{
			if (!base.Finish())
				return false;
			// Writes to the model only after the base page accepts.
			ApplyChanges();
			return true;
		}

        private void checkBlock_CheckedChanged(object sender, EventArgs e)
        {
			targetSendNextClick.RefreshTargets(targetSendNextClick.SelectedTargetString, checkBlock.Checked);
        }

        private void checkManualLoad_CheckedChanged(object sender, EventArgs e)
        {
			// Updates the model on every change, outside ApplyChanges. This includes when
			// ResetChanges sets the box.
			MappedKey.ManualLoad = checkManualLoad.Checked;
        }
    }
}

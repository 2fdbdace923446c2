/*
 * Edits the key sets of the input devices held in Program.InputDeviceDictionary and writes them
 * back to disk. Choosing a device fills the left list with its "default" key set and the combo
 * with its other key sets. Choosing one of those fills the right list. Controls copied across
 * become new entries in that key set, keyed by control number. The name boxes write straight into
 * the selected Control object, and selecting a control in one list highlights the control with the
 * same number and type in the other. Save writes every device, not just the shown one, and then
 * reloads them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using Microsoft.Win32;

namespace ISBoxer_Toolkit.Forms
{
	public class InputDeviceEditorForm : Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Uses MultiExtended selection, so several default controls can be copied in one click.
		/// </summary>
		private System.Windows.Forms.ListBox listDefaultKeySet;
		private System.Windows.Forms.ComboBox comboInputDevices;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboKeySets;
		/// <summary>
		/// Keeps the designer's default single selection, so SelectedItem is the one control being
		/// renamed.
		/// </summary>
		private System.Windows.Forms.ListBox listNewKeySet;
		private System.Windows.Forms.TextBox textNewKeySet;
		private System.Windows.Forms.Button buttonAddKeySet;
		private System.Windows.Forms.Button buttonAddToKeySet;
		private System.Windows.Forms.Button buttonRemoveFromKeySet;
		private System.Windows.Forms.Button buttonDelKeySet;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelDefaultControlName;
		private System.Windows.Forms.TextBox textDefaultControlName;
		private System.Windows.Forms.TextBox textNewControlName;
		private System.Windows.Forms.Label labelNewControlName;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Label label5;
		
		public InputDeviceEditorForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// Handlers are attached before PopulateInputDevices. Selecting the first device then
			// runs comboInputDevices_SelectedIndexChanged, which fills both lists as the form
			// opens.
			this.comboInputDevices.SelectedIndexChanged += new EventHandler(comboInputDevices_SelectedIndexChanged);
			this.comboKeySets.SelectedIndexChanged += new EventHandler(comboKeySets_SelectedIndexChanged);
			this.listDefaultKeySet.SelectedIndexChanged += new EventHandler(listDefaultKeySet_SelectedIndexChanged);
			this.listNewKeySet.SelectedIndexChanged += new EventHandler(listNewKeySet_SelectedIndexChanged);
			this.textDefaultControlName.TextChanged += new EventHandler(textDefaultControlName_TextChanged);
			this.textNewControlName.TextChanged += new EventHandler(textNewControlName_TextChanged);
			PopulateInputDevices();
		}
		
		#region User Interface Handlers
		
		void textNewControlName_TextChanged(object sender, EventArgs e)
		{
			// Only typing by the user renames. The listNewKeySet handler sets Text from code
			// without focus, and this check stops that from being written back into the control.
			if (!this.textNewControlName.Focused)
				return;
			
			if (this.listNewKeySet.SelectedItems.Count != 1)
				return;
			
			InputDevice.Control control = this.listNewKeySet.SelectedItem as InputDevice.Control;
			
			if (control == null)
				return;
			
			// Concatenating with an empty string makes the stored name an empty string rather than
			// null.
			control.Name = "" + this.textNewControlName.Text;
			
			int selectedIndex = this.listNewKeySet.SelectedIndex;
			
			// Removing and reinserting the same object makes the ListBox redraw the item's new
			// text. Reselecting it re-raises SelectedIndexChanged, which then returns early
			// because the text box still has focus.
			this.listNewKeySet.Items.RemoveAt(selectedIndex);
			this.listNewKeySet.Items.Insert(selectedIndex, control);
			this.listNewKeySet.SelectedIndex = selectedIndex;
		}
		
		void textDefaultControlName_TextChanged(object sender, EventArgs e)
		{
			if (!this.textDefaultControlName.Focused)
				return;
			
			if (this.listDefaultKeySet.SelectedItems.Count != 1)
				return;
			
			InputDevice.Control control = this.listDefaultKeySet.SelectedItem as InputDevice.Control;
			
			if (control == null)
				return;
			
			control.Name = "" + this.textDefaultControlName.Text;
			
			int selectedIndex = this.listDefaultKeySet.SelectedIndex;
			
			this.listDefaultKeySet.Items.RemoveAt(selectedIndex);
			this.listDefaultKeySet.Items.Insert(selectedIndex, control);
			this.listDefaultKeySet.SelectedIndex = selectedIndex;
		}
		
		void listNewKeySet_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Without this guard, the reinsert done while renaming would overwrite the text box
			// the user is typing in.
			if (this.textNewControlName.Focused)
				return;
			
			InputDevice.Control control = this.listNewKeySet.SelectedItem as InputDevice.Control;
			
			// The text box is hidden when nothing or several items are selected, so a rename
			// always targets exactly one control.
			if (control == null || this.listNewKeySet.SelectedItems.Count > 1)
			{
				this.textNewControlName.Text = string.Empty;
				this.textNewControlName.Visible = false;
				this.labelNewControlName.Visible = false;
				return;
			}
			
			this.textNewControlName.Text = control.Name;
			this.textNewControlName.Visible = true;
			this.labelNewControlName.Visible = true;
			
			//link correlated control
			if (this.listNewKeySet.Focused)
			{
				// Clearing first leaves nothing selected when the default set has no control with
				// this number and type.
				this.listDefaultKeySet.SelectedIndex = -1;
				for (int i = 0; i < this.listDefaultKeySet.Items.Count; i++)
				{
					InputDevice.Control c = this.listDefaultKeySet.Items[i] as InputDevice.Control;
					if (c != null && c.Number == control.Number && c.Type == control.Type)
					{
						this.listDefaultKeySet.SelectedIndex = i;
					}
				}
			}
		}
		
		void listDefaultKeySet_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.textDefaultControlName.Focused)
				return;
			
			InputDevice.Control control = this.listDefaultKeySet.SelectedItem as InputDevice.Control;
			
			if (control == null || this.listDefaultKeySet.SelectedItems.Count > 1)
			{
				this.textDefaultControlName.Text = string.Empty;
				this.textDefaultControlName.Visible = false;
				this.labelDefaultControlName.Visible = false;
				return;
			}
			
			this.textDefaultControlName.Text = control.Name;
			this.textDefaultControlName.Visible = true;
			this.labelDefaultControlName.Visible = true;
			
			//link correlated control
			if (this.listDefaultKeySet.Focused)
			{
				this.listNewKeySet.SelectedIndex = -1;
				for (int i = 0; i < this.listNewKeySet.Items.Count; i++)
				{
					InputDevice.Control c = this.listNewKeySet.Items[i] as InputDevice.Control;
					// Number and Type are compared, not Name. Copies made by
					// buttonAddToKeySet_Click carry a "#keyset" suffix, so their names never match
					// the default ones.
					if (c != null && c.Number == control.Number && c.Type == control.Type)
					{
						this.listNewKeySet.SelectedIndex = i;
						break;
					}
				}
			}
		}
		
		void comboKeySets_SelectedIndexChanged(object sender, EventArgs e)
		{
			InputDevice.KeySet keyset = this.SelectedKeySet;
			if (keyset == null)
			{
				// With no key set chosen, the right list is emptied and the left selection
				// dropped, so no stale link remains.
				this.listDefaultKeySet.SelectedIndex = -1;
				this.listNewKeySet.Items.Clear();
				return;
			}
			
			this.listNewKeySet.SelectedIndex = -1;
			this.PopulateKeyList(keyset, this.listNewKeySet);
		}
		
		InputDevice.KeySet SelectedKeySet
		{
			get { return this.comboKeySets.SelectedItem as InputDevice.KeySet; }
		}
		
		InputDevice SelectedInputDevice
		{
			get { return this.comboInputDevices.SelectedItem as InputDevice; }
		}
		
		void comboInputDevices_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Rebuilds the combo for the newly chosen device and selects its first non-default key
			// set, which fills the right list through comboKeySets_SelectedIndexChanged.
			this.PopulateKeySets(null);
			
			InputDevice inputdevice = this.SelectedInputDevice;
			if (inputdevice == null)
			{
				this.listDefaultKeySet.SelectedIndex = -1;
				this.listDefaultKeySet.Items.Clear();
				return;
			}
			
			this.listDefaultKeySet.SelectedIndex = -1;
			// Example: a device with key sets "default", "A" and "B" shows default's controls on
			// the left, and "A" is selected in the combo.
			this.PopulateKeyList(inputdevice.KeySets["default"], this.listDefaultKeySet);
		}
		
		void PopulateKeyList(InputDevice.KeySet keyset, ListBox listbox)
		{
			// The list is cleared even for a null key set, so it ends up empty. Items are listed
			// in this order: buttons, axes, then D-pads.
			listbox.Items.Clear();
			
			if (keyset == null)
				return;
			
			foreach (var kvp in keyset.Buttons)
				listbox.Items.Add(kvp.Value);
			
			foreach (var kvp in keyset.Axes)
				listbox.Items.Add(kvp.Value);
			
			foreach (var kvp in keyset.DPads)
				listbox.Items.Add(kvp.Value);
		}
		
		InputDevice.KeySet PopulateKeySets(string select)
		{
			// The selection is reset before the items are cleared, so the change handler sees a
			// null key set instead of a removed one.
			this.comboKeySets.SelectedIndex = -1;
			this.comboKeySets.Items.Clear();
			
			InputDevice inputdevice = this.SelectedInputDevice;
			if (inputdevice == null)
				return null;
			
			InputDevice.KeySet ret = null;
			foreach (var kvp in inputdevice.KeySets)
			{
				// "default" is skipped in any letter case, because the left list already shows it.
				if (kvp.Key.Equals("default", StringComparison.InvariantCultureIgnoreCase))
					continue;
				
				int index = this.comboKeySets.Items.Add(kvp.Value);
				if (ret == null)
				{
					// The first key set is chosen when select is null or empty. Otherwise the
					// first case-insensitive name match is chosen, so "b" selects "B". If no key
					// set matches, nothing is selected and null is returned.
					if (String.IsNullOrEmpty(select) || select.Equals(kvp.Key, StringComparison.InvariantCultureIgnoreCase))
					{
						this.comboKeySets.SelectedIndex = index;
						ret = kvp.Value;
					}
				}
			}
			
			return ret;
		}
		
		void PopulateInputDevices()
		{
			// Only the first device added gets selected. That selection triggers the whole chain
			// that fills both lists.
			bool first = false;
			this.comboInputDevices.Items.Clear();
			foreach (KeyValuePair<string, InputDevice> kvp in Program.InputDeviceDictionary)
			{
				int index = this.comboInputDevices.Items.Add(kvp.Value);
				if (!first)
				{
					first = true;
					this.comboInputDevices.SelectedIndex = index;
				}
			}
		}
		
		void buttonAddToKeySet_Click(object sender, EventArgs e)
		{
			InputDevice.KeySet keyset = this.SelectedKeySet;
			if (keyset == null)
				return;
			
			// Each selected default control is sent to the dictionary for its type in the target
			// key set.
			foreach (InputDevice.Control control in this.listDefaultKeySet.SelectedItems)
			{
				Dictionary<int, InputDevice.Control> dest = null;
				switch (control.Type)
				{
					case InputDevice.Control.ControlType.Axis: dest = keyset.Axes; break;
					case InputDevice.Control.ControlType.Button: dest = keyset.Buttons; break;
					case InputDevice.Control.ControlType.DPad: dest = keyset.DPads; break;
				}
				
				if (dest == null) continue;
				// Existing entries are left untouched, so copying a control twice neither replaces
				// nor renames the first copy.
				if (dest.ContainsKey(control.Number)) continue;
				
				// Example: a control named "X" copied into key set "Combat" becomes "X#Combat",
				// with the same number and type.
				InputDevice.Control newcontrol = new InputDevice.Control()
				{
					Number = control.Number,
					Type = control.Type,
					Name = control.Name + "#" + keyset.Name
				};
				dest.Add(control.Number, newcontrol);
			}
			
			// The right list is rebuilt from the key set's dictionaries, so the new controls
			// appear in button, axis, D-pad order.
			this.PopulateKeyList(keyset, this.listNewKeySet);
		}
		
		void buttonRemoveFromKeySet_Click(object sender, EventArgs e)
		{
			InputDevice.KeySet keyset = this.SelectedKeySet;
			if (keyset == null)
				return;
			
			foreach (InputDevice.Control control in this.listNewKeySet.SelectedItems)
			{
				Dictionary<int, InputDevice.Control> dest = null;
				switch (control.Type)
				{
					case InputDevice.Control.ControlType.Axis: dest = keyset.Axes; break;
					case InputDevice.Control.ControlType.Button: dest = keyset.Buttons; break;
					case InputDevice.Control.ControlType.DPad: dest = keyset.DPads; break;
				}
				
				if (dest == null) continue;
				// Controls not present under their number are skipped, so removal never throws on
				// a missing key.
				if (!dest.ContainsKey(control.Number)) continue;
				
				dest.Remove(control.Number);
			}
			
			this.PopulateKeyList(keyset, this.listNewKeySet);
		}
		
		void buttonAddKeySet_Click(object sender, EventArgs e)
		{
			InputDevice inputdevice = this.SelectedInputDevice;
			if (inputdevice == null)
				return;
			
			string name = this.textNewKeySet.Text;
			if (String.IsNullOrEmpty(name))
				return;
			
			// An existing name is not replaced. The Add button then just selects that key set.
			if (!inputdevice.KeySets.ContainsKey(name))
			{
				InputDevice.KeySet newkeyset = new InputDevice.KeySet(name);
				inputdevice.KeySets.Add(name, newkeyset);
			}
			
			// Rebuilding with the name selects the new or existing set, which also refreshes the
			// right list.
			this.PopulateKeySets(name);
		}
		
		void buttonDelKeySet_Click(object sender, EventArgs e)
		{
			InputDevice inputdevice = this.SelectedInputDevice;
			if (inputdevice == null)
				return;
			
			InputDevice.KeySet keyset = this.SelectedKeySet;
			if (keyset == null)
				return;
			
			// The combo selection is cleared before the key set is removed from the device. The
			// rebuild then selects the first remaining non-default set, or none.
			this.comboKeySets.SelectedIndex = -1;
			inputdevice.KeySets.Remove(keyset.Name);
			
			this.PopulateKeySets(null);
		}
		
		void buttonSave_Click(object sender, EventArgs e)
		{
			// Builds one Set holding GetSet() from every device in the dictionary, not just the
			// one on screen.
			Set set = new Set();
			
			foreach (var kvp in Program.InputDeviceDictionary)
				set.Add(kvp.Value.GetSet());
			
			// The file is written as InputDevices.XML in the folder Program.ISPath names.
			set.Store(Program.ISPath + "\\InputDevices.XML");
			
			// The device data is reloaded only after the file has been stored.
			Program.ReloadInputDevices();
		}
		
		#endregion
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed components are disposed, and only when called with disposing true.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Windows Forms Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.listDefaultKeySet = new System.Windows.Forms.ListBox();
			this.comboInputDevices = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.comboKeySets = new System.Windows.Forms.ComboBox();
			this.listNewKeySet = new System.Windows.Forms.ListBox();
			this.textNewKeySet = new System.Windows.Forms.TextBox();
			this.buttonAddKeySet = new System.Windows.Forms.Button();
			this.buttonAddToKeySet = new System.Windows.Forms.Button();
			this.buttonRemoveFromKeySet = new System.Windows.Forms.Button();
			this.buttonDelKeySet = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.labelDefaultControlName = new System.Windows.Forms.Label();
			this.textDefaultControlName = new System.Windows.Forms.TextBox();
			this.textNewControlName = new System.Windows.Forms.TextBox();
			this.labelNewControlName = new System.Windows.Forms.Label();
			this.buttonSave = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			// listDefaultKeySet
			//
			this.listDefaultKeySet.FormattingEnabled = true;
			this.listDefaultKeySet.Location = new System.Drawing.Point(12, 95);
			this.listDefaultKeySet.Name = "listDefaultKeySet";
			this.listDefaultKeySet.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listDefaultKeySet.Size = new System.Drawing.Size(149, 225);
			this.listDefaultKeySet.TabIndex = 0;
			//
			// comboInputDevices
			//
			this.comboInputDevices.FormattingEnabled = true;
			this.comboInputDevices.Location = new System.Drawing.Point(86, 11);
			this.comboInputDevices.Name = "comboInputDevices";
			this.comboInputDevices.Size = new System.Drawing.Size(311, 21);
			this.comboInputDevices.TabIndex = 1;
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(68, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Input Device";
			//
			// label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 71);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(81, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Default Key Set";
			//
			// comboKeySets
			//
			this.comboKeySets.FormattingEnabled = true;
			this.comboKeySets.Location = new System.Drawing.Point(403, 68);
			this.comboKeySets.Name = "comboKeySets";
			this.comboKeySets.Size = new System.Drawing.Size(107, 21);
			this.comboKeySets.TabIndex = 4;
			//
			// listNewKeySet
			//
			this.listNewKeySet.FormattingEnabled = true;
			this.listNewKeySet.Location = new System.Drawing.Point(403, 95);
			this.listNewKeySet.Name = "listNewKeySet";
			this.listNewKeySet.Size = new System.Drawing.Size(149, 225);
			this.listNewKeySet.TabIndex = 5;
			//
			// textNewKeySet
			//
			this.textNewKeySet.Location = new System.Drawing.Point(403, 39);
			this.textNewKeySet.Name = "textNewKeySet";
			this.textNewKeySet.Size = new System.Drawing.Size(107, 20);
			this.textNewKeySet.TabIndex = 6;
			//
			// buttonAddKeySet
			//
			this.buttonAddKeySet.Location = new System.Drawing.Point(516, 37);
			this.buttonAddKeySet.Name = "buttonAddKeySet";
			this.buttonAddKeySet.Size = new System.Drawing.Size(36, 23);
			this.buttonAddKeySet.TabIndex = 7;
			this.buttonAddKeySet.Text = "Add";
			this.buttonAddKeySet.UseVisualStyleBackColor = true;
			this.buttonAddKeySet.Click += new System.EventHandler(this.buttonAddKeySet_Click);
			//
			// buttonAddToKeySet
			//
			this.buttonAddToKeySet.Location = new System.Drawing.Point(170, 108);
			this.buttonAddToKeySet.Name = "buttonAddToKeySet";
			this.buttonAddToKeySet.Size = new System.Drawing.Size(46, 23);
			this.buttonAddToKeySet.TabIndex = 8;
			this.buttonAddToKeySet.Text = ">>";
			this.buttonAddToKeySet.UseVisualStyleBackColor = true;
			this.buttonAddToKeySet.Click += new System.EventHandler(this.buttonAddToKeySet_Click);
			//
			// buttonRemoveFromKeySet
			//
			this.buttonRemoveFromKeySet.Location = new System.Drawing.Point(351, 108);
			this.buttonRemoveFromKeySet.Name = "buttonRemoveFromKeySet";
			this.buttonRemoveFromKeySet.Size = new System.Drawing.Size(46, 23);
			this.buttonRemoveFromKeySet.TabIndex = 8;
			this.buttonRemoveFromKeySet.Text = "<<";
			this.buttonRemoveFromKeySet.UseVisualStyleBackColor = true;
			this.buttonRemoveFromKeySet.Click += new System.EventHandler(this.buttonRemoveFromKeySet_Click);
			//
			// buttonDelKeySet
			//
			this.buttonDelKeySet.Location = new System.Drawing.Point(516, 66);
			this.buttonDelKeySet.Name = "buttonDelKeySet";
			this.buttonDelKeySet.Size = new System.Drawing.Size(36, 23);
			this.buttonDelKeySet.TabIndex = 9;
			this.buttonDelKeySet.Text = "Del";
			this.buttonDelKeySet.UseVisualStyleBackColor = true;
			this.buttonDelKeySet.Click += new System.EventHandler(this.buttonDelKeySet_Click);
			//
			// label3
			//
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(326, 42);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(78, 13);
			this.label3.TabIndex = 10;
			this.label3.Text = "New Key Set...";
			//
			// label4
			//
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(308, 71);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(89, 13);
			this.label4.TabIndex = 11;
			this.label4.Text = "Selected Key Set";
			//
			// labelDefaultControlName
			//
			this.labelDefaultControlName.AutoSize = true;
			this.labelDefaultControlName.Location = new System.Drawing.Point(167, 150);
			this.labelDefaultControlName.Name = "labelDefaultControlName";
			this.labelDefaultControlName.Size = new System.Drawing.Size(69, 13);
			this.labelDefaultControlName.TabIndex = 13;
			this.labelDefaultControlName.Text = "Control name";
			this.labelDefaultControlName.Visible = false;
			//
			// textDefaultControlName
			//
			this.textDefaultControlName.Location = new System.Drawing.Point(170, 166);
			this.textDefaultControlName.Name = "textDefaultControlName";
			this.textDefaultControlName.Size = new System.Drawing.Size(87, 20);
			this.textDefaultControlName.TabIndex = 12;
			this.textDefaultControlName.Visible = false;
			//
			// textNewControlName
			//
			this.textNewControlName.Location = new System.Drawing.Point(311, 166);
			this.textNewControlName.Name = "textNewControlName";
			this.textNewControlName.Size = new System.Drawing.Size(87, 20);
			this.textNewControlName.TabIndex = 12;
			this.textNewControlName.Visible = false;
			//
			// labelNewControlName
			//
			this.labelNewControlName.AutoSize = true;
			this.labelNewControlName.Location = new System.Drawing.Point(308, 150);
			this.labelNewControlName.Name = "labelNewControlName";
			this.labelNewControlName.Size = new System.Drawing.Size(69, 13);
			this.labelNewControlName.TabIndex = 14;
			this.labelNewControlName.Text = "Control name";
			this.labelNewControlName.Visible = false;
			//
			// buttonSave
			//
			this.buttonSave.Location = new System.Drawing.Point(343, 297);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(54, 23);
			this.buttonSave.TabIndex = 15;
			this.buttonSave.Text = "Save";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			//
			// label5
			//
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(161, 281);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(242, 13);
			this.label5.TabIndex = 16;
			this.label5.Text = "Inner Space must be closed before clicking Save!";
			//
			// InputDeviceEditorForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(564, 331);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.labelNewControlName);
			this.Controls.Add(this.labelDefaultControlName);
			this.Controls.Add(this.textNewControlName);
			this.Controls.Add(this.textDefaultControlName);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.buttonDelKeySet);
			this.Controls.Add(this.buttonRemoveFromKeySet);
			this.Controls.Add(this.buttonAddToKeySet);
			this.Controls.Add(this.buttonAddKeySet);
			this.Controls.Add(this.textNewKeySet);
			this.Controls.Add(this.listNewKeySet);
			this.Controls.Add(this.comboKeySets);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboInputDevices);
			this.Controls.Add(this.listDefaultKeySet);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "InputDeviceEditorForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Inner Space Input Device Editor";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}

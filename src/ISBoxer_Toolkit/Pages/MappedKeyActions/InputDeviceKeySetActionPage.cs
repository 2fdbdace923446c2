/*
 * Edits an InputDeviceKeySetAction: a target, an input device name and a key set name, with the
 * key set list drawn from the device currently named. Both name boxes are free text filled from
 * Program.InputDeviceDictionary, so names not found there can still be entered and saved.
 * ResetChanges loads the action into the boxes, and a text-change handler on the device box
 * rebuilds the key set list. ApplyChanges writes the values back and relabels the tree node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
	/// <summary>
	/// Editor page for an Input Device Key Set Action: the Target, the input device and the key set
	/// that the device switches to.
	/// </summary>
	public class InputDeviceKeySetActionPage : EditorPageBase
	{
		private IContainer components;
		private Label labelTarget;
		private TargetPicker targetPicker1;
		private Label labelInputDevice;
		private ComboBox comboInputDevice;
		private Label labelKeySet;
		private ComboBox comboKeySet;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public InputDeviceKeySetAction InputDeviceKeySetAction { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

		public InputDeviceKeySetActionPage(ISBoxerTreeNode tn, InputDeviceKeySetAction action)
		{
			this.ISBoxerTreeNode = tn;
			this.InputDeviceKeySetAction = action;
			InitializeComponent();
			labelTarget.Text = Localizers.Terms.Target;

			AddUndoApplyMenu();

			// Hooked before ResetChanges, so setting the device text there already rebuilds the
			// key set list once with the old key set text; ResetChanges then rebuilds it again
			// with the stored name.
			comboInputDevice.TextChanged += new EventHandler(comboInputDevice_TextChanged);
			ResetChanges();
		}

		/// <summary>
		/// Fills the device box with the input devices Inner Space knows of. The stored name is kept
		/// even when no such device is known, so applying without edits does not lose it.
		/// </summary>
		void RefreshInputDevices(string select)
		{
			comboInputDevice.Items.Clear();
			if (Program.InputDeviceDictionary != null)
			{
				foreach (KeyValuePair<string, InputDevice> kvp in Program.InputDeviceDictionary)
				{
					comboInputDevice.Items.Add(kvp.Key);
				}
			}
			comboInputDevice.Text = select ?? string.Empty;
		}

		/// <summary>
		/// Fills the key set box with the key sets of the device named in the device box.
		/// </summary>
		void RefreshKeySets(string select)
		{
			comboKeySet.Items.Clear();
			InputDevice device;
			// Any of these leaves the list empty: a null dictionary, an empty or unknown device
			// name, or a device without key sets. For example, a known device whose KeySets holds
			// A and B lists A and B.
			if (Program.InputDeviceDictionary != null && !string.IsNullOrEmpty(comboInputDevice.Text)
				&& Program.InputDeviceDictionary.TryGetValue(comboInputDevice.Text, out device) && device.KeySets != null)
			{
				foreach (string name in device.KeySets.Keys)
				{
					comboKeySet.Items.Add(name);
				}
			}
			comboKeySet.Text = select ?? string.Empty;
		}

		void comboInputDevice_TextChanged(object sender, EventArgs e)
		{
			RefreshKeySets(comboKeySet.Text);
		}

		public override void ResetChanges()
		{
			targetPicker1.RefreshTargets(InputDeviceKeySetAction.Target, true);
			// Devices must be refreshed first, because RefreshKeySets reads the device box text.
			RefreshInputDevices(InputDeviceKeySetAction.InputDevice);
			RefreshKeySets(InputDeviceKeySetAction.KeySet);
		}

		public override void ApplyChanges()
		{
			InputDeviceKeySetAction.Target = targetPicker1.SelectedTargetString;
			// Both names are stored as typed, so an empty box becomes an empty string rather than
			// null.
			InputDeviceKeySetAction.InputDevice = comboInputDevice.Text;
			InputDeviceKeySetAction.KeySet = comboKeySet.Text;
			// Runs after the fields are written, so the node label is built from the new values.
			ISBoxerTreeNode.Text = InputDeviceKeySetAction.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelTarget = new Label();
			this.targetPicker1 = new TargetPicker();
			this.labelInputDevice = new Label();
			this.comboInputDevice = new ComboBox();
			this.labelKeySet = new Label();
			this.comboKeySet = new ComboBox();
			this.SuspendLayout();
			// 
			// labelTarget
			// 
			this.labelTarget.AutoSize = true;
			this.labelTarget.Location = new Point(3, 0);
			this.labelTarget.Name = "labelTarget";
			this.labelTarget.Size = new Size(38, 13);
			this.labelTarget.TabIndex = 0;
			this.labelTarget.Text = "Target";
			// 
			// targetPicker1
			// 
			this.targetPicker1.AllowSelf = true;
			this.targetPicker1.IncludeRelayGroups = true;
			this.targetPicker1.Location = new Point(6, 16);
			this.targetPicker1.Name = "targetPicker1";
			this.targetPicker1.Size = new Size(181, 21);
			this.targetPicker1.TabIndex = 1;
			// 
			// labelInputDevice
			// 
			this.labelInputDevice.AutoSize = true;
			this.labelInputDevice.Location = new Point(3, 43);
			this.labelInputDevice.Name = "labelInputDevice";
			this.labelInputDevice.Size = new Size(68, 13);
			this.labelInputDevice.TabIndex = 2;
			this.labelInputDevice.Text = "Input Device";
			// 
			// comboInputDevice
			// 
			this.comboInputDevice.FormattingEnabled = true;
			this.comboInputDevice.Location = new Point(6, 59);
			this.comboInputDevice.Name = "comboInputDevice";
			this.comboInputDevice.Size = new Size(181, 21);
			this.comboInputDevice.TabIndex = 3;
			// 
			// labelKeySet
			// 
			this.labelKeySet.AutoSize = true;
			this.labelKeySet.Location = new Point(3, 86);
			this.labelKeySet.Name = "labelKeySet";
			this.labelKeySet.Size = new Size(46, 13);
			this.labelKeySet.TabIndex = 4;
			this.labelKeySet.Text = "Key Set";
			// 
			// comboKeySet
			// 
			this.comboKeySet.FormattingEnabled = true;
			this.comboKeySet.Location = new Point(6, 102);
			this.comboKeySet.Name = "comboKeySet";
			this.comboKeySet.Size = new Size(181, 21);
			this.comboKeySet.TabIndex = 5;
			// 
			// InputDeviceKeySetActionPage
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.Controls.Add(this.comboKeySet);
			this.Controls.Add(this.labelKeySet);
			this.Controls.Add(this.comboInputDevice);
			this.Controls.Add(this.labelInputDevice);
			this.Controls.Add(this.targetPicker1);
			this.Controls.Add(this.labelTarget);
			this.Name = "InputDeviceKeySetActionPage";
			this.Size = new Size(266, 132);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Drop-down of the key names of this keyboard layout (by scan code), the navigation keys, the
	/// mouse buttons and wheel, and optionally the buttons of the Inner Space input devices.
	/// </summary>
	public class ISKeyPickerCombo : ComboPicker
	{
		/// <summary>
		/// The chosen key; null when nothing is chosen.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISKey SelectedISKey
		{
			get
			{
				string name = this.comboItems.SelectedItem as string;
				if (string.IsNullOrEmpty(name))
					return null;
				return new ISKey(name);
			}
			set
			{
				this.SelectKey(value == null ? null : value.Key);
			}
		}

		/// <summary>
		/// Fills the list and selects select. includeInputDevices adds the buttons of the input
		/// devices Inner Space knows.
		/// </summary>
		public void RefreshKeys(string select, bool includeInputDevices)
		{
			this.comboItems.BeginUpdate();
			this.comboItems.Items.Clear();

			List<string> names = new List<string>();
			// The same range GetScanCodeByName searches; codes without a name are skipped.
			for (uint scancode = 0x000; scancode <= 0x1FF; scancode++)
			{
				string name;
				try
				{
					name = ISKey.GetScanCodeName(scancode, null);
				}
				catch
				{
					continue;
				}
				if (!string.IsNullOrEmpty(name) && !names.Contains(name))
					names.Add(name);
			}
			// These are named from the virtual key when captured, so they are listed that way too.
			VirtualKeys[] navigation = { VirtualKeys.Clear, VirtualKeys.Prior, VirtualKeys.Next, VirtualKeys.End, VirtualKeys.Home, VirtualKeys.Left, VirtualKeys.Up, VirtualKeys.Right, VirtualKeys.Down };
			foreach (VirtualKeys vk in navigation)
			{
				string name = ISKey.GetKeyName(vk);
				if (!string.IsNullOrEmpty(name) && !names.Contains(name))
					names.Add(name);
			}
			names.Sort(StringComparer.InvariantCultureIgnoreCase);

			names.Add("Mouse1");
			names.Add("Mouse2");
			names.Add("Mouse3");
			names.Add("Mouse4");
			names.Add("Mouse5");
			names.Add("MouseWheelUp");
			names.Add("MouseWheelDown");

			if (includeInputDevices && Program.InputDeviceDictionary != null)
			{
				foreach (KeyValuePair<string, InputDevice> kvp in Program.InputDeviceDictionary)
				{
					InputDevice.KeySet keyset;
					if (kvp.Value.KeySets == null || !kvp.Value.KeySets.TryGetValue("default", out keyset))
						continue;
					foreach (KeyValuePair<int, InputDevice.Control> button in keyset.Buttons)
					{
						if (!string.IsNullOrEmpty(button.Value.Name) && !names.Contains(button.Value.Name))
							names.Add(button.Value.Name);
					}
				}
			}

			foreach (string name in names)
				this.comboItems.Items.Add(name);
			this.comboItems.EndUpdate();

			this.SelectKey(select);
		}

		/// <summary>
		/// Selects the key by name, ignoring case. A name not in the list is added to it; null or
		/// empty clears the selection.
		/// </summary>
		public void SelectKey(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				this.comboItems.SelectedIndex = -1;
				return;
			}
			for (int i = 0; i < this.comboItems.Items.Count; i++)
			{
				if (name.Equals((string)this.comboItems.Items[i], StringComparison.InvariantCultureIgnoreCase))
				{
					this.comboItems.SelectedIndex = i;
					return;
				}
			}
			this.comboItems.SelectedIndex = this.comboItems.Items.Add(name);
		}
	}
}

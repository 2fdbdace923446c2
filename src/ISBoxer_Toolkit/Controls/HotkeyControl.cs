using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Forms;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Shows one key combination. Pressing a key combination in the box captures it; the "..."
	/// button opens the full picker; the box's menu clears it or, when AllowInputDevices is set,
	/// picks a button of an Inner Space input device.
	/// </summary>
	public class HotkeyControl : UserControl
	{
		private IContainer components = null;
		private TextBox textHotkey;
		private Button buttonPicker;
		private ToolTip toolTip1;
		private ContextMenuStrip menuHotkey;

		private FullISKeyCombo _FullHotkey;
		private string _Tooltip;

		public HotkeyControl()
		{
			this.InitializeComponent();
			this.menuHotkey.Opening += new CancelEventHandler(menuHotkey_Opening);
			this.UpdateText();
		}

		#region Public Properties
			/// <summary>
			/// When true, the box's menu offers the buttons of the Inner Space input devices.
			/// </summary>
			public bool AllowInputDevices { get; set; }

			/// <summary>
			/// When false, right-side modifiers are stored as the plain ones.
			/// </summary>
			public bool AllowRightModifiers { get; set; }

			public Color TextBackColor
			{
				get { return this.textHotkey.BackColor; }
				set { this.textHotkey.BackColor = value; }
			}

			public string Tooltip
			{
				get { return this._Tooltip; }
				set
				{
					this._Tooltip = value;
					this.toolTip1.SetToolTip(this.textHotkey, value);
					this.toolTip1.SetToolTip(this.buttonPicker, value);
				}
			}

			/// <summary>
			/// When not empty, this question is asked (Yes/No) before a change made by the user is
			/// taken.
			/// </summary>
			public string YesNo_WarningBeforeChanging { get; set; }

			/// <summary>
			/// The combination with left and right modifiers; null when no key is set.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public FullISKeyCombo FullHotkey
			{
				get
				{
					if (FullISKeyCombo.IsNullOrInvalid(this._FullHotkey))
						return null;
					return new FullISKeyCombo(this._FullHotkey);
				}
				set
				{
					this._FullHotkey = FullISKeyCombo.IsNullOrInvalid(value) ? null : new FullISKeyCombo(value);
					this.UpdateText();
				}
			}

			/// <summary>
			/// The combination with side-neutral modifiers; null when no key is set.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public ISKeyCombo Hotkey
			{
				get
				{
					FullISKeyCombo full = this.FullHotkey;
					if (full == null)
						return null;
					return new ISKeyCombo(full);
				}
				set
				{
					this.FullHotkey = ISKeyCombo.IsNullOrInvalid(value) ? null : new FullISKeyCombo(value);
				}
			}
		#endregion Public Properties

		#region Events
			/// <summary>
			/// Raised when the user changes the combination (not when a property is set).
			/// </summary>
			public event EventHandler HotkeyChanged;
		#endregion Events

		#region Private Methods
			private void UpdateText()
			{
				this.textHotkey.Text = FullISKeyCombo.IsNullOrInvalid(this._FullHotkey) ? string.Empty : this._FullHotkey.ToString();
			}

			/// <summary>
			/// Takes a combination chosen by the user, after the optional warning.
			/// </summary>
			private void ChangeHotkey(FullISKeyCombo combo)
			{
				if (!FullISKeyCombo.IsNullOrInvalid(combo) && !this.AllowRightModifiers)
					combo = new FullISKeyCombo(new ISKeyCombo(combo));
				if (FullISKeyCombo.IsNullOrInvalid(combo))
					combo = null;

				string oldText = this.textHotkey.Text;
				string newText = combo == null ? string.Empty : combo.ToString();
				if (oldText == newText)
					return;

				if (!string.IsNullOrEmpty(this.YesNo_WarningBeforeChanging))
				{
					if (MessageBox.Show(this, this.YesNo_WarningBeforeChanging, this.Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
						return;
				}

				this._FullHotkey = combo;
				this.UpdateText();
				if (this.HotkeyChanged != null)
					this.HotkeyChanged(this, EventArgs.Empty);
			}
		#endregion Private Methods

		#region Private Event Handlers
			/// <summary>
			/// A key pressed in the box becomes the combination. A modifier pressed alone becomes
			/// the key rather than its own flag.
			/// </summary>
			private void textHotkey_KeyDown(object sender, KeyEventArgs e)
			{
				bool lalt = (ISKey.GetAsyncKeyState((uint)VirtualKeys.LMenu) < 0) && e.KeyCode != Keys.LMenu && e.KeyCode != Keys.Menu;
				bool lshift = (ISKey.GetAsyncKeyState((uint)VirtualKeys.LShiftKey) < 0) && e.KeyCode != Keys.LShiftKey && e.KeyCode != Keys.ShiftKey;
				bool lctrl = (ISKey.GetAsyncKeyState((uint)VirtualKeys.LControlKey) < 0) && e.KeyCode != Keys.LControlKey && e.KeyCode != Keys.ControlKey;
				bool ralt = (ISKey.GetAsyncKeyState((uint)VirtualKeys.RMenu) < 0) && e.KeyCode != Keys.RMenu;
				bool rshift = (ISKey.GetAsyncKeyState((uint)VirtualKeys.RShiftKey) < 0) && e.KeyCode != Keys.RShiftKey;
				bool rctrl = (ISKey.GetAsyncKeyState((uint)VirtualKeys.RControlKey) < 0) && e.KeyCode != Keys.RControlKey;
				e.SuppressKeyPress = true;
				e.Handled = true;
				this.ChangeHotkey(new FullISKeyCombo(lctrl, lshift, lalt, rctrl, rshift, ralt, ISKey.GetKeyName(e.KeyCode)));
			}

			private void buttonPicker_Click(object sender, EventArgs e)
			{
				FullHotkeyPicker picker = new FullHotkeyPicker(this._FullHotkey, this.AllowRightModifiers);
				if (picker.ShowDialog(this) != DialogResult.OK)
					return;
				this.ChangeHotkey(picker.KeyCombo);
			}

			/// <summary>
			/// Builds the menu each time it opens, so it lists the input devices loaded now.
			/// </summary>
			private void menuHotkey_Opening(object sender, CancelEventArgs e)
			{
				this.menuHotkey.Items.Clear();
				this.menuHotkey.Items.Add(Localizers.Menus.Clear, null, delegate { this.ChangeHotkey(null); });

				if (!this.AllowInputDevices || Program.InputDeviceDictionary == null)
					return;
				foreach (KeyValuePair<string, InputDevice> kvp in Program.InputDeviceDictionary)
				{
					InputDevice.KeySet keyset;
					if (kvp.Value.KeySets == null || !kvp.Value.KeySets.TryGetValue("default", out keyset))
						continue;
					ToolStripMenuItem device = new ToolStripMenuItem(kvp.Value.Name);
					foreach (KeyValuePair<int, InputDevice.Control> button in keyset.Buttons)
					{
						string name = button.Value.Name;
						if (string.IsNullOrEmpty(name))
							continue;
						device.DropDownItems.Add(name, null, delegate { this.ChangeHotkey(new FullISKeyCombo(name)); });
					}
					if (device.DropDownItems.Count > 0)
						this.menuHotkey.Items.Add(device);
				}
			}
		#endregion Private Event Handlers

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
			this.components = new Container();
			this.textHotkey = new TextBox();
			this.buttonPicker = new Button();
			this.toolTip1 = new ToolTip(this.components);
			this.menuHotkey = new ContextMenuStrip(this.components);
			this.SuspendLayout();
			// 
			// textHotkey
			// 
			this.textHotkey.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textHotkey.ContextMenuStrip = this.menuHotkey;
			this.textHotkey.Location = new Point(0, 0);
			this.textHotkey.Name = "textHotkey";
			this.textHotkey.ShortcutsEnabled = false;
			this.textHotkey.Size = new Size(174, 20);
			this.textHotkey.TabIndex = 0;
			this.textHotkey.KeyDown += new KeyEventHandler(this.textHotkey_KeyDown);
			// 
			// buttonPicker
			// 
			this.buttonPicker.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonPicker.Location = new Point(176, 0);
			this.buttonPicker.Name = "buttonPicker";
			this.buttonPicker.Size = new Size(24, 20);
			this.buttonPicker.TabIndex = 1;
			this.buttonPicker.Text = "...";
			this.buttonPicker.UseVisualStyleBackColor = true;
			this.buttonPicker.Click += new EventHandler(this.buttonPicker_Click);
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 15000;
			this.toolTip1.InitialDelay = 500;
			this.toolTip1.ReshowDelay = 100;
			// 
			// HotkeyControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.buttonPicker);
			this.Controls.Add(this.textHotkey);
			this.Name = "HotkeyControl";
			this.Size = new Size(200, 20);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

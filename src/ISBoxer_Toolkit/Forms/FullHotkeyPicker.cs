/*
 * Provides a dialog that builds a hotkey, a key plus left and right Ctrl, Shift and Alt flags,
 * either from input captured in a text box or from manual checkbox and key-list choices. While the
 * capture box has focus, an application message filter takes its key-down messages and passes the
 * virtual key and scan code to OnKey. Mouse clicks and wheel turns over the box go through their
 * own handlers. Each capture path reads live modifier state through ISKey.GetAsyncKeyState and
 * sets the selection in isKeyPickerCombo1, and KeyCombo reads the result back after the dialog
 * closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Controls;

namespace ISBoxer_Toolkit.Forms
{
	public class FullHotkeyPicker : System.Windows.Forms.Form
	{
		/// <summary>
		/// Owns the tooltip created in InitializeComponent and is disposed with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox checkAlt;
		private System.Windows.Forms.CheckBox checkShift;
		private System.Windows.Forms.GroupBox groupManual;
		private System.Windows.Forms.CheckBox checkRAlt;
		private System.Windows.Forms.CheckBox checkRShift;
		private System.Windows.Forms.CheckBox checkRCtrl;
		private System.Windows.Forms.CheckBox checkCtrl;
		private System.Windows.Forms.TextBox textAutoKey;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
		private ISBoxer_Toolkit.Controls.ISKeyPickerCombo isKeyPickerCombo1;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Set once in the constructor, before any handler runs. When false, the right-modifier
		/// boxes are hidden and right-side key state folds into the plain Ctrl, Shift and Alt
		/// boxes.
		/// </summary>
		public bool AllowRightModifiers {get; private set;}
		public FullHotkeyPicker(FullISKeyCombo combo, bool allow_right_modifiers)
		{
			this.AllowRightModifiers = allow_right_modifiers;
			InitializeComponent();
			this.textAutoKey.GotFocus+=new EventHandler(textAutoKey_GotFocus);
			this.textAutoKey.LostFocus+=new EventHandler(textAutoKey_LostFocus);
			this.textAutoKey.Select();
			// With no combo, every box keeps the designer default of unchecked and the key list
			// opens with no selection.
			if(combo != null)
			{
				if(allow_right_modifiers)
				{
					this.checkAlt.Checked = ((combo.Modifiers & FullISKeyCombo.FullModifierKeys.Alt) != 0);
					this.checkShift.Checked = ((combo.Modifiers & FullISKeyCombo.FullModifierKeys.Shift) != 0);
					this.checkCtrl.Checked = ((combo.Modifiers & FullISKeyCombo.FullModifierKeys.Ctrl) != 0);
					this.checkRAlt.Checked = ((combo.Modifiers & FullISKeyCombo.FullModifierKeys.RightAlt) != 0);
					this.checkRShift.Checked = ((combo.Modifiers & FullISKeyCombo.FullModifierKeys.RightShift) != 0);
					this.checkRCtrl.Checked = ((combo.Modifiers & FullISKeyCombo.FullModifierKeys.RightCtrl) != 0);
				}
				else
				{
					// Each plain box takes either side of its modifier, so a combo holding only
					// RightAlt shows as Alt checked.
					this.checkAlt.Checked = ((combo.Modifiers & (FullISKeyCombo.FullModifierKeys.Alt|FullISKeyCombo.FullModifierKeys.RightAlt)) != 0);
					this.checkShift.Checked = ((combo.Modifiers & (FullISKeyCombo.FullModifierKeys.Shift|FullISKeyCombo.FullModifierKeys.RightShift)) != 0);
					this.checkCtrl.Checked = ((combo.Modifiers & (FullISKeyCombo.FullModifierKeys.Ctrl|FullISKeyCombo.FullModifierKeys.RightCtrl)) != 0);
					this.checkRAlt.Visible = false;
					this.checkRShift.Visible = false;
					this.checkRCtrl.Visible = false;
					// Clearing the hidden boxes keeps KeyCombo from carrying right-side flags the
					// user cannot see or change.
					this.checkRAlt.Checked = false;
					this.checkRShift.Checked = false;
					this.checkRCtrl.Checked = false;
				}
				if(combo.Key != null)
				{
					this.isKeyPickerCombo1.RefreshKeys(combo.Key.ToString(),false);
				}
				else
				{
					this.isKeyPickerCombo1.RefreshKeys(null,false);
				}
				
			}
			else
			{
				if(!allow_right_modifiers)
				{
					this.checkRAlt.Visible = false;
					this.checkRShift.Visible = false;
					this.checkRCtrl.Visible = false;
				}
				this.isKeyPickerCombo1.RefreshKeys(null,false);
			}
		}
		protected override void OnClosed(EventArgs e)
		{
			// If the capture box still has focus at close, LostFocus has not removed the filter,
			// so it is removed here; otherwise the application would keep routing messages to a
			// closed form.
			if(msgFilter != null)
			{
				Application.RemoveMessageFilter(msgFilter);
				msgFilter = null;
			}
			base.OnClosed(e);
		}
		/// <summary>
		/// Handles messages for every window on the thread's message loop, so it checks the window
		/// handle and takes only key downs aimed at the capture box.
		/// </summary>
		public class MsgFilter : IMessageFilter 
		{
			FullHotkeyPicker HotkeyPicker;
			public MsgFilter(FullHotkeyPicker hkp)
			{
				this.HotkeyPicker = hkp;
			}

			public bool PreFilterMessage(ref Message m)
			{
				if(m.HWnd == this.HotkeyPicker.textAutoKey.Handle)
				{
					// WM_SYSKEYDOWN is included so that Alt combinations and F10, which arrive as
					// system keys, are captured as well.
					if(m.Msg == 0x100 || m.Msg == 0x104)
					{ //WM_KEYDOWN==0x100,WM_SYSKEYDOWN==0x104
						// The scan code is read as the key detection box reads it, Mono's X keycode
						// translated.
						UInt32 scancode = KeyDetectionBox.GetScanCode(m);
						Keys key = (Keys)m.WParam.ToInt32();
						this.HotkeyPicker.OnKey(key,scancode);
						
						// Returning true stops dispatch, so the text box never receives these key
						// downs and nothing is typed into it.
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Non-null exactly while registered with Application; the focus handlers and OnClosed keep
		/// that pairing.
		/// </summary>
		private MsgFilter msgFilter;
		private void textAutoKey_GotFocus(object sender,EventArgs e)
		{
			// The null check prevents a second registration when focus returns without an
			// intervening LostFocus.
			if(msgFilter == null)
			{
				msgFilter = new MsgFilter(this);
				Application.AddMessageFilter(msgFilter);
			}
		}
		private void textAutoKey_LostFocus(object sender,EventArgs e)
		{
			if(msgFilter != null)
			{
				Application.RemoveMessageFilter(msgFilter);
				msgFilter = null;
			}
		}
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void textAutoKey_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A zero delta matches neither branch and changes nothing.
			if(e.Delta < 0)
			{
				// A negative result means the high bit is set, that is, the key is down now.
				// Without right-modifier support, Keys.Menu covers either Alt key.
				this.checkAlt.Checked = (ISKey.GetAsyncKeyState(this.AllowRightModifiers ? Keys.LMenu : Keys.Menu) < 0);
				this.checkShift.Checked = (ISKey.GetAsyncKeyState(this.AllowRightModifiers ? Keys.LShiftKey : Keys.ShiftKey) < 0);
				this.checkCtrl.Checked = (ISKey.GetAsyncKeyState(this.AllowRightModifiers ? Keys.LControlKey : Keys.ControlKey) < 0);
				if(this.AllowRightModifiers)
				{
					this.checkRAlt.Checked = (ISKey.GetAsyncKeyState((int)Keys.RMenu) < 0);
					this.checkRShift.Checked = (ISKey.GetAsyncKeyState((int)Keys.RShiftKey) < 0);
					this.checkRCtrl.Checked = (ISKey.GetAsyncKeyState((int)Keys.RControlKey) < 0);
				}
				this.isKeyPickerCombo1.SelectKey("MouseWheelDown");
			}
			else if(e.Delta > 0)
			{
				this.checkAlt.Checked = (ISKey.GetAsyncKeyState(this.AllowRightModifiers ? Keys.LMenu : Keys.Menu) < 0);
				this.checkShift.Checked = (ISKey.GetAsyncKeyState(this.AllowRightModifiers ? Keys.LShiftKey : Keys.ShiftKey) < 0);
				this.checkCtrl.Checked = (ISKey.GetAsyncKeyState(this.AllowRightModifiers ? Keys.LControlKey : Keys.ControlKey) < 0);
				if(this.AllowRightModifiers)
				{
					this.checkRAlt.Checked = (ISKey.GetAsyncKeyState((int)Keys.RMenu) < 0);
					this.checkRShift.Checked = (ISKey.GetAsyncKeyState((int)Keys.RShiftKey) < 0);
					this.checkRCtrl.Checked = (ISKey.GetAsyncKeyState((int)Keys.RControlKey) < 0);
				}
				this.isKeyPickerCombo1.SelectKey("MouseWheelUp");
			}
			
		}

		private void textAutoKey_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.checkAlt.Checked = (ISKey.GetAsyncKeyState(this.AllowRightModifiers ? Keys.LMenu : Keys.Menu) < 0);
			this.checkShift.Checked = (ISKey.GetAsyncKeyState(this.AllowRightModifiers ? Keys.LShiftKey : Keys.ShiftKey) < 0);
			this.checkCtrl.Checked = (ISKey.GetAsyncKeyState(this.AllowRightModifiers ? Keys.LControlKey : Keys.ControlKey) < 0);
			if(this.AllowRightModifiers)
			{
				this.checkRAlt.Checked = (ISKey.GetAsyncKeyState((int)Keys.RMenu) < 0);
				this.checkRShift.Checked = (ISKey.GetAsyncKeyState((int)Keys.RShiftKey) < 0);
				this.checkRCtrl.Checked = (ISKey.GetAsyncKeyState((int)Keys.RControlKey) < 0);
			}
			// Other buttons still refresh the modifier boxes but leave the key selection
			// unchanged.
			switch(e.Button)
			{
				case MouseButtons.Left:
					this.isKeyPickerCombo1.SelectKey("Mouse1");
					break;
				case MouseButtons.Right:
					this.isKeyPickerCombo1.SelectKey("Mouse2");
					break;
				case MouseButtons.Middle:
					this.isKeyPickerCombo1.SelectKey("Mouse3");
					break;
				case MouseButtons.XButton1:
					this.isKeyPickerCombo1.SelectKey("Mouse4");
					break;
				case MouseButtons.XButton2:
					this.isKeyPickerCombo1.SelectKey("Mouse5");
					break;
			}
		}

		private void textAutoKey_TextChanged(object sender, System.EventArgs e)
		{
			// Holds the box at its prompt text. The assignment raises TextChanged again, and the
			// comparison ends that second call.
			if(this.textAutoKey.Text != "- Press the key combination here -")
				this.textAutoKey.Text = "- Press the key combination here -";
		}
		private void OnKey(Keys key,UInt32 scancode)
		{
			// A modifier held down keeps sending key-down messages. Without this return, those
			// repeats would replace a wheel selection made while the modifier was held with the
			// modifier key itself.
			if(key == Keys.Menu || key == Keys.ShiftKey || key == Keys.ControlKey || key == Keys.RMenu || key == Keys.RShiftKey || key == Keys.RControlKey)
			{
				ISKey selkey = this.isKeyPickerCombo1.SelectedISKey;
				if(!ISKey.IsNullOrInvalid(selkey))
					if(selkey.Key.StartsWith("MouseWheel"))
						return;
			}
			// A modifier is excluded from its own box when it is the pressed key, so pressing Ctrl
			// alone selects Ctrl as the key with no Ctrl flag. For Shift+A, LShiftKey reads down
			// and the key is A, so Shift is checked and A is selected.
			this.checkAlt.Checked = (((ISKey.GetAsyncKeyState((int)Keys.LMenu)< 0) || (!this.AllowRightModifiers && ISKey.GetAsyncKeyState((int)Keys.RMenu)< 0)) && (key!=Keys.LMenu) && (key!=Keys.Menu));
			this.checkShift.Checked = (((ISKey.GetAsyncKeyState((int)Keys.LShiftKey)< 0) || (!this.AllowRightModifiers && ISKey.GetAsyncKeyState((int)Keys.RShiftKey)< 0)) && (key!=Keys.LShiftKey) && (key!=Keys.ShiftKey));
			this.checkCtrl.Checked = (((ISKey.GetAsyncKeyState((int)Keys.LControlKey)< 0) || (!this.AllowRightModifiers && ISKey.GetAsyncKeyState((int)Keys.RControlKey)< 0)) && (key!=Keys.LControlKey) && (key!=Keys.ControlKey));
			if(this.AllowRightModifiers)
			{
				this.checkRAlt.Checked = ((ISKey.GetAsyncKeyState((int)Keys.RMenu)< 0) && (key!=Keys.RMenu));
				this.checkRShift.Checked = ((ISKey.GetAsyncKeyState((int)Keys.RShiftKey)< 0) && (key!=Keys.RShiftKey));
				this.checkRCtrl.Checked = ((ISKey.GetAsyncKeyState((int)Keys.RControlKey)< 0) && (key!=Keys.RControlKey));
			}
			// These navigation keys are looked up by virtual-key name. Every other key is looked
			// up by its scan code.
			switch(key)
			{
				case Keys.Clear:
				case Keys.Prior:
				case Keys.Next:
				case Keys.End:
				case Keys.Home:
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
					this.isKeyPickerCombo1.SelectKey(ISKey.GetKeyName(key));
					break;
				default:
					this.isKeyPickerCombo1.SelectKey(ISKey.GetScanCodeName(scancode));
					break;
			}
		}
		/// <summary>
		/// Uses the same modifier rules as OnKey but names the key from e.KeyCode rather than from
		/// a scan code.
		/// </summary>
		private void textAutoKey_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			this.checkAlt.Checked = (((ISKey.GetAsyncKeyState((int)Keys.LMenu)< 0) || (!this.AllowRightModifiers && ISKey.GetAsyncKeyState((int)Keys.RMenu)< 0)) && (e.KeyCode!=Keys.LMenu) && (e.KeyCode!=Keys.Menu));
			this.checkShift.Checked = (((ISKey.GetAsyncKeyState((int)Keys.LShiftKey)< 0) || (!this.AllowRightModifiers && ISKey.GetAsyncKeyState((int)Keys.RShiftKey)< 0)) && (e.KeyCode!=Keys.LShiftKey) && (e.KeyCode!=Keys.ShiftKey));
			this.checkCtrl.Checked = (((ISKey.GetAsyncKeyState((int)Keys.LControlKey)< 0) || (!this.AllowRightModifiers && ISKey.GetAsyncKeyState((int)Keys.RControlKey)< 0)) && (e.KeyCode!=Keys.LControlKey) && (e.KeyCode!=Keys.ControlKey));
			if(this.AllowRightModifiers)
			{
				this.checkRAlt.Checked = ((ISKey.GetAsyncKeyState((int)Keys.RMenu)< 0) && (e.KeyCode!=Keys.RMenu));
				this.checkRShift.Checked = ((ISKey.GetAsyncKeyState((int)Keys.RShiftKey)< 0) && (e.KeyCode!=Keys.RShiftKey));
				this.checkRCtrl.Checked = ((ISKey.GetAsyncKeyState((int)Keys.RControlKey)< 0) && (e.KeyCode!=Keys.RControlKey));
			}
			this.isKeyPickerCombo1.SelectKey(ISKey.GetKeyName(e.KeyCode));
			// Stops the key's character from being inserted into the capture box.
			e.SuppressKeyPress = true;
		}
		/// <summary>
		/// Builds a new combo from the current box states on each read. The argument order is Ctrl,
		/// Shift, Alt, then the right-side Ctrl, Shift and Alt, and last the selected key. When
		/// right modifiers are off, the three right flags stay false because nothing checks the
		/// hidden boxes.
		/// </summary>
		public FullISKeyCombo KeyCombo
		{
			get
			{
				return new FullISKeyCombo(
					this.checkCtrl.Checked,
					this.checkShift.Checked,
					this.checkAlt.Checked,
					this.checkRCtrl.Checked,
					this.checkRShift.Checked,
					this.checkRAlt.Checked,
					this.isKeyPickerCombo1.SelectedISKey
					);
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is released only on an explicit dispose, never from a
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FullHotkeyPicker));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.checkAlt = new System.Windows.Forms.CheckBox();
			this.checkShift = new System.Windows.Forms.CheckBox();
			this.groupManual = new System.Windows.Forms.GroupBox();
			this.checkRAlt = new System.Windows.Forms.CheckBox();
			this.checkRShift = new System.Windows.Forms.CheckBox();
			this.checkRCtrl = new System.Windows.Forms.CheckBox();
			this.checkCtrl = new System.Windows.Forms.CheckBox();
			this.textAutoKey = new System.Windows.Forms.TextBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.isKeyPickerCombo1 = new ISBoxer_Toolkit.Controls.ISKeyPickerCombo();
			this.groupManual.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 91);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(25, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "Key";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.Location = new System.Drawing.Point(11, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(175, 44);
			this.label2.TabIndex = 10;
			this.label2.Text = "Press the key combination in the above box, or set the combo manually below";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// checkAlt
			// 
			this.checkAlt.AutoSize = true;
			this.checkAlt.Location = new System.Drawing.Point(22, 67);
			this.checkAlt.Name = "checkAlt";
			this.checkAlt.Size = new System.Drawing.Size(38, 17);
			this.checkAlt.TabIndex = 5;
			this.checkAlt.Text = "Alt";
			this.checkAlt.UseVisualStyleBackColor = true;
			// 
			// checkShift
			// 
			this.checkShift.AutoSize = true;
			this.checkShift.Location = new System.Drawing.Point(22, 44);
			this.checkShift.Name = "checkShift";
			this.checkShift.Size = new System.Drawing.Size(47, 17);
			this.checkShift.TabIndex = 4;
			this.checkShift.Text = "Shift";
			this.checkShift.UseVisualStyleBackColor = true;
			// 
			// groupManual
			// 
			this.groupManual.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupManual.Controls.Add(this.isKeyPickerCombo1);
			this.groupManual.Controls.Add(this.checkRAlt);
			this.groupManual.Controls.Add(this.checkRShift);
			this.groupManual.Controls.Add(this.checkRCtrl);
			this.groupManual.Controls.Add(this.label1);
			this.groupManual.Controls.Add(this.checkAlt);
			this.groupManual.Controls.Add(this.checkShift);
			this.groupManual.Controls.Add(this.checkCtrl);
			this.groupManual.Location = new System.Drawing.Point(13, 81);
			this.groupManual.Name = "groupManual";
			this.groupManual.Size = new System.Drawing.Size(172, 114);
			this.groupManual.TabIndex = 9;
			this.groupManual.TabStop = false;
			this.groupManual.Text = "Manually set";
			// 
			// checkRAlt
			// 
			this.checkRAlt.AutoSize = true;
			this.checkRAlt.Location = new System.Drawing.Point(75, 67);
			this.checkRAlt.Name = "checkRAlt";
			this.checkRAlt.Size = new System.Drawing.Size(66, 17);
			this.checkRAlt.TabIndex = 10;
			this.checkRAlt.Text = "Right Alt";
			this.checkRAlt.UseVisualStyleBackColor = true;
			// 
			// checkRShift
			// 
			this.checkRShift.AutoSize = true;
			this.checkRShift.Location = new System.Drawing.Point(75, 44);
			this.checkRShift.Name = "checkRShift";
			this.checkRShift.Size = new System.Drawing.Size(75, 17);
			this.checkRShift.TabIndex = 9;
			this.checkRShift.Text = "Right Shift";
			this.checkRShift.UseVisualStyleBackColor = true;
			// 
			// checkRCtrl
			// 
			this.checkRCtrl.AutoSize = true;
			this.checkRCtrl.Location = new System.Drawing.Point(75, 21);
			this.checkRCtrl.Name = "checkRCtrl";
			this.checkRCtrl.Size = new System.Drawing.Size(69, 17);
			this.checkRCtrl.TabIndex = 8;
			this.checkRCtrl.Text = "Right Ctrl";
			this.checkRCtrl.UseVisualStyleBackColor = true;
			// 
			// checkCtrl
			// 
			this.checkCtrl.AutoSize = true;
			this.checkCtrl.Location = new System.Drawing.Point(22, 21);
			this.checkCtrl.Name = "checkCtrl";
			this.checkCtrl.Size = new System.Drawing.Size(41, 17);
			this.checkCtrl.TabIndex = 3;
			this.checkCtrl.Text = "Ctrl";
			this.checkCtrl.UseVisualStyleBackColor = true;
			// 
			// textAutoKey
			// 
			this.textAutoKey.AcceptsTab = true;
			this.textAutoKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textAutoKey.Location = new System.Drawing.Point(14, 11);
			this.textAutoKey.Name = "textAutoKey";
			this.textAutoKey.Size = new System.Drawing.Size(172, 20);
			this.textAutoKey.TabIndex = 8;
			this.textAutoKey.Text = "- Press the key combination here -";
			this.textAutoKey.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip1.SetToolTip(this.textAutoKey, resources.GetString("textAutoKey.ToolTip"));
			this.textAutoKey.TextChanged += new System.EventHandler(this.textAutoKey_TextChanged);
			this.textAutoKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textAutoKey_KeyDown);
			this.textAutoKey.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textAutoKey_MouseDown);
			this.textAutoKey.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.textAutoKey_MouseWheel);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.Location = new System.Drawing.Point(131, 200);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(54, 23);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOk.Location = new System.Drawing.Point(89, 200);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(36, 23);
			this.buttonOk.TabIndex = 6;
			this.buttonOk.Text = "OK";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 15000;
			this.toolTip1.InitialDelay = 500;
			this.toolTip1.ReshowDelay = 100;
			// 
			// isKeyPickerCombo1
			// 
			this.isKeyPickerCombo1.Location = new System.Drawing.Point(41, 87);
			this.isKeyPickerCombo1.Name = "isKeyPickerCombo1";
			this.isKeyPickerCombo1.Size = new System.Drawing.Size(124, 21);
			this.isKeyPickerCombo1.TabIndex = 11;
			// 
			// FullHotkeyPicker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(197, 234);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.groupManual);
			this.Controls.Add(this.textAutoKey);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FullHotkeyPicker";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Hotkey Picker";
			this.groupManual.ResumeLayout(false);
			this.groupManual.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}

/*
 * Turns a key press, mouse button or wheel step on the inner text box into a key name plus
 * left/right modifier flags, raising KeyChanged and ModifiersChanged as these change. While the
 * box has focus, an application message filter catches messages 256 and 260 for the box, and OnKey
 * names the key from its scan code. The KeyDown handler names a key from its Keys value when one
 * reaches the box. Mouse handlers sample the modifiers straight into the fields and then set Key.
 * The text box always shows Content, whatever is typed; the result is read through ISKeyCombo or
 * FullISKeyCombo.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security;

namespace ISBoxer_Toolkit.Controls
{
    public partial class KeyDetectionBox : UserControl
    {
        public KeyDetectionBox()
        {
            InitializeComponent();
            textBox1.GotFocus += new EventHandler(textAutoKey_GotFocus);
            textBox1.LostFocus += new EventHandler(textAutoKey_LostFocus);
            textBox1.MouseDown += new MouseEventHandler(textAutoKey_MouseDown);
            textBox1.KeyDown += new KeyEventHandler(textAutoKey_KeyDown);
            this.textBox1.MouseWheel += new MouseEventHandler(textBox1_MouseWheel);
            // _Content already holds its field initializer here, so the box starts with the
            // default prompt.
            this.textBox1.Text = this._Content;
		}

		/// <summary>
		/// Sets no key when Delta is zero. The modifier flags are written to their fields, not
		/// through the setters, so ModifiersChanged is not raised for them; only setting Key can
		/// raise KeyChanged.
		/// </summary>
		private void textBox1_MouseWheel(object sender, MouseEventArgs e)
		{
			if (e.Delta < 0)
			{
				// A negative GetAsyncKeyState result is read as the key being held, here and in
				// the handlers below.
				_LAlt = (ISKey.GetAsyncKeyState((uint)VirtualKeys.LMenu) < 0);
				_LShift = (ISKey.GetAsyncKeyState((uint)VirtualKeys.LShiftKey) < 0);
				_LCtrl = (ISKey.GetAsyncKeyState((uint)VirtualKeys.LControlKey) < 0);
				_RAlt = (ISKey.GetAsyncKeyState((uint)VirtualKeys.RMenu) < 0);
				_RShift = (ISKey.GetAsyncKeyState((uint)VirtualKeys.RShiftKey) < 0);
				_RCtrl = (ISKey.GetAsyncKeyState((uint)VirtualKeys.RControlKey) < 0);
				// The return keeps the Delta > 0 branch from being tested after a downward step.
				this.Key = "MouseWheelDown";
				return;
			}
			if (e.Delta > 0)
			{
				_LAlt = (ISKey.GetAsyncKeyState((uint)VirtualKeys.LMenu) < 0);
				_LShift = (ISKey.GetAsyncKeyState((uint)VirtualKeys.LShiftKey) < 0);
				_LCtrl = (ISKey.GetAsyncKeyState((uint)VirtualKeys.LControlKey) < 0);
				_RAlt = (ISKey.GetAsyncKeyState((uint)VirtualKeys.RMenu) < 0);
				_RShift = (ISKey.GetAsyncKeyState((uint)VirtualKeys.RShiftKey) < 0);
				_RCtrl = (ISKey.GetAsyncKeyState((uint)VirtualKeys.RControlKey) < 0);
				this.Key = "MouseWheelUp";
			}
		}

        /// <summary>
        /// Removes the message filter if the box was still focused when it was collected; otherwise
        /// the application would keep a filter that points at this control.
        /// </summary>
        ~KeyDetectionBox()
        {
            if (this.msgFilter != null)
            {
                Application.RemoveMessageFilter(this.msgFilter);
                this.msgFilter = null;
                this.AlreadyClicked = false;
            }
        }
        public class MsgFilter : IMessageFilter
        {
            private KeyDetectionBox KeyDetectionBox;
            public MsgFilter(KeyDetectionBox hkp)
            {
                this.KeyDetectionBox = hkp;
            }
            /// <summary>
            /// Returning true drops the message, so the text box never sees messages 256 and 260
            /// while the filter is installed. Messages for other windows, and other message
            /// numbers, pass through untouched.
            /// </summary>
            public bool PreFilterMessage(ref Message m)
            {
                if (m.HWnd == this.KeyDetectionBox.textBox1.Handle)
                {
                    if (m.Msg == 256 || m.Msg == 260)
                    {
                        // WParam is passed as the virtual key, and GetScanCode reads the scan code
                        // from the same message.
                        this.KeyDetectionBox.OnKey((VirtualKeys)m.WParam.ToInt32(), GetScanCode(m));
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// The scan code of a key-down message: lParam bits 16 to 24, the scan code plus the
        /// extended-key bit. For example, 0x01380001 >> 16 is 0x0138, and & 511 leaves 0x138.
        /// Under Mono these bits hold the X keycode ("A" arrives as the code of "L"), so there the
        /// scan code is found from the virtual key.
        /// </summary>
        internal static uint GetScanCode(Message m)
        {
            if (Type.GetType("Mono.Runtime") != null)
                return ISKey.GetScanCodeByName(ISKey.GetKeyName((VirtualKeys)m.WParam.ToInt32()));
            return (uint)(m.LParam.ToInt32() >> 16 & 511);
        }
        private MsgFilter msgFilter;
        /// <summary>
        /// True once a left click has been seen since the box gained focus. LostFocus resets it.
        /// </summary>
        private bool AlreadyClicked = false;
        /// <summary>
        /// The first left click after focus only sets AlreadyClicked, so the click that selects the
        /// box is not recorded; the second and later left clicks give Mouse1. The other buttons are
        /// recorded at once. As in the wheel handler, the modifiers are written to their fields
        /// without raising ModifiersChanged.
        /// </summary>
        private void textAutoKey_MouseDown(object sender, MouseEventArgs e)
        {
            this._LAlt = (ISKey.GetAsyncKeyState((uint)VirtualKeys.LMenu) < 0);
            this._LShift = (ISKey.GetAsyncKeyState((uint)VirtualKeys.LShiftKey) < 0);
            this._LCtrl = (ISKey.GetAsyncKeyState((uint)VirtualKeys.LControlKey) < 0);
            this._RAlt = (ISKey.GetAsyncKeyState((uint)VirtualKeys.RMenu) < 0);
            this._RShift = (ISKey.GetAsyncKeyState((uint)VirtualKeys.RShiftKey) < 0);
            this._RCtrl = (ISKey.GetAsyncKeyState((uint)VirtualKeys.RControlKey) < 0);
            switch (e.Button)
            {
                case MouseButtons.Left:
                    if (this.AlreadyClicked)
                    {
                        this.Key = "Mouse1";
                    }
                    else
                    {
                        this.AlreadyClicked = true;
                    }
                    break;
                case MouseButtons.Right:
                    this.Key = "Mouse2";
                    break;
                case MouseButtons.Middle:
                    this.Key = "Mouse3";
                    break;
                case MouseButtons.XButton1:
                    this.Key = "Mouse4";
                    break;
                case MouseButtons.XButton2:
                    this.Key = "Mouse5";
                    break;
            }
        }
        /// <summary>
        /// Adds the filter only if none is installed, so repeated GotFocus events do not stack
        /// filters.
        /// </summary>
        private void textAutoKey_GotFocus(object sender, EventArgs e)
        {
            if (this.msgFilter == null)
            {
                this.msgFilter = new MsgFilter(this);
                Application.AddMessageFilter(this.msgFilter);
            }
        }

        /// <summary>
        /// Removing the filter lets keys reach the text box normally again. Resetting
        /// AlreadyClicked makes the next focus ignore its first left click again.
        /// </summary>
        private void textAutoKey_LostFocus(object sender, EventArgs e)
        {
            if (this.msgFilter != null)
            {
                Application.RemoveMessageFilter(this.msgFilter);
                this.msgFilter = null;
                this.AlreadyClicked = false;
            }
        }
        /// <summary>
        /// Undoes every edit, typed or pasted, by restoring _Content. The equality check stops the
        /// reassignment from recursing through TextChanged.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (this.textBox1.Text != this._Content)
            {
                this.textBox1.Text = this._Content;
            }
        }


        /// <summary>
        /// Alt, Ctrl and Shift are true if either side is held. They feed ISKeyCombo, which does
        /// not tell the sides apart.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Alt
        {
            get
            {
                return this._LAlt || this._RAlt;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Ctrl
        {
            get
            {
                return this._LCtrl || this._RCtrl;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Shift
        {
            get
            {
                return this._LShift || this._RShift;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool LAlt
        {
            get
            {
                return this._LAlt;
            }
            private set
            {
                // The equality check raises ModifiersChanged only on a real change, with null
                // event args. The other five modifier setters work the same way.
                if (this._LAlt == value)
                {
                    return;
                }
                this._LAlt = value;
                if (this.ModifiersChanged != null)
                {
                    this.ModifiersChanged(this, null);
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool LShift
        {
            get
            {
                return this._LShift;
            }
            private set
            {
                if (this._LShift == value)
                {
                    return;
                }
                this._LShift = value;
                if (this.ModifiersChanged != null)
                {
                    this.ModifiersChanged(this, null);
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool LCtrl
        {
            get
            {
                return this._LCtrl;
            }
            private set
            {
                if (this._LCtrl == value)
                {
                    return;
                }
                this._LCtrl = value;
                if (this.ModifiersChanged != null)
                {
                    this.ModifiersChanged(this, null);
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RAlt
        {
            get
            {
                return this._RAlt;
            }
            private set
            {
                if (this._RAlt == value)
                {
                    return;
                }
                this._RAlt = value;
                if (this.ModifiersChanged != null)
                {
                    this.ModifiersChanged(this, null);
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RShift
        {
            get
            {
                return this._RShift;
            }
            private set
            {
                if (this._RShift == value)
                {
                    return;
                }
                this._RShift = value;
                if (this.ModifiersChanged != null)
                {
                    this.ModifiersChanged(this, null);
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RCtrl
        {
            get
            {
                return this._RCtrl;
            }
            private set
            {
                if (this._RCtrl == value)
                {
                    return;
                }
                this._RCtrl = value;
                if (this.ModifiersChanged != null)
                {
                    this.ModifiersChanged(this, null);
                }
            }
        }
        private bool _LAlt = false;
        private bool _LShift = false;
        private bool _LCtrl = false;
        private bool _RAlt = false;
        private bool _RShift = false;
        private bool _RCtrl = false;

        private string _Key;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Key
        {
            get
            {
                return this._Key;
            }
            // KeyChanged fires only when the name differs from the last one. Changing only the
            // modifiers around the same key, such as Ctrl+A followed by Shift+A, raises no
            // KeyChanged.
            private set
            {
                if (this._Key == value)
                {
                    return;
                }
                this._Key = value;
                if (this.KeyChanged != null)
                {
                    this.KeyChanged(this, null);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISKeyCombo ISKeyCombo
        {
            get
            {
                // Built fresh on each read from the current flags and _Key. _Key is null until the
                // first key or button is recorded.
                return new ISKeyCombo(this.Ctrl, this.Shift, this.Alt, new ISKey(this._Key));
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FullISKeyCombo FullISKeyCombo
        {
            get
            {
                return new FullISKeyCombo(this.LCtrl, this.LShift, this.LAlt, this.RCtrl, this.RShift, this.RAlt, new ISKey(this._Key));
            }
        }

        public event EventHandler ModifiersChanged;
        public event EventHandler KeyChanged;

		private string _Content = "- Press a key combination here -";
        public string Content
        {
            get
            {
                return this._Content;
            }
            // _Content is set before Text, so the TextChanged handler sees a match and leaves the
            // text alone.
            set
            {
                this._Content = value;
                this.textBox1.Text = this._Content;
            }
        }

        /// <summary>
        /// Called from the message filter. The key name comes from the scan code, except for the
        /// navigation keys listed in the switch, which are named from the virtual key.
        /// </summary>
        private void OnKey(VirtualKeys key, uint scancode)
        {
            String newKey = ISKey.GetScanCodeName(scancode);
            
			// While a wheel binding is the current key, pressing a bare modifier is ignored, so
			// the user can hold a modifier before turning the wheel without losing it.
			if (newKey == ISKey.Alt || newKey == ISKey.Shift || newKey == ISKey.Ctrl || newKey == ISKey.RightAlt || newKey == ISKey.RightShift || newKey == ISKey.RightCtrl)
			{
				if (!String.IsNullOrEmpty(this.Key) && this.Key.StartsWith("MouseWheel"))
				{
					return;
				}
			}

			// Each modifier counts as held unless it is the key just pressed. For example, holding
			// left Ctrl and pressing left Shift makes newKey ISKey.Shift, so LShift is false,
			// LCtrl is true, and Key becomes the Shift name.
			this.LAlt = (ISKey.GetAsyncKeyState((uint)VirtualKeys.LMenu) < 0) && newKey != ISKey.Alt;
            this.LShift = (ISKey.GetAsyncKeyState((uint)VirtualKeys.LShiftKey) < 0) && newKey != ISKey.Shift;
            this.LCtrl = (ISKey.GetAsyncKeyState((uint)VirtualKeys.LControlKey) < 0) && newKey != ISKey.Ctrl;
            this.RAlt = (ISKey.GetAsyncKeyState((uint)VirtualKeys.RMenu) < 0) && newKey != ISKey.RightAlt;
            this.RShift = (ISKey.GetAsyncKeyState((uint)VirtualKeys.RShiftKey) < 0) && newKey != ISKey.RightShift;
            this.RCtrl = (ISKey.GetAsyncKeyState((uint)VirtualKeys.RControlKey) < 0) && newKey != ISKey.RightCtrl;

			switch (key)
			{
				case VirtualKeys.Clear:
				case VirtualKeys.Prior:
				case VirtualKeys.Next:
				case VirtualKeys.End:
				case VirtualKeys.Home:
				case VirtualKeys.Left:
				case VirtualKeys.Up:
				case VirtualKeys.Right:
				case VirtualKeys.Down:
					this.Key = ISKey.GetKeyName(key);
					break;
				default:
					this.Key = newKey;
					break;
			}
        }
        /// <summary>
        /// Covers key-downs that reach the text box, that is, those the filter does not drop. The
        /// generic Menu, ShiftKey and ControlKey codes clear only the left-side flag.
        /// </summary>
        private void textAutoKey_KeyDown(object sender, KeyEventArgs e)
        {
            this.LAlt = (ISKey.GetAsyncKeyState((uint)VirtualKeys.LMenu) < 0) && e.KeyCode != Keys.LMenu && e.KeyCode != Keys.Menu;
            this.LShift = (ISKey.GetAsyncKeyState((uint)VirtualKeys.LShiftKey) < 0) && e.KeyCode != Keys.LShiftKey && e.KeyCode != Keys.ShiftKey;
            this.LCtrl = (ISKey.GetAsyncKeyState((uint)VirtualKeys.LControlKey) < 0) && e.KeyCode != Keys.LControlKey && e.KeyCode != Keys.ControlKey;
            this.RAlt = (ISKey.GetAsyncKeyState((uint)VirtualKeys.RMenu) < 0) && e.KeyCode != Keys.RMenu;
            this.RShift = (ISKey.GetAsyncKeyState((uint)VirtualKeys.RShiftKey) < 0) && e.KeyCode != Keys.RShiftKey;
            this.RCtrl = (ISKey.GetAsyncKeyState((uint)VirtualKeys.RControlKey) < 0) && e.KeyCode != Keys.RControlKey;
            this.Key = ISKey.GetKeyName(e.KeyCode);
            // SuppressKeyPress keeps the character from being typed into the box.
            e.SuppressKeyPress = true;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace ISBoxer_Toolkit
{
	[Serializable]
	public class ISKey
	{
        /// <summary>
        /// A key counts as invalid when it has no name at all.
        /// </summary>
        public static bool IsNullOrInvalid(ISKey key)
        {
            if (key == null)
                return true;
            if (key.IsValid == false)
                return true;
            return false;
        }

        /// <summary>
        /// Returns a form of Key that avoids characters with special meaning, either the name
        /// itself or a decimal virtual-key code.
        /// </summary>
        public string NumericSafe { get
            {
                /* special cases */
                string Key = this.Key;
                if (Key == null)
                    return null;
                // 106 and 111 are the decimal virtual-key codes given for these two
                // layout-specific numpad names.
                if (Key.Equals("* (ZEHNERTASTATUR)"))
                    return 106.ToString();
                if (Key.Equals("/ (ZEHNERTASTATUR)"))
                    return 111.ToString();

                /* there are meaningful characters; else return normally */
                if (Key.Contains("\\") || Key.Contains("\"") || Key.Contains("]") || Key.Equals("+"))
                {
                    /* any of these 4 keys could be hailed up, so there names are not safe and hence we cancel the function here */
                    uint Vkey = this.VKey;
                    if (Vkey != 0)
                        return Vkey.ToString();
                }
                return Key;
            }
        }

		#region SERIALIZABLE
        string _Key;
		public string Key { get {
                // A known scan code wins over the stored text, so the name is looked up again on
                // each read and follows the current keyboard layout.
                if (_Code != 0)
                    return GetScanCodeName(_Code);
                return _Key;
            }
            set
            {
                _Key = value;
                // Unknown names resolve to 0, so _Code stays 0 and the raw text in _Key is what
                // Key returns afterwards. Mouse names such as "Mouse1" are kept this way.
                _Code = GetScanCodeByName(value);
            }
        }
        uint _Code;
		public uint Code { get { return _Code; } set {
            _Code = value;
            // Zero leaves _Key as it was, so a name-only key such as a mouse button survives a
            // Code of 0.
            if (value == 0)
                return;
            // This goes through the Key setter, which resolves the name back to a scan code. If
            // several scan codes share that name, _Code ends up as the lowest of them. If the name
            // is empty, _Code ends up as 0.
            Key = GetScanCodeName(_Code);
        } }
        #endregion

		/// <summary>
		/// Whether or not this key has a valid key code.
		/// </summary>
        [XmlIgnore]
		public bool IsValid { get { return !string.IsNullOrEmpty(Key); } }

		#region CREATORS
		public ISKey() { }
		/// <summary>
		/// Parses the given name of a key.
		/// </summary>
		/// <param name="key">Name of a key.</param>
		/// <remarks>This can be a single key, or a chord (e.g. "Ctrl+A")</remarks>
		public ISKey(string key) { Parse(key); }
		/// <summary>
		/// Copies by name, so the scan code is resolved again for the current layout. A null source
		/// leaves an empty key.
		/// </summary>
		public ISKey(ISKey key) { if (key == null) return; Key = key.Key; }
		public ISKey(VirtualKeys vkey) { Key = GetKeyName(vkey); }
		#endregion
		#region PARSING
		/// <summary>
		/// Parses the given name of a key.
		/// </summary>
		/// <param name="key">Name of a key.</param>
		/// <remarks>This can be a single key, or a chord (e.g. "Ctrl+A")</remarks>
		public bool Parse(string key)
		{
			int plusIdx;
			// Rejects any '+' found after the first character that is not also the last, so
			// "Ctrl+A" returns false and Key is left unchanged. "+" and "A+" are accepted. A null
			// key throws here.
			if((plusIdx = key.IndexOf('+')) >= 1 && plusIdx != key.Length - 1)
			{
				return false;
			}
            Key = key;
			return true;
		}
		[XmlIgnore]
		public uint VKey { get {
            // No scan code means no virtual key. The _EX mode keeps left and right keys distinct.
            if(_Code == 0)
                return 0;
			return MapVirtualKey(_Code, MapVirtualKeyMode.MAPVK_VSC_TO_VK_EX);
            } }
		public override string ToString() { return Key; }
		#endregion
		#region SYSTEM KEYS
		/// <summary>
		/// The left-specific name is tried first, then the generic one, then the literal text.
		/// </summary>
		public static string Ctrl { get { return GetKeyName(VirtualKeys.LeftControl, GetKeyName(VirtualKeys.Control, "Ctrl")); } }
		public static string Alt { get { return GetKeyName(VirtualKeys.LeftMenu, GetKeyName(VirtualKeys.Menu, "Alt")); } }
		public static string Shift { get { return GetKeyName(VirtualKeys.LeftShift, GetKeyName(VirtualKeys.Shift, "Shift")); } }
		public static string RightCtrl { get { return GetKeyName(VirtualKeys.RightControl, "Right Ctrl"); } }
		public static string RightAlt { get { return GetKeyName(VirtualKeys.RightMenu, "Right Alt"); } }
		public static string RightShift { get { return GetKeyName(VirtualKeys.RightShift, "Right Shift"); } }
        static bool _HasAltGr = false;
        static bool _AltGrChecked = false;
        public static bool HasAltGr { get
            {
                // The result is computed once and cached. Later layout changes are not reflected.
                if (!_AltGrChecked)
                {
                    // Either spelling counts, since layouts name the key differently.
                    _HasAltGr = ISKey.GetScanCodeByName("AltGr") != 0 || ISKey.GetScanCodeByName("Alt Gr") != 0;
                    _AltGrChecked = true;
                }
                return _HasAltGr; } }

        public static uint GetScanCodeByName(string name)
        {
            if (name == null)
                return 0;
            // The numpad * and / keys both report the same bare localized name. These names are
            // produced only by GetScanCodeName, so they are mapped back here before the table is
            // searched.
            if (name == "* (ZEHNERTASTATUR)")
                return 0x37; // return * on numpad scancode
            if (name == "/ (ZEHNERTASTATUR)")
                return 0x135; // return "/" on num pad scancode

            // search scancodes 
            ScanCodesByName = new Dictionary<string, uint>(StringComparer.InvariantCultureIgnoreCase);
            // The first scan code that yields a name keeps it. Duplicate names never overwrite, so
            // a lookup returns the lowest matching code. Keys are compared case-insensitively with
            // the invariant culture.
            for (uint scancode = 0x000; scancode <= 0x1FF; scancode++)
            {
                try
                {
                    string thisname = ISKey.GetScanCodeName(scancode, null);
                    // Codes without a name are skipped, so they can never be found by name.
                    if (!String.IsNullOrEmpty(thisname))
                    {
                        if(!ScanCodesByName.ContainsKey(thisname))
                            ScanCodesByName[thisname] = scancode;
                    }
                }
                catch
                { }
            }
            uint ret;
            if (!ScanCodesByName.TryGetValue(name, out ret))
                return 0;
            return ret;
        }
        public static VirtualKeys GetKeyByName(string name)
        {
            uint scancode = ISKey.GetScanCodeByName(name);
            if (scancode ==0)
                return VirtualKeys.None;
            return (VirtualKeys)( MapVirtualKey(scancode, MapVirtualKeyMode.MAPVK_VSC_TO_VK_EX));
        }
        private static Dictionary<string, uint> ScanCodesByName = null;
        /// <summary>
        /// Converts a name from the other broadcasting tool to this layout's key name. Names that
        /// are not matched come back unchanged. A null argument throws.
        /// </summary>
        internal static string FromPwnboxerName(string pwnboxer_key_name)
        {
            switch (pwnboxer_key_name.ToUpper())
            {
                case "~":
                    return ISKey.GetKeyName(VirtualKeys.OEM3);
            }

            // proper numpad keys
            switch (pwnboxer_key_name.ToUpper())
            {
                case "MULTIPLY":
                    return ISKey.GetScanCodeName(55);
                case "SUBTRACT":
                    return ISKey.GetScanCodeName(74);
                case "ADD":
                    return ISKey.GetScanCodeName(78);
                case "DIVIDE":
                    // Scan codes here are decimal. 309 = 0x135 is numpad /, 329 = 0x149 is Page
                    // Up, and 337 = 0x151 is Page Down.
                    return ISKey.GetScanCodeName(309);
                case "DECIMAL":
                    return ISKey.GetScanCodeName(83);
                case "NUM0":
                    return ISKey.GetScanCodeName(82);
                case "NUM1":
                    return ISKey.GetScanCodeName(79);
                case "NUM2":
                    return ISKey.GetScanCodeName(80);
                case "NUM3":
                    return ISKey.GetScanCodeName(81);
                case "NUM4":
                    return ISKey.GetScanCodeName(75);
                case "NUM5":
                    return ISKey.GetScanCodeName(76);
                case "NUM6":
                    return ISKey.GetScanCodeName(77);
                case "NUM7":
                    return ISKey.GetScanCodeName(71);
                case "NUM8":
                    return ISKey.GetScanCodeName(72);
                case "NUM9":
                    return ISKey.GetScanCodeName(73);
                // some pwnboxer specific mistypings
                case "CAPSLOCK":
                    return ISKey.GetScanCodeName(58);
                case "PAGEUP":
                    return ISKey.GetScanCodeName(329);
                case "PAGEDOWN":
                    return ISKey.GetScanCodeName(337);
            }
            return pwnboxer_key_name;
        }
        /// <summary>
        /// Reverses GetWoWName and returns localized key names. Names that are not matched come
        /// back unchanged. A null argument throws.
        /// </summary>
        public static string FromWoWName(string wow_key_name)
        {
            // mouse
            switch (wow_key_name.ToUpper())
            {
                case "BUTTON1":
                    return "Mouse1";
                case "BUTTON2":
                    return "Mouse2";
                case "BUTTON3":
                    return "Mouse3";
                case "BUTTON4":
                    return "Mouse4";
                case "BUTTON5":
                    return "Mouse5";
            }

            // special characters
            switch (wow_key_name.ToUpper())
            {
                case "¸": // U+00B8
                    return "CEDILLA";
            }

            // named keys
            switch (wow_key_name.ToUpper())
            {
                case "ESCAPE":
                    return ISKey.GetScanCodeName(1);
                case "BACKSPACE":
                    return ISKey.GetScanCodeName(14);
                case "TAB":
                    return ISKey.GetScanCodeName(15);
                case "ENTER":
                    return ISKey.GetScanCodeName(28);
                case "SPACE":
                    return ISKey.GetScanCodeName(57);
                case "PRINTSCREEN":
                    return ISKey.GetScanCodeName(311);
                case "NUMPADMULTIPLY":
                    return ISKey.GetScanCodeName(55);
                case "CAPSLOCK":
                    return ISKey.GetScanCodeName(58);
                case "NUMPAD7":
                    return ISKey.GetScanCodeName(71);
                case "NUMPAD8":
                    return ISKey.GetScanCodeName(72);
                case "NUMPAD9":
                    return ISKey.GetScanCodeName(73);
                case "PAGEUP":
                    return ISKey.GetScanCodeName(329);
                case "NUMPADMINUS":
                    return ISKey.GetScanCodeName(74);
                case "NUMPAD4":
                    return ISKey.GetScanCodeName(75);
                case "NUMPAD5":
                    return ISKey.GetScanCodeName(76);
                case "NUMPAD6":
                    return ISKey.GetScanCodeName(77);
                case "NUMPADPLUS":
                    return ISKey.GetScanCodeName(78);
                case "NUMPAD1":
                    return ISKey.GetScanCodeName(79);
                case "NUMPAD2":
                    return ISKey.GetScanCodeName(80);
                case "NUMPAD3":
                    return ISKey.GetScanCodeName(81);
                case "PAGEDOWN":
                    return ISKey.GetScanCodeName(337);
                case "NUMPAD0":
                    return ISKey.GetScanCodeName(82);
                case "NUMPADDECIMAL":
                    return ISKey.GetScanCodeName(83);
                case "NUMPADDIVIDE":
                    return ISKey.GetScanCodeName(309);
            }

            return wow_key_name;
        }
        #region pwnboxer interface type conversion method
        public string GetCrypticName()
        {
            // Key is null only when no name or scan code was ever set.
            if (Key == null)
                return null;

            // mouse
            switch (Key)
            {
                case "Mouse1":
                    return "leftclick";
                case "Mouse2":
                    return "rightclick";
                case "Mouse3":
                    return "middleclick";
                case "Mouse4":
                    return "button4";
                case "Mouse5":
                    return "button5";


                // The wheel is mapped only for this format.
                case "MouseWheelUp":
                    return "Wheelplus";
                case "MouseWheelDown":
                    return "Wheelminus";
            }

            // special characters
            switch (Key)
            {
                case "CEDILLA":
                    return "¸";
            }

            // named keys
            uint scancode = ISKey.GetScanCodeByName(Key);
            switch (scancode)
            {
                // Scan code 0 means the name is unknown to the layout, for example a mouse or
                // custom name, so it passes through.
                case 0x00:
                    return Key;
                case 0x01:
                    return "ESCAPE";
                case 0x0E:
                    return "BACKSPACE";
                case 0x0F:
                    return "TAB";
                case 0x1C:
                    return "ENTER";
                case 0x39:
                    return "SPACE";
                case 0x37:
                    return "NUMPADMULTIPLY";
                case 0x3A:
                    return "CAPSLOCK";
                // Scroll Lock gets a name only in this format. GetWoWName passes the layout name
                // through instead.
                case 0x46:
                    return "Scroll";
                case 0x47:
                    return "NUMPAD7";
                case 0x48:
                    return "NUMPAD8";
                case 0x49:
                    return "NUMPAD9";
                case 0x4A:
                    return "NUMPADMINUS";
                case 0x4B:
                    return "NUMPAD4";
                case 0x4C:
                    return "NUMPAD5";
                case 0x4D:
                    return "NUMPAD6";
                case 0x4E:
                    return "NUMPADPLUS";
                case 0x4F:
                    return "NUMPAD1";
                case 0x50:
                    return "NUMPAD2";
                case 0x51:
                    return "NUMPAD3";
                case 0x52:
                    return "NUMPAD0";
                case 0x53:
                    return "NUMPADDECIMAL";

                // Both Enter keys map to "ENTER". FromWoWName turns that back into scan code 28,
                // the main Enter.
                case 0x11C:
                    return "ENTER";

                case 0x137:
                    return "PRINTSCREEN";
                case 0x149:
                    return "PAGEUP";
                case 0x151:
                    return "PAGEDOWN";

                case 0x135:
                    return "NUMPADDIVIDE";
            }

            return Key;
        }
        #endregion

        #region wow interface type conversion method
        public string GetWoWName()
        {
            if (Key == null)
                return null;

            // mouse
            switch (Key)
            {
                case "Mouse1":
                    return "BUTTON1";
                case "Mouse2":
                    return "BUTTON2";
                case "Mouse3":
                    return "BUTTON3";
                case "Mouse4":
                    return "BUTTON4";
                case "Mouse5":
                    return "BUTTON5";
            }

            // special characters
            switch (Key)
            {
                case "CEDILLA":
                    return "¸"; // U+00B8
            }

            // named keys
            uint scancode = ISKey.GetScanCodeByName(Key);
            switch (scancode)
            {
                case 0x00:
                    return Key;
                case 0x01:
                    return "ESCAPE";
                case 0x0E:
                    return "BACKSPACE";
                case 0x0F:
                    return "TAB";
                case 0x1C:
                    return "ENTER";
                case 0x39:
                    return "SPACE";
                case 0x37:
                    return "NUMPADMULTIPLY";
                case 0x3A:
                    return "CAPSLOCK";
                case 0x47:
                    return "NUMPAD7";
                case 0x48:
                    return "NUMPAD8";
                case 0x49:
                    return "NUMPAD9";
                case 0x4A:
                    return "NUMPADMINUS";
                case 0x4B:
                    return "NUMPAD4";
                case 0x4C:
                    return "NUMPAD5";
                case 0x4D:
                    return "NUMPAD6";
                case 0x4E:
                    return "NUMPADPLUS";
                case 0x4F:
                    return "NUMPAD1";
                case 0x50:
                    return "NUMPAD2";
                case 0x51:
                    return "NUMPAD3";
                case 0x52:
                    return "NUMPAD0";
                case 0x53:
                    return "NUMPADDECIMAL";


                case 0x11C:
                    return "ENTER"; // similar to 0x01C, extended key

                case 0x137:
                    return "PRINTSCREEN";

                case 0x149:
                    return "PAGEUP";
                case 0x151:
                    return "PAGEDOWN";
                case 0x135:
                    return "NUMPADDIVIDE";
            }

            return Key;
        }
        #endregion
        #endregion

		#region STATIC
		[DllImport("user32.dll")]
		public static extern short GetAsyncKeyState(uint vkey);
        /// <summary>
        /// The key must be a plain key code. Modifier flags in a Keys value would become part of
        /// the code passed to Windows.
        /// </summary>
        public static short GetAsyncKeyState(Keys key)
        {
            return GetAsyncKeyState((uint)key);
        }

		[DllImport("user32.dll")]
		public static extern short GetKeyState(uint vkey);

		/// <summary>
		/// Returns a wide string representation of the given list of scan codes.
		/// </summary>
		/// <param name="lParam">List of scan codes represented as a <c>long</c></param>
		/// <param name="lpString">The string that will be returned.</param>
		/// <param name="size">The maximum size of the returned string.</param>
		/// <returns>
		/// The length of the returned string. The wide string can be obtained from
		/// the given <c>StringBuilder</c>.</returns>
		[DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
		internal static extern int GetKeyNameTextW(uint lParam,
			StringBuilder lpString, int size);

		/// <summary>
		/// Defines what the uCode and uMapType parameters of the MapVirtualKey function mean.
		/// </summary>
		private enum MapVirtualKeyMode
		{
			/// <summary>
			/// uCode is a virtual-key code and is translated into a scan code.
			/// If it is a virtual-key code that does not distinguish between left- and right-hand keys,
			/// the left-hand scan code is returned.
			/// </summary>
			MAPVK_VK_TO_VSC = 0x00,

			/// <summary>
			/// uCode is a scan code and is translated into a virtual-key code that does not
			/// distinguish between left- and right-hand keys.
			/// </summary>
			MAPVK_VSC_TO_VK = 0x01,

			/// <summary>
			/// uCode is a virtual-key code and is translated into an unshifted character value
			/// in the low order word of the return value.
			/// Dead keys (diacritics) are indicated by setting the top bit of the return value.
			/// </summary>
			MAPVK_VK_TO_CHAR = 0x02,

			/// <summary>
			/// uCode is a scan code and is translated into a virtual-key code that distinguishes
			/// between left- and right-hand keys. If there is no translation, this function succeeds.
			/// </summary>
			MAPVK_VSC_TO_VK_EX = 0x03,		// Windows 2000/XP: uCode is a scan code and is translated into a virtual-key code that distinguishes between left- and right-hand keys. If there is no translation, the function succeeds.

			/// <summary>
			/// uCode is a virtual-key code and is translated into a scan code.
			/// If it is a virtual-key code that does not distinguish between left- and right-hand keys,
			/// the left-hand scan code is returned. If there is no translation, the function succeeds.
			/// </summary>
			MAPVK_VK_TO_VSC_EX = 0x04		// Windows 2000/XP: uCode is a virtual-key code and is translated into a scan code. If it is a virtual-key code that does not distinguish between left- and right-hand keys, the left-hand scan code is returned. If there is no translation, the function succeeds.
		}

		[DllImport("user32.dll")]
		private static extern uint MapVirtualKey(uint uCode, MapVirtualKeyMode uMapType);
		/// <summary>
		/// The fallback name is the Windows Forms Keys name for the same value.
		/// </summary>
		public static string GetKeyName(uint vkey) { return GetKeyName(vkey, ((Keys)vkey).ToString()); }
		public static string GetKeyName(uint vkey, string Default) { return GetKeyName((VirtualKeys)vkey, Default); }
		public static string GetKeyName(VirtualKeys vkey) { return GetKeyName(vkey, vkey.ToString()); }
		public static string GetKeyName(VirtualKeys vkey, string Default)
		{
			StringBuilder buffer = new StringBuilder(64);
			// The extended mapping is tried first. The plain mapping is only a fallback for when
			// it yields 0.
			uint scancode = MapVirtualKey((uint)vkey, MapVirtualKeyMode.MAPVK_VK_TO_VSC_EX);
			if(scancode == 0)
				scancode = MapVirtualKey((uint)vkey, MapVirtualKeyMode.MAPVK_VK_TO_VSC);
			switch(vkey)
			{
				case VirtualKeys.Pause:
				case VirtualKeys.Prior:
				case VirtualKeys.Next:
				case VirtualKeys.End:
				case VirtualKeys.Home:
				case VirtualKeys.Left:
				case VirtualKeys.Up:
				case VirtualKeys.Right:
				case VirtualKeys.Down:
				case VirtualKeys.Snapshot:
				case VirtualKeys.Insert:
				case VirtualKeys.Delete:
				case VirtualKeys.RightControl:
				case VirtualKeys.RightMenu:
				case VirtualKeys.LeftWindows:
				case VirtualKeys.RightWindows:
				case VirtualKeys.Divide:
				case VirtualKeys.NumLock:
					// Extended keys need bit 0x100 set, which becomes bit 24 after the shift.
					// Without it, keys like Page Up or the arrows get the name of their numpad
					// twin.
					scancode |= 0x100;
					break;

				case VirtualKeys.Select:
				case VirtualKeys.Print:
				case VirtualKeys.Execute:
				case VirtualKeys.F1:
				case VirtualKeys.F2:
				case VirtualKeys.F3:
				case VirtualKeys.F4:
				case VirtualKeys.F5:
				case VirtualKeys.F6:
				case VirtualKeys.F7:
				case VirtualKeys.F8:
				case VirtualKeys.F9:
				case VirtualKeys.F10:
				case VirtualKeys.F11:
				case VirtualKeys.F12:
                case VirtualKeys.ScrollLock:
				case VirtualKeys.LeftShift:
				case VirtualKeys.LeftControl:
				case VirtualKeys.LeftMenu:
				case VirtualKeys.RightShift:
				case VirtualKeys.NEC_Equal:
				case VirtualKeys.Fujitsu_Masshou:
				case VirtualKeys.Fujitsu_Touroku:
				case VirtualKeys.Fujitsu_Loya:
				case VirtualKeys.Fujitsu_Roya:
				case (VirtualKeys)0x97:
				case (VirtualKeys)0x98:
				case (VirtualKeys)0x99:
				case (VirtualKeys)0x9A:
				case (VirtualKeys)0x9B:
				case (VirtualKeys)0x9C:
				case (VirtualKeys)0x9D:
				case (VirtualKeys)0x9E:
				case (VirtualKeys)0x9F:
					break;
				case VirtualKeys.F13:
				case VirtualKeys.F14:
				case VirtualKeys.F15:
				case VirtualKeys.F16:
				case VirtualKeys.F17:
				case VirtualKeys.F18:
				case VirtualKeys.F19:
				case VirtualKeys.F20:
				case VirtualKeys.F21:
				case VirtualKeys.F22:
				case VirtualKeys.F23:
				case VirtualKeys.F24:
					// F13-F24 return the enum name without asking the layout.
					return vkey.ToString();

				// Add-ins
				case VirtualKeys.BrowserBack:
				case VirtualKeys.BrowserForward:
				case VirtualKeys.BrowserRefresh:
				case VirtualKeys.BrowserStop:
				case VirtualKeys.BrowserSearch:
				case VirtualKeys.BrowserFavorites:
				case VirtualKeys.BrowserHome:
				case VirtualKeys.VolumeMute:
				case VirtualKeys.VolumeDown:
				case VirtualKeys.VolumeUp:
				case VirtualKeys.MediaNextTrack:
				case VirtualKeys.MediaPrevTrack:
				case VirtualKeys.MediaStop:
				case VirtualKeys.MediaPlayPause:
				case VirtualKeys.LaunchMail:
				case VirtualKeys.LaunchMediaSelect:
				case VirtualKeys.LaunchApplication1:
				case VirtualKeys.LaunchApplication2:
					// Browser, media and launch keys never query the layout and always yield
					// Default.
					return Default;
			}
			if(GetKeyNameTextW(scancode << 16, buffer, buffer.Capacity) != 0)
				return buffer.ToString();
			return Default;
		}
        public static string GetScanCodeName(uint scancode)
        {
            // An unnamed scan code gives "" rather than null.
            return GetScanCodeName(scancode, String.Empty);
        }
        public static string GetScanCodeName(uint scancode, string Default)
        {
            StringBuilder buffer = new StringBuilder(64);
            // GetKeyNameTextW reads the scan code from bits 16-23 and the extended flag from bit
            // 24. For example, 0x135 << 16 = 0x01350000, which sets the extended bit.
            if (GetKeyNameTextW(scancode << 16, buffer, buffer.Capacity) != 0)
            {
                // Numpad * (0x37) and numpad / (0x135) both give " (ZEHNERTASTATUR)" on this
                // layout. The low byte tells them apart, so each gets a distinct name that
                // GetScanCodeByName can reverse.
                if (buffer.ToString() == " (ZEHNERTASTATUR)")
                {
                    switch (scancode & 0xFF)
                    {
                        case 0x37:
                            return "* (ZEHNERTASTATUR)";
                        case 0x35: 
                            return "/ (ZEHNERTASTATUR)";
                    }

                }
                return buffer.ToString();
            }
            return Default;
        }
        public static string GetKeyName(Keys key) { return GetKeyName(key, key.ToString()); }
		public static string GetKeyName(Keys key, string Default)
		{
			StringBuilder buffer = new StringBuilder(64);
			uint scancode = MapVirtualKey((uint)key, MapVirtualKeyMode.MAPVK_VK_TO_VSC_EX);
			if(scancode == 0)
				scancode = MapVirtualKey((uint)key, MapVirtualKeyMode.MAPVK_VK_TO_VSC);
			switch(key)
			{
				case Keys.Clear:
				case Keys.Pause:
				case Keys.Prior:
				case Keys.Next:
				case Keys.End:
				case Keys.Home:
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
				case Keys.Snapshot:
				case Keys.Insert:
				case Keys.Delete:
				case Keys.RControlKey:
				case Keys.RMenu:
				case Keys.LWin:
				case Keys.RWin:
				case Keys.Divide:
				case Keys.NumLock:
					// Same extended-key set as the VirtualKeys overload, plus Clear.
					scancode |= 0x100;
					break;
			}
			if(GetKeyNameTextW(scancode << 16, buffer, buffer.Capacity) != 0)
				return buffer.ToString();
			return Default;
		}
		#endregion
	}
}

/*
 * Stores one named string value, which XML serialization writes as an element with a Name
 * attribute and the value as its text. The XmlInclude list registers derived setting types so
 * XmlSerializer can write and read them where a Setting is declared. Typed constructors format
 * values into the string, and GetValue parses them back.
 */
using System.Xml.Serialization;

namespace ISBoxer_Toolkit {
	// Each derived type stored through a Setting must be listed here, because XmlSerializer
	// rejects an unlisted subclass when serializing.
	[System.Serializable]
	[XmlInclude(typeof(Configs.KeyMaps.InputDeviceKeySetAction.InputDeviceKeySetActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.SendNextClickAction.SendNextClickActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.RepeaterTargetAction.RepeaterTargetActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.MappedKeyStepAction.MappedKeyStepActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.TimerPoolAction.TimerPoolActionSetting))]
	[XmlInclude(typeof(Configs.WindowLayout.VFXLayout.Slot))]
	[XmlInclude(typeof(Configs.KeyMaps.KeyStringAction.KeyStringActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.LightAction.LightActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.KeyMapAction.KeyMapActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.SoundAction.SoundActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.PopupTextAction.PopupTextActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.RepeaterListAction.RepeaterListActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.RepeaterStateAction.RepeaterStateActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.RepeaterRegionsAction.RepeaterRegionsActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.VideoFeedsAction.VideoFeedsActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.TargetGroupAction.TargetGroupActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.ScreenshotAction.ScreenshotActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.WindowSnapperZoomAction.WindowSnapperZoomActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.MappedKeyStateAction.MappedKeyStateActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.MappedKeyExecuteAction.MappedKeyExecuteActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.SyncCursorAction.SyncCursorActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.ClickBarStateAction.ClickBarStateActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.ClickBarButtonAction.ClickBarButtonActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.MappedKeyRewriteAction.MappedKeyRewriteActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.MappedKeyStepStateAction.MappedKeyStepStateActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.VirtualMappedKey.VirtualMappedKeySetting))]
	[XmlInclude(typeof(Configs.KeyMaps.Keystroke.KeystrokeSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.VariableKeystrokeAction.VariableKeystrokeActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.SetVariableKeystrokeAction.SetVariableKeystrokeActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.WindowCloseAction.WindowCloseActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.WindowStyleAction.WindowStyleActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.WindowStateAction.WindowStateActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.WindowFocusAction.WindowFocusActionSetting))]
	[XmlInclude(typeof(Configs.WindowLayout.SlotSetting))]
	[XmlInclude(typeof(Configs.VariableKeystroke.VariableKeystrokeSetting))]
	[XmlInclude(typeof(Configs.ClickBar.Image.ImageSetting))]
	[XmlInclude(typeof(Configs.MenuMan.Menu.MenuSetting))]
	[XmlInclude(typeof(Configs.MenuMan.MenuInstance.MenuInstanceSetting))]
	[XmlInclude(typeof(Configs.MenuMan.Button.MenuManButtonSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.MenuStateAction.MenuStateActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.MenuStyleAction.MenuStyleActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.MenuButtonAction.MenuButtonActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.DoMenuButtonAction.DoMenuButtonActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.HotkeySetAction.HotkeySetActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.VolumeAction.VolumeActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.TwitchAction.TwitchActionSetting))]
	[XmlInclude(typeof(Configs.KeyMaps.ActionTimerPool.ActionTargetPoolSetting))]
	[XmlInclude(typeof(Configs.WindowLayout.VFXLayout.Region))]
	public class Setting {
		[XmlAttribute]
		public string Name;
		[XmlText]
		public string Value;

		// XmlSerializer needs this parameterless constructor; it creates the object before filling
		// Name and Value.
		public Setting() {

		}
		public Setting(string name, string value) {
			this.Name = name;
			this.Value = value;
		}
		// Booleans are stored as uppercase TRUE or FALSE.
		public Setting(string name, bool value) : this(name, value ? "TRUE" : "FALSE") {
		}
		public Setting(string name, int value) : this(name, value.ToString()) {
		}
		public Setting(string name, uint value) : this(name, value.ToString()) {
		}
		// Uses the invariant culture so the decimal separator is always a dot; for example, 1.5f
		// becomes "1.5" whatever the machine's locale.
		public Setting(string name, float value) : this(name, value.ToString(System.Globalization.NumberFormatInfo.InvariantInfo)) {
		}

		// Returns false and sets val to 0 when Value is null or not an integer.
		public bool GetValue(out int val) {
			return int.TryParse(this.Value, out val);
		}
		// Integer text is tried first, so "0" reads as false and any other number, such as "2",
		// reads as true. Otherwise the lowercased text goes to bool.TryParse, so "TRUE" reads as
		// true. A null Value becomes an empty string, which fails to parse and returns false.
		public bool GetValue(out bool val) {
			int n;
			if (this.GetValue(out n)) {
				val = (n!=0);
				return true;
			}
			return bool.TryParse((this.Value ?? string.Empty).ToLower(), out val);
		}
	}
}

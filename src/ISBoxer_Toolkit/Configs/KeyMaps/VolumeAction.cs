/*
 * A keymap action that changes a target's volume: mute, un-mute, set a level or adjust by an
 * amount. It can also carry an optional ActionTimer. Its properties feed both the display label
 * and a VolumeActionSetting. That setting extends ActionTimer.ActionTimerSetting, so the base
 * constructor handles the timer part and this class adds the target, the value, the action name
 * and the duration. DeepCopy runs through the copy constructor.
 */
namespace ISBoxer_Toolkit.Configs.KeyMaps
{
	using System;
	using System.ComponentModel;
	using System.Xml.Serialization;
	
	using ISBoxer_Toolkit;
	using ISBoxer_Toolkit.Configs;
	using ISBoxer_Toolkit.Configs.MenuMan;
	using ISBoxer_Toolkit.Pages;
	using ISBoxer_Toolkit.Pages.MappedKeyActions;
	using ISBoxer_Toolkit.TreeNodes;
	
	using Utils;
	
	public class VolumeAction : MappedKeyAction, IHasATimer
	{
		#region c'tor
		public VolumeAction() {}
		public VolumeAction(VolumeAction copyfrom)
		{
			// Only the timer needs an explicit deep copy; the other members are enums, floats or
			// strings.
			this.ActionTimer = ActionTimer.DeepCopy(copyfrom.ActionTimer);
			this.Action = copyfrom.Action;
			this.Target = copyfrom.Target;
			this.Value = copyfrom.Value;
			this.OverSeconds = copyfrom.OverSeconds;
		}
		#endregion c'tor

		#region Serialized Properties
		
		[DefaultValue(null)]
		public ActionTimer ActionTimer { get; set; }

		public VolumeActionType Action { get; set; }
		
		public string Target { get; set; }

		[System.ComponentModel.DefaultValue(0f)]
		public float Value { get; set; }

		[System.ComponentModel.DefaultValue(0f)]
		public float OverSeconds { get; set; }

		#endregion Serialized Properties
		
		#region Overrides
		public override string GetHelpURL()
		{
			return WikiHelp("Volume_Action");
		}
		
		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, ISBoxer_Toolkit.Configs.MenuMan.MenuButtonLooseRef mblr)
		{
			return new VolumeActionSetting(this);
		}
		
		public override MappedKeyAction DeepCopy()
		{
			return new VolumeAction(this);
		}
		
		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new VolumeActionPage(tn, this);
		}
		
		public override string ToString()
		{
			string str = "Volume ";
			switch (Action) {
				case VolumeActionType.IncVolume: {
					// The "+" is added only for non-negative values because a negative float
					// already prints its sign. Value 5 gives "Adjust +5", -5 gives "Adjust -5" and
					// 0 gives "Adjust +0".
					if (Value >= 0) {
						str += "Adjust +" + Value.ToString();
					} else {
						str += "Adjust " + Value.ToString();
					}
					break;
				}
				case VolumeActionType.Mute: {
					str += "Mute"; break;
				}
				case VolumeActionType.SetVolume: {
					str += "Set to " + Value.ToString();
					// The duration appears only when positive. Value 50 with OverSeconds 2 gives
					// "Set to 50 over 2s"; with 0 it gives just "Set to 50".
					if (OverSeconds > 0) {
						str += " over " + OverSeconds.ToString() + "s";
					}
					break;
				}
				case VolumeActionType.UnMute: {
					str += "Un-mute"; break;
				}
			}
			str += " -> ";
			
			if (string.IsNullOrEmpty(Target))
			{
				str += "<NO TARGET>";
			}
			else
			{
				str += Target;
			}
			// The timer suffix comes after the target, so the label reads action, then target,
			// then timer details.
			str += ActionTimer.ActionToStringSuffix(ActionTimer);
			return str;
		}
		#endregion Overrides
		
		#region Setting
		
		public class VolumeActionSetting : ActionTimer.ActionTimerSetting {
			[XmlAttribute] public string Target;
			[XmlAttribute] public string Action;
			[XmlAttribute] public float OverSeconds;
			[XmlAttribute] public string ActionType = "Volume";

			/// <summary>
			/// The parameterless form passes null to the base and leaves the fields for the XML
			/// serializer to fill.
			/// </summary>
			public VolumeActionSetting() : base(null) {}
			public VolumeActionSetting(VolumeAction va) : base(va) {
				this.Target = va.Target;
				// Value is stored as float.ToString() text, while OverSeconds stays a float
				// attribute.
				this.Value = va.Value.ToString();
                this.Action = va.Action.ToString();
                this.OverSeconds = va.OverSeconds;
			}
		}
		
		#endregion Setting

		public enum VolumeActionType
		{
			Mute = 0, UnMute = 1, SetVolume = 2, IncVolume = 3
		}
	}
}

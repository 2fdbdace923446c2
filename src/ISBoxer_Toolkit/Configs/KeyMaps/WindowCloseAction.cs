/*
 * A keymap action that closes a target window, either normally or by terminating it. Both
 * constructors and DeepCopy copy state through Copy or direct assignment. WindowCloseActionSetting
 * stores the target and puts the close type's name in Value.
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
	
	public class WindowCloseAction : MappedKeyAction, IHasATarget
	{
		#region Serialized Properties

		public string Target { get; set; }

		[DefaultValue(WindowCloseType.Normal)]
		public WindowCloseType Action { get; set; }

		#endregion Serialized Properties

		#region c'tor
		public WindowCloseAction() {
			// This matches the DefaultValue attribute, so a value left out of XML still means
			// Normal.
			this.Action = WindowCloseType.Normal;
		}
		public WindowCloseAction(WindowCloseAction copyfrom)
		{
			Copy(copyfrom);
		}
		#endregion c'tor
		
		#region Overrides
		public override string GetHelpURL()
		{
			return WikiHelp("Window_Close_Action");
		}
		
		public void Copy(WindowCloseAction copyfrom)
		{
			// A null source leaves the fields untouched, so the copy constructor then yields a
			// null Target and the enum default, Normal.
			if (copyfrom == null) { return; }
			this.Target = copyfrom.Target;
			this.Action = copyfrom.Action;
		}
		
		public override string ToString()
		{
			
			if (string.IsNullOrEmpty(Target))
			{
				// For example, Action Terminate with no target gives "Close (Terminate) -> <NO
				// TARGET>".
				return "Close (" + this.Action.ToString() + ") -> <NO TARGET>";
			}
			else
			{
				return "Close (" + this.Action.ToString() + ") -> " + Target ;
			}
		}
		
		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, ISBoxer_Toolkit.Configs.MenuMan.MenuButtonLooseRef mblr)
		{
			return new WindowCloseActionSetting(this);
		}
		
		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new WindowCloseActionPage(tn, this);
		}
		public override MappedKeyAction DeepCopy()
		{
			return new WindowCloseAction(this);
		}
		#endregion Overrides

		#region Settings
		public class WindowCloseActionSetting : Setting {
			[System.Xml.Serialization.XmlAttribute] public string Target;
			
			[System.Xml.Serialization.XmlAttribute] public string ActionType = "WindowClose";
			
			public WindowCloseActionSetting() {}
			public WindowCloseActionSetting(WindowCloseAction action) {
				Target = action.Target;
                // Unlike the volume and repeater settings, the close type goes into Value rather
                // than a separate Action attribute.
                Value = action.Action.ToString();
			}
		}
		#endregion Settings

		public enum WindowCloseType
		{
			Normal,
			Terminate
		}
	}
}

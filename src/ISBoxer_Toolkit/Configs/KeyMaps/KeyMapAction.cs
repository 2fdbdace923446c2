/*
 * Describes an action that turns a named Key Map on, off or toggles it in a Target, optionally on
 * an Action Timer. The key map is kept in one private loose reference that both KeyMapString and
 * KeyMap read and write, so the serialized name and the resolved object come from the same place.
 * The nested setting derives from the timer setting, so the timer's attributes go out with Target,
 * the map name in Value and the on/off/toggle choice in Action.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Pages.MappedKeyActions;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Configs.KeyMaps
{
	/// <summary>
	/// Turns a Key Map on, off, or toggles it, in the Target.
	/// </summary>
	public class KeyMapAction : MappedKeyAction, IHasATarget, IHasATimer
	{
		public class KeyMapActionSetting : ActionTimer.ActionTimerSetting
		{
			[XmlAttribute]
			public string Target;
			[XmlAttribute]
			public string Action;
			[XmlAttribute]
			public string ActionType = "KeyMap";
			/// <summary>
			/// The form XmlSerializer needs; it hands the base no action.
			/// </summary>
			public KeyMapActionSetting()
				: base(null)
			{
			}
			public KeyMapActionSetting(KeyMapAction kma)
				: base(kma)
			{
				Target = kma.Target;
				Value = kma.KeyMapString;
				Action = kma.Value.ToString();
			}
		}

		/// <summary>
		/// Created at declaration, not in a constructor, so it already exists when Copy or
		/// XmlSerializer sets KeyMapString through the property.
		/// </summary>
		private KeyMapLooseRef _KeyMap = new KeyMapLooseRef();

		public KeyMapAction() : base()
		{
			Target = "self";
		}
		public KeyMapAction(KeyMapAction copyfrom)
			: base()
		{
			Copy(copyfrom);
		}

		public void Copy(KeyMapAction copyfrom)
		{
			if (copyfrom == null) return;
			Target = copyfrom.Target;
			// A fresh reference built from the name only, so the copy never shares the source's
			// reference object; the timer is deep-copied as well.
			_KeyMap = new KeyMapLooseRef() { KeyMapString = copyfrom.KeyMapString };
			Value = copyfrom.Value;
			ActionTimer = ActionTimer.DeepCopy(copyfrom.ActionTimer);
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Key_Map_Action");
		}

		[DefaultValue("self")]
		public string Target { get; set; }

		[DefaultValue(null)]
		public string KeyMapString
		{
			get
			{
				return _KeyMap.KeyMapString;
			}
			set
			{
				_KeyMap.KeyMapString = value;
			}
		}

		/// <summary>
		/// Not serialized; only KeyMapString is stored, and DelayedLoad finds the object from it.
		/// </summary>
		[XmlIgnore]
		public KeyMap KeyMap
		{
			get
			{
				return _KeyMap.KeyMap;
			}
			set
			{
				_KeyMap.KeyMap = value;
			}
		}

		public OnOffToggle Value { get; set; }

		[DefaultValue(null)]
		public ActionTimer ActionTimer { get; set; }

		/// <summary>
		/// Only the key map name is resolved here; KeyMap.DelayedLoad resolves the ActionTimer
		/// separately through IHasATimer.
		/// </summary>
		public override void DelayedLoad()
		{
			_KeyMap.Resolve();
		}

		public override MappedKeyAction DeepCopy()
		{
			return new KeyMapAction(this);
		}

		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new KeyMapActionPage(tn, this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			return new KeyMapActionSetting(this);
		}

		public override string ToString()
		{
			string s = "Key Map ";
			if (!string.IsNullOrEmpty(KeyMapString))
				s += "'" + KeyMapString + "'";
			else
				s += "<NO KEY MAP>";
			s += " " + Value.ToString() + " -> ";
			if (string.IsNullOrEmpty(Target)) s += "<NO TARGET>";
			else s += Target;
			// The timer is passed to ActionToStringSuffix even when it is null.
			return s + ActionTimer.ActionToStringSuffix(ActionTimer);
		}
	}
}

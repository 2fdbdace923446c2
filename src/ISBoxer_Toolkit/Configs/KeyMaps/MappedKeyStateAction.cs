/*
 * Describes turning one Mapped Key on, off or toggling it in a Target, and turns that into an
 * XML-serializable setting. The Key Map and Mapped Key names live in a private loose reference
 * that is created along with the object. The two string properties read and write through that
 * reference, so it is never null. DelayedLoad only asks it to Resolve.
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
	/// Turns a Mapped Key on, off, or toggles it, in the Target.
	/// </summary>
	public class MappedKeyStateAction : MappedKeyAction, IHasATarget
	{
		public class MappedKeyStateActionSetting : Setting
		{
			[XmlAttribute]
			public string Target;
			[XmlAttribute]
			public string KeyMap;
			[XmlAttribute]
			public string MappedKey;
			[XmlAttribute]
			public string ActionType = "MappedKeyState";
			public MappedKeyStateActionSetting()
			{
			}
			/// <summary>
			/// Value is written by its enum name, so as Off, On or Toggle. A new action has Value
			/// Off, because that member is 0.
			/// </summary>
			public MappedKeyStateActionSetting(MappedKeyStateAction mksa)
			{
				Target = mksa.Target;
				KeyMap = mksa.KeyMapString;
				MappedKey = mksa.MappedKeyString;
				Value = mksa.Value.ToString();
			}
		}

		/// <summary>
		/// Owned by this action alone. The copy constructor copies the two names into the new
		/// action's own reference instead of sharing this one.
		/// </summary>
		private MappedKeyLooseRef _MappedKey = new MappedKeyLooseRef();

		public MappedKeyStateAction() : base()
		{
			Target = "self";
		}
		public MappedKeyStateAction(MappedKeyStateAction copyfrom)
			: base()
		{
			Target = copyfrom.Target;
			KeyMapString = copyfrom.KeyMapString;
			MappedKeyString = copyfrom.MappedKeyString;
			Value = copyfrom.Value;
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Mapped_Key_State_Action");
		}

		[DefaultValue("self")]
		public string Target { get; set; }

		[DefaultValue(null)]
		public string KeyMapString
		{
			get
			{
				return _MappedKey.KeyMapString;
			}
			set
			{
				_MappedKey.KeyMapString = value;
			}
		}

		[DefaultValue(null)]
		public string MappedKeyString
		{
			get
			{
				return _MappedKey.MappedKeyString;
			}
			set
			{
				_MappedKey.MappedKeyString = value;
			}
		}

		public OnOffToggle Value { get; set; }

		public override void DelayedLoad()
		{
			_MappedKey.Resolve();
		}

		public override MappedKeyAction DeepCopy()
		{
			return new MappedKeyStateAction(this);
		}

		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new TargetStateActionPage(tn, this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			return new MappedKeyStateActionSetting(this);
		}

		/// <summary>
		/// Empty or null names show as placeholders. For example, Mapped Key 'Jump' in Key Map
		/// 'Main', set to Toggle for self, gives "Mapped Key 'Jump' in 'Main' Toggle -&gt; self".
		/// </summary>
		public override string ToString()
		{
			string s = "Mapped Key ";
			if (!string.IsNullOrEmpty(MappedKeyString)) s += "'" + MappedKeyString + "'";
			else s += "<NO MAPPED KEY>";
			s += " in ";
			if (!string.IsNullOrEmpty(KeyMapString)) s += "'" + KeyMapString + "'";
			else s += "<NO KEY MAP>";
			s += " " + Value.ToString() + " -> ";
			if (string.IsNullOrEmpty(Target)) s += "<NO TARGET>";
			else s += Target;
			return s;
		}
	}
}

/*
 * Describes setting a Mapped Key to a given Step in a Target, and turns it into an
 * XML-serializable setting. The key is a loose reference made of a Key Map name and a Mapped Key
 * name. DelayedLoad asks that reference to Resolve when it is present. The setting copies only its
 * two names, together with Action and Value.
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
	/// Changes the current Step of a Mapped Key in the Target.
	/// </summary>
	public class MappedKeyStepAction : MappedKeyAction, IHasATarget
	{
		/// <summary>
		/// Set is the only member, so Action defaults to Set and is written as "Set". The setting's
		/// string field ActionType is a separate thing: it tags the kind of action.
		/// </summary>
		public enum ActionType
		{
			Set,
		}

		public class MappedKeyStepActionSetting : Setting
		{
			[XmlAttribute]
			public string Target;
			[XmlAttribute]
			public string KeyMap;
			[XmlAttribute]
			public string MappedKey;
			[XmlAttribute]
			public string Action;
			[XmlAttribute]
			public string ActionType = "MappedKeyStep";
			public MappedKeyStepActionSetting()
			{
			}
			/// <summary>
			/// Action and Value go out as text, so Value 3 becomes "3". A null MappedKey leaves the
			/// KeyMap and MappedKey attributes null.
			/// </summary>
			public MappedKeyStepActionSetting(MappedKeyStepAction mksa)
			{
				Target = mksa.Target;
				if (mksa.MappedKey != null)
				{
					KeyMap = mksa.MappedKey.KeyMapString;
					MappedKey = mksa.MappedKey.MappedKeyString;
				}
				Action = mksa.Action.ToString();
				Value = mksa.Value.ToString();
			}
		}

		public MappedKeyStepAction() : base()
		{
			Target = "self";
			MappedKey = new MappedKeyLooseRef();
		}
		/// <summary>
		/// Chains to base() rather than this(). So a source with a null MappedKey gives a copy
		/// whose MappedKey is also null. Otherwise a new loose reference gets the same names.
		/// </summary>
		public MappedKeyStepAction(MappedKeyStepAction copyfrom)
			: base()
		{
			Target = copyfrom.Target;
			if (copyfrom.MappedKey != null)
				MappedKey = new MappedKeyLooseRef() { KeyMapString = copyfrom.MappedKey.KeyMapString, MappedKeyString = copyfrom.MappedKey.MappedKeyString };
			Action = copyfrom.Action;
			Value = copyfrom.Value;
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Mapped_Key_Step_Action");
		}

		[DefaultValue("self")]
		public string Target { get; set; }

		public MappedKeyLooseRef MappedKey { get; set; }

		public ActionType Action { get; set; }

		/// <summary>
		/// The Step number (1 = first Step)
		/// </summary>
		public int Value { get; set; }

		public override void DelayedLoad()
		{
			if (MappedKey != null) MappedKey.Resolve();
		}

		public override MappedKeyAction DeepCopy()
		{
			return new MappedKeyStepAction(this);
		}

		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new MappedKeyStepActionPage(tn, this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			return new MappedKeyStepActionSetting(this);
		}

		/// <summary>
		/// Example: Action Set, Value 2 and Target self give "Set &lt;key text&gt; Step 2 -&gt;
		/// self".
		/// </summary>
		public override string ToString()
		{
			string s = Action.ToString() + " ";
			if (MappedKey != null) s += MappedKey.ToString();
			else s += "<NO MAPPED KEY>";
			s += " Step " + Value.ToString() + " -> ";
			if (string.IsNullOrEmpty(Target)) s += "<NO TARGET>";
			else s += Target;
			return s;
		}
	}
}

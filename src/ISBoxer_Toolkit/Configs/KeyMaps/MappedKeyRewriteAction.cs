/*
 * Describes a rewrite of one Mapped Key into another for a Target, and turns it into an
 * XML-serializable setting. Both keys are held as loose references that carry a Key Map name and a
 * Mapped Key name. DelayedLoad asks each non-null reference to Resolve, while the setting reads
 * only their name strings. DeepCopy goes through the copy constructor, which builds fresh loose
 * references, so a copy never shares them with its source.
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
	/// In the Target, makes a Mapped Key do another Mapped Key instead (or nothing, when ToMappedKey
	/// has no Key Map).
	/// </summary>
	public class MappedKeyRewriteAction : MappedKeyAction, IHasATarget, IHasATimer
	{
		public class MappedKeyRewriteActionSetting : ActionTimer.ActionTimerSetting
		{
			[XmlAttribute]
			public string Target;
			[XmlAttribute]
			public string KeyMap;
			[XmlAttribute]
			public string MappedKey;
			[XmlAttribute]
			public string ToKeyMap;
			[XmlAttribute]
			public string ToMappedKey;
			[XmlAttribute]
			public string ActionType = "MappedKeyRewrite";
			public MappedKeyRewriteActionSetting()
				: base(null)
			{
			}
			/// <summary>
			/// Passes the action to the ActionTimerSetting base and copies the names. A null
			/// FromMappedKey or ToMappedKey leaves its pair of attributes null, and XmlSerializer
			/// then writes neither of them.
			/// </summary>
			public MappedKeyRewriteActionSetting(MappedKeyRewriteAction mkra)
				: base(mkra)
			{
				Target = mkra.Target;
				if (mkra.FromMappedKey != null)
				{
					KeyMap = mkra.FromMappedKey.KeyMapString;
					MappedKey = mkra.FromMappedKey.MappedKeyString;
				}
				if (mkra.ToMappedKey != null)
				{
					ToKeyMap = mkra.ToMappedKey.KeyMapString;
					ToMappedKey = mkra.ToMappedKey.MappedKeyString;
				}
			}
		}

		public MappedKeyRewriteAction() : base()
		{
			Target = "self";
			FromMappedKey = new MappedKeyLooseRef();
			ToMappedKey = new MappedKeyLooseRef();
		}
		/// <summary>
		/// Chains to base() and not to this(). So when the source has a null reference, the copy's
		/// reference also stays null instead of being an empty one. Target is copied as it is, even
		/// when it is null.
		/// </summary>
		public MappedKeyRewriteAction(MappedKeyRewriteAction copyfrom)
			: base()
		{
			Target = copyfrom.Target;
			if (copyfrom.FromMappedKey != null)
				FromMappedKey = new MappedKeyLooseRef() { KeyMapString = copyfrom.FromMappedKey.KeyMapString, MappedKeyString = copyfrom.FromMappedKey.MappedKeyString };
			if (copyfrom.ToMappedKey != null)
				ToMappedKey = new MappedKeyLooseRef() { KeyMapString = copyfrom.ToMappedKey.KeyMapString, MappedKeyString = copyfrom.ToMappedKey.MappedKeyString };
			ActionTimer = ActionTimer.DeepCopy(copyfrom.ActionTimer);
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Mapped_Key_Rewrite_Action");
		}

		[DefaultValue("self")]
		public string Target { get; set; }

		public MappedKeyLooseRef FromMappedKey { get; set; }

		public MappedKeyLooseRef ToMappedKey { get; set; }

		[DefaultValue(null)]
		public ActionTimer ActionTimer { get; set; }

		public override void DelayedLoad()
		{
			if (FromMappedKey != null) FromMappedKey.Resolve();
			if (ToMappedKey != null) ToMappedKey.Resolve();
		}

		public override MappedKeyAction DeepCopy()
		{
			return new MappedKeyRewriteAction(this);
		}

		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new MappedKeyRewriteActionPage(tn, this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			return new MappedKeyRewriteActionSetting(this);
		}

		public override string ToString()
		{
			string s = "Rewrite ";
			if (FromMappedKey != null) s += FromMappedKey.ToString();
			else s += "<NO MAPPED KEY>";
			s += " to ";
			// An absent reference, or one with an empty Key Map name, shows as <NOTHING>, which is
			// the do-nothing case. For example, From text A, no Key Map in ToMappedKey and Target
			// self give "Rewrite A to <NOTHING> -> self", followed by the timer suffix.
			if (ToMappedKey == null || string.IsNullOrEmpty(ToMappedKey.KeyMapString)) s += "<NOTHING>";
			else s += ToMappedKey.ToString();
			s += " -> ";
			if (string.IsNullOrEmpty(Target)) s += "<NO TARGET>";
			else s += Target;
			return s + ActionTimer.ActionToStringSuffix(ActionTimer);
		}
	}
}

/*
 * Describes an action that does another Mapped Key, named by Key Map and Mapped Key, in a Target,
 * optionally round-robin and only while a conditional key is pressed. Both names live in one
 * private loose reference: the string properties are what gets serialized, and the object
 * properties give what DelayedLoad resolved. The two Validate overloads catch a key that does
 * itself and a specific Target given on top of a done key that already sends to a specific Target,
 * reporting either by ValidationException. The nested setting carries Target, both names,
 * RoundRobin and the conditional key in numeric form.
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
	/// Does a Mapped Key (by Key Map and Mapped Key name) in the Target, optionally only while a
	/// Conditional Key is pressed.
	/// </summary>
	public class MappedKeyExecuteAction : MappedKeyAction, IHasATarget
	{
		/// <summary>
		/// ActionType is the fixed tag "MappedKeyExecute"; unlike the other action settings here,
		/// this one never sets Value.
		/// </summary>
		public class MappedKeyExecuteActionSetting : Setting
		{
			[XmlAttribute]
			public string Target;
			[XmlAttribute]
			public string KeyMap;
			[XmlAttribute]
			public string MappedKey;
			[XmlAttribute]
			public bool RoundRobin;
			[XmlAttribute]
			public string ConditionalKey;
			[XmlAttribute]
			public string ActionType = "MappedKeyExecute";
			public MappedKeyExecuteActionSetting()
			{
			}
			public MappedKeyExecuteActionSetting(MappedKeyExecuteAction mkea)
			{
				Target = mkea.Target;
				KeyMap = mkea.KeyMapString;
				MappedKey = mkea.MappedKeyString;
				RoundRobin = mkea.RoundRobin;
				// A null or invalid conditional key leaves the attribute null, so XmlSerializer
				// leaves it out.
				if (!ISKey.IsNullOrInvalid(mkea.ConditionalKey))
					ConditionalKey = mkea.ConditionalKey.NumericSafe;
			}
		}

		/// <summary>
		/// Thrown by Validate: Action is the action checked, TargetAction the action that conflicts with it.
		/// </summary>
		public class ValidationException : Exception
		{
			public ValidationException(string message, MappedKeyExecuteAction action, MappedKeyAction targetAction)
				: base(message)
			{
				Action = action;
				TargetAction = targetAction;
			}
			public MappedKeyExecuteAction Action { get; set; }
			public MappedKeyAction TargetAction { get; set; }
		}

		/// <summary>
		/// Holds both names; created at declaration so the property setters work during XML loading
		/// and in the copy constructor.
		/// </summary>
		private MappedKeyLooseRef _MappedKey = new MappedKeyLooseRef();

		/// <summary>
		/// Unlike the other actions here, Target is not defaulted to "self" and stays null;
		/// Validate() treats null like "self", and ToString prints &lt;NO TARGET&gt;.
		/// </summary>
		public MappedKeyExecuteAction() : base()
		{
		}
		public MappedKeyExecuteAction(MappedKeyExecuteAction copyfrom)
			: base()
		{
			// A null source leaves every property at its default instead of throwing.
			if (copyfrom == null) return;
			KeyMapString = copyfrom.KeyMapString;
			MappedKeyString = copyfrom.MappedKeyString;
			Target = copyfrom.Target;
			RoundRobin = copyfrom.RoundRobin;
			// The names go through the setters into this object's own reference, and the
			// conditional key is copied into a new ISKey.
			if (copyfrom.ConditionalKey != null) ConditionalKey = new ISKey(copyfrom.ConditionalKey);
		}

		/// <summary>
		/// Incomplete means either name is null or empty; Target and the conditional key are not
		/// looked at.
		/// </summary>
		public static bool IsNullOrIncomplete(MappedKeyExecuteAction action)
		{
			return action == null || string.IsNullOrEmpty(action.KeyMapString) || string.IsNullOrEmpty(action.MappedKeyString);
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Mapped_Key_Action");
		}

		[DefaultValue(null)]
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

		[XmlIgnore]
		public KeyMap KeyMap
		{
			get
			{
				return _MappedKey.KeyMap;
			}
			set
			{
				_MappedKey.KeyMap = value;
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

		[XmlIgnore]
		public MappedKey MappedKey
		{
			get
			{
				return _MappedKey.MappedKey;
			}
			set
			{
				_MappedKey.MappedKey = value;
			}
		}

		[DefaultValue(false)]
		public bool RoundRobin { get; set; }

		/// <summary>
		/// The Mapped Key is done only while this key is pressed; null for no condition.
		/// </summary>
		[DefaultValue(null)]
		public ISKey ConditionalKey { get; set; }

		/// <summary>
		/// A round-robin run needs a formal Step, as with Keystroke.
		/// </summary>
		public override bool RequireFormalStep
		{
			get
			{
				return RoundRobin;
			}
		}

		public override void DelayedLoad()
		{
			_MappedKey.Resolve();
		}

		/// <summary>
		/// Throws ValidationException if this action would do the Mapped Key that owns it.
		/// </summary>
		public void Validate(KeyMap keymap, MappedKey mappedkey)
		{
			// Without an owning key map and key there is nothing to compare, so the check passes.
			if (keymap == null || mappedkey == null)
				return;
			// Compared case-insensitively with the invariant culture: an action naming 'Heal' in
			// 'Combat', inside Mapped Key "HEAL" of Key Map "combat", throws, with this action as
			// both Action and TargetAction.
			if (string.Equals(KeyMapString, keymap.Name, StringComparison.InvariantCultureIgnoreCase) &&
				string.Equals(MappedKeyString, mappedkey.Name, StringComparison.InvariantCultureIgnoreCase))
				throw new ValidationException("Mapped Key '" + mappedkey.Name + "' in Key Map '" + keymap.Name + "' does itself", this, this);
		}

		/// <summary>
		/// Throws ValidationException if this action has a specific Target and the Mapped Key it does
		/// already sends one of its Actions to a specific Target.
		/// </summary>
		public void Validate()
		{
			// An empty or "self" Target adds no Target of its own, so no conflict can arise.
			if (string.IsNullOrEmpty(Target) || Target.Equals("self", StringComparison.InvariantCultureIgnoreCase))
				return;
			MappedKey mk = MappedKey;
			// If the Mapped Key is not resolved or has no steps, the check passes.
			if (mk == null || mk.Steps == null)
				return;
			foreach (Step step in mk.Steps)
			{
				if (step.Actions == null)
					continue;
				foreach (MappedKeyAction action in step.Actions)
				{
					IHasATarget iht = action as IHasATarget;
					// Actions without a Target, or with an empty or "self" one, are allowed; the
					// first other one, searched step by step, throws. Example: Target "all" here
					// while the done key holds a Keystroke to "slot2" throws, naming that
					// Keystroke.
					if (iht == null || string.IsNullOrEmpty(iht.Target) || iht.Target.Equals("self", StringComparison.InvariantCultureIgnoreCase))
						continue;
					throw new ValidationException("Target '" + Target + "' also given by " + action.ToString(), this, action);
				}
			}
		}

		public override MappedKeyAction DeepCopy()
		{
			return new MappedKeyExecuteAction(this);
		}

		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new MappedKeyExecuteActionPage(tn, this);
		}

		/// <summary>
		/// Lets callers get the setting without a step context; the override below ignores its
		/// arguments and forwards here.
		/// </summary>
		public Setting GetSetting()
		{
			return new MappedKeyExecuteActionSetting(this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			return GetSetting();
		}

		public override string ToString()
		{
			string s = "Do ";
			if (!string.IsNullOrEmpty(MappedKeyString))
				s += "'" + MappedKeyString + "'";
			else
				s += "<NO MAPPED KEY>";
			s += " in ";
			if (!string.IsNullOrEmpty(KeyMapString))
				s += "'" + KeyMapString + "'";
			else
				s += "<NO KEY MAP>";
			s += " -> ";
			if (RoundRobin)
				s += "round-robin: ";
			if (string.IsNullOrEmpty(Target)) s += "<NO TARGET>";
			else s += Target;
			return s;
		}
	}
}

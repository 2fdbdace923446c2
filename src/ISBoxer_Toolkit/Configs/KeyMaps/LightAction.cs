/*
 * Describes an action that sets a keyboard indicator light on, off or toggled on a Computer,
 * optionally on an Action Timer. The Computer is a loose reference whose name is serialized and
 * resolved by DelayedLoad, and the Computer property reads and writes through it. The nested
 * setting writes the computer name, the light's enum name in Value and the on/off/toggle choice in
 * Action.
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
	/// Turns a keyboard indicator light on, off, or toggles it, on a Computer.
	/// </summary>
	public class LightAction : MappedKeyAction, IHasATimer
	{
		public class LightActionSetting : ActionTimer.ActionTimerSetting
		{
			[XmlAttribute]
			public string Computer;
			[XmlAttribute]
			public string Action;
			[XmlAttribute]
			public string ActionType = "Light";
			public LightActionSetting()
				: base(null)
			{
			}
			public LightActionSetting(LightAction la)
				: base(la)
			{
				// Relies on ComputerRef being set, which both LightAction constructors do.
				Computer = la.ComputerRef.ComputerString;
				Value = la.Light.ToString();
				Action = la.Value.ToString();
			}
		}

		public LightAction() : base()
		{
			// Created here so Computer, DelayedLoad, ToString and the setting can use ComputerRef
			// directly.
			ComputerRef = new ComputerLooseRef();
		}
		public LightAction(LightAction copyfrom)
			: base()
		{
			// Only the computer name is carried into a new reference; the timer is deep-copied.
			ComputerRef = new ComputerLooseRef() { ComputerString = copyfrom.ComputerRef.ComputerString };
			Light = copyfrom.Light;
			Value = copyfrom.Value;
			ActionTimer = ActionTimer.DeepCopy(copyfrom.ActionTimer);
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Light_Action");
		}

		public ComputerLooseRef ComputerRef { get; set; }

		/// <summary>
		/// Not serialized; only the name inside ComputerRef is stored.
		/// </summary>
		[XmlIgnore]
		public Computer Computer
		{
			get
			{
				return ComputerRef.Computer;
			}
			set
			{
				ComputerRef.Computer = value;
			}
		}

		/// <summary>
		/// Left unset, Light is IndicatorLights.None, the enum's zero value.
		/// </summary>
		public IndicatorLights Light { get; set; }

		public OnOffToggle Value { get; set; }

		[DefaultValue(null)]
		public ActionTimer ActionTimer { get; set; }

		public override void DelayedLoad()
		{
			ComputerRef.Resolve();
		}

		public override MappedKeyAction DeepCopy()
		{
			return new LightAction(this);
		}

		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new LightActionPage(tn, this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			return new LightActionSetting(this);
		}

		public override string ToString()
		{
			// Example: Light CapsLock and an empty computer name give "Light CapsLock <value> ->
			// <NO COMPUTER>", followed by any timer suffix.
			string s = "Light " + Light.ToString() + " " + Value.ToString() + " -> ";
			if (string.IsNullOrEmpty(ComputerRef.ComputerString)) s += "<NO COMPUTER>";
			else s += ComputerRef.ComputerString;
			return s + ActionTimer.ActionToStringSuffix(ActionTimer);
		}
	}
}

/*
 * Holds a sound action: a Computer named through a loose reference, a file name and an optional
 * timer. Both constructors create the reference, so ComputerRef is never null after construction,
 * and DelayedLoad resolves it to the Computer object once loading is done. Export packs the
 * computer name, the file name (as Value) and the timer fields into one SoundActionSetting.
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
	/// Plays a sound file on a Computer. A Filename of "on" or "off" turns sounds on or off instead.
	/// </summary>
	public class SoundAction : MappedKeyAction, IHasATimer
	{
		/// <summary>
		/// Extends the timer setting, so the timer's attributes are written alongside Computer and
		/// the file name carried in Value.
		/// </summary>
		public class SoundActionSetting : ActionTimer.ActionTimerSetting
		{
			[XmlAttribute]
			public string Computer;
			[XmlAttribute]
			public string ActionType = "Sound";
			public SoundActionSetting()
				: base(null)
			{
			}
			public SoundActionSetting(SoundAction sa)
				: base(sa)
			{
				// The computer's name string is exported rather than the resolved Computer, so
				// this works even before DelayedLoad has run.
				Computer = sa.ComputerRef.ComputerString;
				Value = sa.Filename;
			}
		}

		public SoundAction() : base()
		{
			ComputerRef = new ComputerLooseRef();
		}
		public SoundAction(SoundAction copyfrom)
			: base()
		{
			// The copy gets a fresh reference with the same name string, and it stays unresolved
			// until DelayedLoad runs on the copy.
			ComputerRef = new ComputerLooseRef() { ComputerString = copyfrom.ComputerRef.ComputerString };
			Filename = copyfrom.Filename;
			// The source timer may be null, because having no timer is the default.
			ActionTimer = ActionTimer.DeepCopy(copyfrom.ActionTimer);
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Sound_Action");
		}

		public ComputerLooseRef ComputerRef { get; set; }

		/// <summary>
		/// Marked XmlIgnore, so only ComputerRef is serialized; this property just forwards to the
		/// reference.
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

		[DefaultValue(null)]
		public string Filename { get; set; }

		[DefaultValue(null)]
		public ActionTimer ActionTimer { get; set; }

		public override void DelayedLoad()
		{
			ComputerRef.Resolve();
		}

		public override MappedKeyAction DeepCopy()
		{
			return new SoundAction(this);
		}

		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new SoundActionPage(tn, this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			return new SoundActionSetting(this);
		}

		public override string ToString()
		{
			string s;
			// The comparisons ignore case, so "ON" or "Off" also count as the sound switches.
			// Example: Filename "off" on computer "Desktop" shows "Sounds Off -> Desktop", plus
			// any timer suffix.
			if (string.IsNullOrEmpty(Filename))
				s = "Sound <NO FILE>";
			else if (Filename.Equals("on", StringComparison.InvariantCultureIgnoreCase))
				s = "Sounds On";
			else if (Filename.Equals("off", StringComparison.InvariantCultureIgnoreCase))
				s = "Sounds Off";
			else
				s = "Sound '" + Filename + "'";
			s += " -> ";
			if (string.IsNullOrEmpty(ComputerRef.ComputerString)) s += "<NO COMPUTER>";
			else s += ComputerRef.ComputerString;
			return s + ActionTimer.ActionToStringSuffix(ActionTimer);
		}
	}
}

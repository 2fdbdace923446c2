using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ISBoxer_Toolkit.Configs.KeyMaps
{
	/// <summary>
	/// One step of a Mapped Key: the Actions done when the key is used at this step, and how the key
	/// moves on to its next step.
	/// </summary>
	public class Step
	{
		public Step()
		{
			StepID = Guid.NewGuid();
			Actions = new List<MappedKeyAction>();
		}

		/// <summary>
		/// Deep copy, keeping the StepID (MappedKey.ResetStepGuids gives a copy its own IDs).
		/// </summary>
		public Step(Step copyfrom) : this()
		{
			Copy(copyfrom);
		}

		internal void Copy(Step copyfrom)
		{
			if (copyfrom == null) return;
			StepID = copyfrom.StepID;
			Disabled = copyfrom.Disabled;
			Stick = copyfrom.Stick;
			Stop = copyfrom.Stop;
			Stump = copyfrom.Stump;
			if (copyfrom.Actions != null)
			{
				Actions = new List<MappedKeyAction>();
				foreach (MappedKeyAction a in copyfrom.Actions)
					Actions.Add(a.DeepCopy());
			}
			else
				Actions = null;
		}

		/// <summary>
		/// Identifies the step while the program runs, so actions that point at it follow it when the
		/// steps are reordered (Program.FireStepReordered).
		/// </summary>
		[XmlIgnore]
		public Guid StepID { get; set; }

		public List<MappedKeyAction> Actions { get; set; }

		/// <summary>
		/// The step is skipped until enabled (e.g. by a Mapped Key Step State Action).
		/// </summary>
		[DefaultValue(false)]
		public bool Disabled { get; set; }

		/// <summary>
		/// Seconds the key stays at this step before advancing (0: advances at once).
		/// </summary>
		[DefaultValue(0f)]
		public float Stick { get; set; }

		/// <summary>
		/// The key does not advance past this step.
		/// </summary>
		[DefaultValue(false)]
		public bool Stop { get; set; }

		/// <summary>
		/// While the key stays at this step, its Actions are done only the first time.
		/// </summary>
		[DefaultValue(false)]
		public bool Stump { get; set; }

		/// <summary>
		/// Text for lists of steps, e.g. "Step 2: F1 -> all".
		/// </summary>
		public string GetDisplayText(int numStep)
		{
			string text = "Step " + numStep.ToString();
			if (Disabled)
				text += " (disabled)";
			if (Actions != null && Actions.Count > 0)
			{
				List<string> actions = new List<string>();
				foreach (MappedKeyAction a in Actions)
					actions.Add(a.ToString());
				text += ": " + string.Join("; ", actions.ToArray());
			}
			return text;
		}

		/// <summary>
		/// The Set "Step N" of this step for the key mapper: its options and one Setting per Action
		/// ("Action_1", ...).
		/// </summary>
		internal Set GenerateInnerSpaceSettings(int nStep, MappedKey mappedkey, KeyMap keymap, bool useFTLModifiers)
		{
			Set set = new Set("Step " + nStep.ToString());
			if (Disabled)
				set.Add(new Setting("Disabled", true));
			if (Stop)
				set.Add(new Setting("Sticky", true));
			if (Stick > 0)
				set.Add(new Setting("Sticky Time", Stick));
			if (Stump)
				set.Add(new Setting("Trigger Once", true));

			if (Actions != null)
			{
				int i = 0;
				foreach (MappedKeyAction a in Actions)
				{
					a.ValidateForExport(set, mappedkey, keymap);
					Setting s = a.GetSetting(nStep, set, mappedkey, keymap, null);
					i++;
					s.Name = "Action_" + i.ToString();
					// a WoW macro keeps the FTL choice its own setting made
					Keystroke.KeystrokeSetting ks = s as Keystroke.KeystrokeSetting;
					if (ks != null && a is Keystroke)
						ks.UseFTLModifiers = useFTLModifiers;
					set.Add(s);
				}
			}
			return set;
		}

		public class StepReorderedInfo : EventArgs
		{
			public int NumStep { get; set; }
			public Guid StepID { get; set; }
		}
	}
}

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using ISBoxer_Toolkit.Configs.MenuMan;
using static ISBoxer_Toolkit.Localizers;

using Microsoft.Win32;


using ISBoxer_Toolkit.Forms;

namespace ISBoxer_Toolkit.Configs.KeyMaps
{
	/// <summary>
	/// A simple reference to an action
	/// </summary>
	public class MappedKeyActionRef
	{
		public MappedKeyActionRef(MappedKeyAction action, KeyMap km, MappedKey mk, int numStep) {
			this.Action = action;
			this.KeyMap = km;
			this.MappedKey = mk;
			this.NumStep = numStep;
		}
		public MappedKeyActionRef(MappedKeyAction action, ButtonSet bs, int numButton)
		{
			this.Action = action;
			this.ButtonSet = bs;
			this.NumButton = numButton;
		}
		/// <summary>
		/// owning keymap if and only if Action owned by a Keymap macro's step
		/// </summary>
		[DefaultValue(null)]
		public KeyMap KeyMap { get; private set; }
		/// <summary>
		/// owning key if and only if Action owned by a Keymap macro's step
		/// </summary>
		[DefaultValue(null)]
		public MappedKey MappedKey { get; private set; }
		/// <summary>
		/// owning key step number if and only if Action owned by a Keymap macro's step
		/// </summary>
		[DefaultValue(0)]
		public int NumStep { get; private set; }
		/// <summary>
		/// owning button if and only if Action owned by a Menu's buttons
		/// </summary>
		[DefaultValue(null)]
		public ButtonSet ButtonSet { get; private set; }
		/// <summary>
		/// owning button sequence number if and only if Action owned by a Menu's buttons
		/// </summary>
		[DefaultValue(0)]
		public int NumButton { get; private set; }

		public string OwnerType
		{
			get
			{
				if (this.KeyMap != null)
					return "Key Map";
				if (this.ButtonSet != null)
					return "Menu Button Set";
				return "<unknown Action owner>";
			}
		}
		public MappedKeyAction Action { get; private set; }
		public override string ToString()
		{
			if (this.KeyMap != null)
				return "Mapped Key '" + this.MappedKey.Name + "' in '" + this.KeyMap.Name + "' Step " + this.NumStep + ": " + this.Action.ToString();
			if (this.ButtonSet != null)
				return "Menu Button Set '" + this.ButtonSet.Name + "' Button " + this.NumButton + ": " +  this.Action.ToString();
			if (this.Action == null)
				return "<NO ACTION>";
			return "<NO ACTION OWNER>: " + this.Action.ToString();
		}
	}

	/// <summary>
	/// Part of an overall pool of action timers (named ActionTimerPool) that an action can reference. This object used for 
	/// management of those pools.
	/// </summary>
	public class ActionTimerPool : IDescribable, INamed, IImportable
	{
		public ActionTimerPool()
		{
			this.Description = string.Empty;
        }
		public ActionTimerPool(ActionTimerPool copyfrom)
		{
			this.Copy(copyfrom);
		}
		public void Copy(ActionTimerPool copyfrom)
		{
			if (copyfrom == null)
				return;
			this.Name = copyfrom.Name;
			this.Description = copyfrom.Description;
			this.MaxTimers = copyfrom.MaxTimers;
			this.BackEndRemoval = copyfrom.BackEndRemoval;
		}
		public ActionTimerPool(ActionTimer copyfrom)
		{
			this.Copy(copyfrom);
		}
		/// <summary>
		/// creates automatic pools via load
		/// </summary>
		public void Copy(ActionTimer copyfrom)
		{
			if (copyfrom == null)
				return;
			this.Name = copyfrom.PoolName;
			this.Description = null;
		}
		public override string ToString()
		{
			return this.Name;
		}
		[DefaultValue(null)]
		public string Name { get; set; }
		[DefaultValue("")]
		public string Description { get; set; }

		[DefaultValue(0)]
		public uint MaxTimers { get; set; }
		[DefaultValue(false)]
		public bool BackEndRemoval { get; set; }

		public List<MappedKeyActionRef> GetAffectedActions()
		{
			List<MappedKeyActionRef> result = new List<MappedKeyActionRef>();
			if ( Program.ToolkitProfile.KeyMaps != null)
			{
				foreach (var km in Program.ToolkitProfile.KeyMaps)
				{
					if ( km.Mappings != null)
					{
						foreach (var mk in km.Mappings)
						{
							if (mk.Steps != null)
							{
								int nstep = 0;
								foreach (var mks in mk.Steps)
								{
									nstep++;
									var actions = mks.Actions;
									if (actions != null)
									{
										foreach (var action in actions)
										{
											if (action is IHasATimer)
											{
												var ihat = (IHasATimer)action;
												if (ihat.ActionTimer != null && this.Name.Equals(ihat.ActionTimer.PoolName, StringComparison.InvariantCultureIgnoreCase))
													result.Add( new MappedKeyActionRef(action, km, mk, nstep) );
											}
											else if ( action is TimerPoolAction)
											{
												TimerPoolAction tpa = (TimerPoolAction)action;
												if (this.Name.Equals(tpa.TimerPool, StringComparison.InvariantCultureIgnoreCase))
													result.Add(new MappedKeyActionRef(action, km, mk, nstep));
											}
										}
									}
								}
							}
						}
					}
				}
			}
			if (Program.ToolkitProfile.MenuButtonSets != null)
			{
				foreach (var bs in Program.ToolkitProfile.MenuButtonSets)
				{
					if (bs.Buttons != null)
					{
						int numbutton = 0;
						foreach (var b in bs.Buttons)
						{
							numbutton++;
							var actions = b.Actions;
							if (actions != null)
							{
								foreach (var action in actions)
								{
									if (action is IHasATimer)
									{
										var ihat = (IHasATimer)action;
										if (ihat.ActionTimer != null && this.Name.Equals(ihat.ActionTimer.PoolName, StringComparison.InvariantCultureIgnoreCase))
											result.Add(new MappedKeyActionRef(action, bs, numbutton));
									}
									else if (action is TimerPoolAction)
									{
										TimerPoolAction tpa = (TimerPoolAction)action;
										if (this.Name.Equals(tpa.TimerPool, StringComparison.InvariantCultureIgnoreCase))
											result.Add(new MappedKeyActionRef(action, bs, numbutton));
									}
								}
							}
						}
					}
				}
			}
			return result;
		}


		public Setting GetSetting()
		{
			return new ActionTargetPoolSetting(this.Name, this.MaxTimers, this.BackEndRemoval);
		}

		/// <summary>
		/// Deal with importing conflicts.
		/// </summary>
		/// <returns>true if import should continue, false otherwise</returns>
		public bool OnImported()
		{
			ActionTimerPool existing;
			do
			{
				existing = Program.ToolkitProfile.FindActionTimerPool(this.Name);
				if (existing == null)
				{
					Program.ToolkitProfile.ActionTimerPools.Add(this);
					return true;
				}

				using (ImportConflict ic = new ImportConflict(Terms.ActionTimerPool, this.Name))
				{
				ic.ShowDialog();
				switch (ic.Resolution)
				{
					case ImportConflict.ImportResolution.Rename:
						this.Name = ic.NewName;
						continue;
					case ImportConflict.ImportResolution.Replace:
						existing.Copy(this);
						return true;
					case ImportConflict.ImportResolution.Skip:
						return true;
					case ImportConflict.ImportResolution.Stop:
						return false;
				}
				}
			} while (true);
		}

		public class ActionTargetPoolSetting : Setting
		{
			[System.Xml.Serialization.XmlAttribute]
			public bool BackEndRemoval;
			public ActionTargetPoolSetting()
				: base()
			{
			}
			public ActionTargetPoolSetting(string name, uint maxTimers, bool backEndRemoval)
				:  base(name, maxTimers)
			{
				this.BackEndRemoval = backEndRemoval;
			}
		}

	}

	/// <summary>
	/// The core settings for a timer usable by some actions
	/// </summary>
	public class ActionTimer
	{
		public string PoolName;

		[DefaultValue((float)0)]
		public float Seconds;
		[DefaultValue(false)]
		public bool AutoRecurring;

		[DefaultValue(false)]
		public bool Enabled;

		public ActionTimer DeepCopy()
		{
			return new ActionTimer() { AutoRecurring = this.AutoRecurring, Enabled = this.Enabled, PoolName = this.PoolName, Seconds = this.Seconds };
		}

		/// <summary>
		/// makes the pool if necessary
		/// </summary>
		public void DelayedLoad()
		{
			ActionTimerPool pool = Program.ToolkitProfile.FindActionTimerPool(this.PoolName);
			if (pool != null)
				return;
			pool = new ActionTimerPool(this);
			Program.ToolkitProfile.ActionTimerPools.Add(pool);
		}

		/// <summary>
		/// Gets a timer suffix that can be added to the end of action text: " -- in, and every, 6 secs"
		/// </summary>
		public static string ActionToStringSuffix(ActionTimer actiontimer)
		{
			if (actiontimer == null || !actiontimer.Enabled)
				return string.Empty;
			return " -- " + actiontimer.ToString();
		}

		public static ActionTimer DeepCopy(ActionTimer from)
		{
			if (from == null)
				return null;
			return from.DeepCopy();
		}

		[XmlIgnore]
		public ActionTimerPool Pool
		{
			get
			{
				return Program.ToolkitProfile.FindActionTimerPool(this.PoolName);
			}
			set
			{
				if ( value == null)
				{
					this.PoolName = string.Empty;
					return;
				}
				this.PoolName = value.Name;
			}
		}

		public override string ToString()
		{
			if (!this.Enabled)
				return "<NO TIMER>";
			string r = string.Empty;
			if (!string.IsNullOrEmpty(this.PoolName))
				r += this.PoolName + ": ";
			if (this.AutoRecurring)
				r += "in, and every, ";
			else
				r += "in ";
			r += this.Seconds.ToString() + " secs";
			return r;
		}

		public class ActionTimerSetting : Setting
		{
			public ActionTimerSetting(IHasATimer ihat)
			{
				if (ihat == null || ihat.ActionTimer == null)
				{
					this.ActionTimer = false;
					return;
				}
				this.ActionTimer = ihat.ActionTimer.Enabled;
				this.ActionTimerPool = ihat.ActionTimer.PoolName;
				this.ActionTimerSeconds = ihat.ActionTimer.Seconds;
				this.ActionTimerRecurring = ihat.ActionTimer.AutoRecurring;
			}

			[System.Xml.Serialization.XmlAttribute]
			public bool ActionTimer { get; set; }

			[System.Xml.Serialization.XmlAttribute]
			public string ActionTimerPool { get; set; }

			[System.Xml.Serialization.XmlAttribute]
			public float ActionTimerSeconds { get; set; }

			[System.Xml.Serialization.XmlAttribute]
			public bool ActionTimerRecurring { get; set; }
		}

	}


	/// <summary>
	/// a command that could be used within a Step for a MappedKey complex object
	/// </summary>
	[XmlInclude(typeof(MappedKeyStepAction))]
	[XmlInclude(typeof(ClickBarButtonAction))]
	[XmlInclude(typeof(TimerPoolAction))]
	[XmlInclude(typeof(SyncCursorAction))]
	[XmlInclude(typeof(ClickBarStateAction))]
	[XmlInclude(typeof(MappedKeyExecuteAction))]
	[XmlInclude(typeof(KeyStringAction))]
	[XmlInclude(typeof(KeyMapAction))]
	[XmlInclude(typeof(InputDeviceKeySetAction))]
	[XmlInclude(typeof(LightAction))]
	[XmlInclude(typeof(WoWMacroAction))]
	[XmlInclude(typeof(WoWMacroRefAction))]
	[XmlInclude(typeof(PopupTextAction))]
	[XmlInclude(typeof(SoundAction))]
	[XmlInclude(typeof(RepeaterListAction))]
	[XmlInclude(typeof(RepeaterStateAction))]
	[XmlInclude(typeof(RepeaterRegionsAction))]
	[XmlInclude(typeof(VideoFeedsAction))]
	[XmlInclude(typeof(SendNextClickAction))]
	[XmlInclude(typeof(TargetGroupAction))]
	[XmlInclude(typeof(RepeaterTargetAction))]
	[XmlInclude(typeof(WindowSnapperZoomAction))]
	[XmlInclude(typeof(ScreenshotAction))]
	[XmlInclude(typeof(MappedKeyStateAction))]
	[XmlInclude(typeof(MenuStateAction))]
	[XmlInclude(typeof(WindowFocusAction))]
	[XmlInclude(typeof(MappedKeyRewriteAction))]
	[XmlInclude(typeof(TwitchAction))]
	[XmlInclude(typeof(VariableKeystrokeAction))]
	[XmlInclude(typeof(SetVariableKeystrokeAction))]
	[XmlInclude(typeof(WindowCloseAction))]
	[XmlInclude(typeof(WindowStyleAction))]
	[XmlInclude(typeof(WindowStateAction))]
	[XmlInclude(typeof(Keystroke))]
	[XmlInclude(typeof(MappedKeyStepStateAction))]
	[XmlInclude(typeof(MenuStyleAction))]
	[XmlInclude(typeof(MenuButtonAction))]
	[XmlInclude(typeof(DoMenuButtonAction))]
	[XmlInclude(typeof(HotkeySetAction))]
	[XmlInclude(typeof(VolumeAction))]
	public abstract class MappedKeyAction
	{
		public abstract string GetHelpURL();
		public static string WikiHelp(string page)
		{
			return "http://docs.example/wiki/" + page + "?useskin=chick";
		}

		public abstract Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr);

		/// <summary>
		/// Check if there are aspects of this action's serialization that need to be patched, etc.
		/// </summary>
		public virtual void ValidateForExport(Set stepSet, MappedKey mappedkey, KeyMap keymap)
		{
		}

		public virtual void DelayedLoad()
		{
		}

		public virtual void ObjectRemoved(object o)
		{

		}

		/// <summary>
		/// This action is only actionable via some kind of parent object (e.g. MappedKeyStepAction, TargetGroupAction) as an Action. 
		/// For example, DoMenuButtonAction is nothing without the menu button.
		/// </summary>
		public virtual bool RequireFormalStep
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets the form that should be shown for this action type
		/// </summary>
		public virtual Pages.ISBoxerPageBase GetPage(TreeNodes.ISBoxerTreeNode tn)
		{
			return new Pages.DefaultPage() { Message = Pages.DefaultPage.NotYetImplemented };
		}
		public abstract MappedKeyAction DeepCopy();
	}

}

/*
 * Defines four mapped-key actions, each with a nested setting class into which GetSetting flattens
 * the action as XML attributes for export. Every action also offers a copy constructor behind
 * DeepCopy, an editor page and a one-line ToString summary. The step-state action follows its
 * target step by StepID. DelayedLoad resolves the mapped key and turns a known StepID back into a
 * 1-based step number. AttachStep then listens to the static Program.StepReordered event through a
 * weak reference, so reordering steps keeps the number current. The menu button action resolves
 * its button lazily and refuses export when it points at the current button outside a menu button.
 */
using System;
using System.Linq;
using ISBoxer_Toolkit.TreeNodes;
using System.ComponentModel;
using System.Xml.Serialization;
using ISBoxer_Toolkit.Configs.MenuMan;
namespace ISBoxer_Toolkit.Configs.KeyMaps
{
	/// <summary>
	/// Changes a step of a mapped key for a target: enable state, sticky time and trigger-once. A
	/// Step below 1 means the step currently being exported.
	/// </summary>
	public class MappedKeyStepStateAction : MappedKeyAction, IHasATarget, IHasATimer
	{
		public class MappedKeyStepStateActionSetting : ActionTimer.ActionTimerSetting
		{
			[XmlAttribute]
			public string Target;
			[XmlAttribute]
			public string KeyMap;
			[XmlAttribute]
			public string MappedKey;
			[XmlAttribute]
			public int Enable;
			[XmlAttribute]
			public int StickyTime;
			[XmlAttribute]
			public int TriggerOnce;
			[XmlAttribute]
			public string ActionType = "MappedKeyStepState";
			public MappedKeyStepStateActionSetting()
				: base(null)
			{
			}
			/// <summary>
			/// KeyMap and MappedKey come first from the action's own reference. For a current-step
			/// action (Step &lt;= 0) they are then overwritten with the key map and mapped key
			/// being exported. For example, Step -1 exported as step 3 of key "Foo" yields Value
			/// "3" and MappedKey "Foo".
			/// </summary>
			public MappedKeyStepStateActionSetting(MappedKeyStepStateAction action, int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap)
				: base(action)
			{
				if (action.MappedKey != null)
				{
					KeyMap = action.MappedKey.KeyMapString;
					MappedKey = action.MappedKey.MappedKeyString;
				}
				if (action.Step <= 0)
				{
					Value = nStep.ToString();
					KeyMap = keymap.Name;
					MappedKey = mappedkey.Name;
				}
				else
				{
					Value = action.Step.ToString();
				}
				Target = action.Target;
				Enable = action.Enable;
				StickyTime = action.StickyTime;
				TriggerOnce = action.TriggerOnce;
			}
		}
        /// <summary>
        /// Unsubscribes from the static StepReordered event when the object is finalized.
        /// </summary>
        ~MappedKeyStepStateAction()
        {
            DetachStep();
        }
		/// <summary>
		/// Step -1 selects the current step. The value -2 for Enable leaves ToString without
		/// enable/disable text. Setting Step here runs the setter, whose AttachStep returns at once
		/// because Step &lt; 1.
		/// </summary>
		public MappedKeyStepStateAction() : base()
		{
            this.Step = -1;
			Enable = -2;
			StickyTime = -2;
			TriggerOnce = -2;
		}
		public MappedKeyStepStateAction(MappedKeyStepStateAction copyfrom)
		{
			Copy(copyfrom);
		}

		public void Copy(MappedKeyStepStateAction copyfrom)
		{
			if (copyfrom == null) return;
			Target = copyfrom.Target;
			// A new loose reference keeps the copy from sharing the source's reference object. It
			// is set before Step because the Step setter calls AttachStep, which needs MappedKey.
			if (copyfrom.MappedKey != null) MappedKey = new MappedKeyLooseRef(copyfrom.MappedKey);
			Step = copyfrom.Step;
			StickyTime = copyfrom.StickyTime;
			Enable = copyfrom.Enable;
			TriggerOnce = copyfrom.TriggerOnce;
			ActionTimer = ActionTimer.DeepCopy(copyfrom.ActionTimer);
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Mapped_Key_Step_State_Action");
		}

		public override MappedKeyAction DeepCopy()
		{
			return new MappedKeyStepStateAction(this);
		}

		public override Pages.ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new Pages.MappedKeyActions.MappedKeyStepStateActionPage(tn,this);
		}
        /// <summary>
        /// Resolves the mapped key, then, if a StepID is attached, finds its 1-based position: a
        /// match at the third step sets Step to 3. An unmatched ID leaves Step unchanged. Assigning
        /// Step runs the setter, and AttachStep re-subscribes, detaching first so only one handler
        /// stays registered.
        /// </summary>
        public override void DelayedLoad()
        {
            if (MappedKey != null)
            {
                MappedKey.Resolve();
            }
            if (AttachedStep != Guid.Empty && MappedKey != null)
            {
                MappedKey mk = MappedKey.MappedKey;
                if (mk != null && mk.Steps != null)
                {
                    int i = 1;
                    foreach (Step s in mk.Steps)
                    {
                        if (s.StepID == AttachedStep)
                        {
                            Step = i;
                            break;
                        }
                        i++;
                    }
                }
            }
            if (Step >= 1)
            {
                AttachStep();
            }
        }

        [XmlIgnore]
        public Guid AttachedStep { get; private set; }

        /// <summary>
        /// Kept so DetachStep removes the same delegate instance that was added.
        /// </summary>
        private EventHandler<Step.StepReorderedInfo> _StepReorderedHandler;

        /// <summary>
        /// Records the StepID of the step at the current Step number and subscribes to reorder
        /// notifications. Nothing is attached when Step &lt; 1, the key cannot be resolved or the
        /// index is out of range.
        /// </summary>
        public void AttachStep()
        {
            DetachStep();
            if (Step < 1 || MappedKey == null) return;
            MappedKey.Resolve();
            MappedKey mk = MappedKey.MappedKey;
            if (mk == null || mk.Steps == null) return;
            // Step is 1-based: Step 1 reads Steps[0], and with 3 steps Step 4 gives i = 3, which
            // returns without attaching.
            int i = Step - 1;
            if (i >= mk.Steps.Count) return;
            Step s = mk.Steps[i];
            AttachedStep = s.StepID;
            // The static event holds only a weak reference, so it does not keep this action alive.
            // Once the action is collected, the handler removes itself on the next event.
            WeakReference wr = new WeakReference(this);
            EventHandler<Step.StepReorderedInfo> h = null;
            h = (sender, e) =>
            {
                MappedKeyStepStateAction a = wr.Target as MappedKeyStepStateAction;
                if (a != null) a.Program_StepReordered(sender, e);
                else Program.StepReordered -= h;
            };
            _StepReorderedHandler = h;
            Program.StepReordered += h;
        }

        /// <summary>
        /// Writes _Step directly rather than through the setter, so the action stays attached to
        /// the same StepID while its number follows the step's new position.
        /// </summary>
        void Program_StepReordered(object sender, Step.StepReorderedInfo e)
        {
            if (e.StepID == AttachedStep)
            {
                _Step = e.NumStep;
            }
        }

        /// <summary>
        /// Clears the StepID and removes the stored handler. It does nothing when no step is
        /// attached.
        /// </summary>
        public void DetachStep()
        {
            if (AttachedStep == Guid.Empty) return;
            AttachedStep = Guid.Empty;
            Program.StepReordered -= _StepReorderedHandler;
            _StepReorderedHandler = null;
        }


		[DefaultValue(null)]
		public ActionTimer ActionTimer { get; set; }

		public string Target { get; set; }
		
		public MappedKeyLooseRef MappedKey { get; set; }

        private int _Step;
		/// <summary>
		/// The setter detaches only when the value changes but always calls AttachStep, so
		/// assigning the same number re-resolves and re-attaches.
		/// </summary>
		[DefaultValue(-1)]
		public int Step
		{
			get
			{
                return _Step;
			}
			set
			{
                if (value != _Step)
                {
                    DetachStep();
                    _Step = value;
                }
				AttachStep();
			}
		}
		[DefaultValue(-2)]
		public int Enable { get; set; }
		[DefaultValue(-2)]
		public int StickyTime { get; set; }
		[DefaultValue(-2)]
		public int TriggerOnce { get; set; }
		/// <summary>
		/// Builds a summary such as "Modify Foo Step 2 - Enable -&gt; self" followed by the timer
		/// suffix. A negative Step prints "Current Step", while Step 0 still prints "Step 0".
		/// </summary>
		public override string ToString()
		{
			string before = string.Empty;
			before = "Modify ";
			if (Step >= 0)
			{
				if (MappedKey != null)
				{
					before += MappedKey.ToString() + " ";
				}
				else
				{
					before += "<NO MAPPED KEY> ";
				}
				before += "Step " + Step.ToString();
			}
			else
			{
				before += "Current Step";
			}
			// Only 1 and 0 add text; -2 and any other value add nothing.
			switch(Enable)
			{
				case 1:
					before += " - Enable";
					break;
				case 0:
					before += " - Disable";
					break;
			}
			before += " -> ";
			
			if (string.IsNullOrEmpty(Target)) before += "<NO TARGET>";
			else before += Target;
			return before + ActionTimer.ActionToStringSuffix(ActionTimer);
		}

		/// <summary>
		/// DelayedLoad runs first so MappedKey is resolved and Step reflects the attached step's
		/// current position before it is copied into the setting.
		/// </summary>
		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			DelayedLoad();
			return new MappedKeyStepStateActionSetting(this, nStep, stepSet, mappedkey, keymap);
		}

		
    }

	/// <summary>
	/// Sends a named variable keystroke to a target, optionally round-robin and with FTL modifiers.
	/// </summary>
	public class VariableKeystrokeAction : MappedKeyAction,IHasATarget
	{
		public class VariableKeystrokeActionSetting : Setting
		{
			[XmlAttribute]
			public string Target;
			[XmlAttribute]
			public bool RoundRobin;
            [XmlAttribute]
            public bool UseFTLModifiers;
            [XmlIgnore]
            public bool Mergeable;
			[XmlAttribute]
			public string ActionType = "VariableKeystroke";
            public VariableKeystrokeActionSetting()
            {
            }
            /// <summary>
            /// The keystroke name goes into Value. Mergeable is not set here and is excluded from
            /// XML.
            /// </summary>
            public VariableKeystrokeActionSetting(VariableKeystrokeAction ks)
            {
                Value = ks.Name;
                Target = ks.Target;
                RoundRobin = ks.RoundRobin;
                UseFTLModifiers = ks.UseFTLModifiers;
            }
		}

		public VariableKeystrokeAction() : base()
		{
			Target = "self";
		}
        /// <summary>
        /// Reads the target from the setting's Name and the keystroke name from its Value.
        /// </summary>
        public VariableKeystrokeAction(Setting setting)
            : base()
        {
            Target = setting.Name;
            Name = setting.Value;
        }
		public VariableKeystrokeAction(VariableKeystrokeAction copyfrom)
			: base()
		{
			Name = copyfrom.Name;
			Target = copyfrom.Target;
			RoundRobin = copyfrom.RoundRobin;
            UseFTLModifiers = copyfrom.UseFTLModifiers;
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Variable_Keystroke_Action");
		}
		
		[DefaultValue("self")]
		public string Target { get; set; }
		
		[DefaultValue(null)]
		public string Name { get; set; }
		
		[DefaultValue(false)]
		public bool RoundRobin { get; set; }
        
		[DefaultValue(false)]
        public bool UseFTLModifiers { get; set; }

		/// <summary>
		/// Round-robin actions report that they need a formal step.
		/// </summary>
		public override bool RequireFormalStep
		{
			get
			{
				return RoundRobin;
			}
		}
		
		public override MappedKeyAction DeepCopy()
		{
			return new VariableKeystrokeAction(this);
		}

		public override Pages.ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new Pages.MappedKeyActions.VariableKeystrokeActionPage(tn,this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			return new VariableKeystrokeActionSetting(this);
		}

		/// <summary>
		/// With FTL modifiers, name "Attack", round-robin and target "all", the result is
		/// "[FTL]+&lt;Attack&gt; -&gt; round-robin: all".
		/// </summary>
		public override string ToString()
		{
			string s = string.Empty;
			if (UseFTLModifiers)
			{
				s += "[FTL]+";
			}
			if (Name != null)
			{
				s += "<" + Name + ">";
			}
			else
			{
				s += "<NO KEY>";
			}
			s += " -> ";
			if (RoundRobin)
			{
				s += "round-robin: ";
			}
			if (string.IsNullOrEmpty(Target)) s += "<NO TARGET>";
			else s += Target;
			return s;
		}
    }

	/// <summary>
	/// Assigns a key combination to a named variable keystroke for a target.
	/// </summary>
	public class SetVariableKeystrokeAction : MappedKeyAction, IHasATarget
	{
		public class SetVariableKeystrokeActionSetting : Setting
		{
			[XmlAttribute]
			public string Target;
            [XmlAttribute]
            public string VariableKeystroke;
			[XmlAttribute]
			public string ActionType = "SetVariableKeystroke";
            public SetVariableKeystrokeActionSetting()
            {
            }
            /// <summary>
            /// Value holds the numeric combo only when the combo is present and valid; otherwise
            /// Value keeps its default from Setting.
            /// </summary>
            public SetVariableKeystrokeActionSetting(SetVariableKeystrokeAction ks)
            {
                VariableKeystroke = ks.Name;
                Target = ks.Target;
                if (!FullISKeyCombo.IsNullOrInvalid(ks.Combo))
                {
                    Value = ks.Combo.NumericCombo;
                }
            }
		}

        public SetVariableKeystrokeAction()
            : base()
        {
            Target = "self";
        }
        public SetVariableKeystrokeAction(Setting setting)
            : base()
        {
            Target = setting.Name;
            Name = setting.Value;
        }
        public SetVariableKeystrokeAction(SetVariableKeystrokeAction copyfrom)
            : base()
        {
            Name = copyfrom.Name;
            Target = copyfrom.Target;
            // The combo is copied into a new instance so editing the copy leaves the source
            // unchanged.
            if (copyfrom.Combo != null) Combo = new FullISKeyCombo(copyfrom.Combo);
        }

        public override string GetHelpURL()
        {
            return WikiHelp("Set_Variable_Keystroke_Action");
        }
		
		[DefaultValue("self")]
		public string Target { get; set; }

		[DefaultValue(null)]
		public string Name { get; set; }

		[DefaultValue(null)]
		public FullISKeyCombo Combo { get; set; }

		/// <summary>
		/// Setting a variable keystroke never requires a formal step.
		/// </summary>
		public override bool RequireFormalStep
		{
			get
			{
				return false;
			}
		}

        public override MappedKeyAction DeepCopy()
        {
            return new SetVariableKeystrokeAction(this);
        }

        public override Pages.ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
        {
            return new Pages.MappedKeyActions.SetVariableKeystrokeActionPage(tn, this);
        }

        public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
        {
            return new SetVariableKeystrokeActionSetting(this);
        }

        /// <summary>
        /// Produces "SET &lt;name&gt;=combo -&gt; target", with "&lt;NO KEY&gt;" standing in for a
        /// missing name or an invalid combo.
        /// </summary>
        public override string ToString()
		{
			string s = string.Empty;
			s += "SET ";
			if (Name != null)
			{
				s += "<" + Name + ">";
			}
			else
			{
				s += "<NO KEY>";
			}
			s += "=";
			if (!FullISKeyCombo.IsNullOrInvalid(Combo))
			{
				s += Combo.ToString();
			}
			else
			{
				s += "<NO KEY>";
			}
			s += " -> ";
			if (string.IsNullOrEmpty(Target)) s += "<NO TARGET>";
			else s += Target;
			return s;
		}
	}

	/// <summary>
	/// Changes a menu button for a target, optionally on a timer and with store or restore of the
	/// button state.
	/// </summary>
	public class MenuButtonAction : MappedKeyAction,IHasATarget, IHasATimer
	{
		/// <summary>
		/// The base setting is built from ButtonChanges, and this class adds the button location,
		/// target and flattened timer fields.
		/// </summary>
		public class MenuButtonActionSetting : ISBoxer_Toolkit.Configs.MenuMan.Button.MenuManButtonSetting
		{
			[XmlAttribute]
			public string Menu;
			[XmlAttribute]
			public string ButtonSet;
			[XmlAttribute]
			public int NumButton;
			[XmlAttribute]
			public string Target;
			[XmlAttribute]
			public bool ActionTimer { get; set; }
			[XmlAttribute]
			public string ActionTimerPool { get; set; }
			[XmlAttribute]
			public float ActionTimerSeconds { get; set; }
			[XmlAttribute]
			public bool ActionTimerRecurring { get; set; }
			[XmlAttribute]
			public string StoreOrRestore;
			[XmlAttribute]
			public string ActionType = "MenuButton";
            public MenuButtonActionSetting()
                : base(null)
            {
            }
			public MenuButtonActionSetting(MenuButtonAction action, MenuButtonLooseRef mblr)
				: base(action.ButtonChanges)
			{
				init_timer(action);
				Target = action.Target;
				// NumButton -1 means the current menu button, so the location comes from the
				// button being exported (mblr) unchanged. A specific button number is 0-based here
				// and exported 1-based: button 0 is written as 1.
				if (action.MenuButton.NumButton == -1)
				{
					Menu = mblr.MenuString;
					ButtonSet = mblr.MenuButtonSetString;
					NumButton = mblr.NumButton;
				}
				else 
				{
					Menu = action.MenuButton.MenuString;
					ButtonSet = action.MenuButton.MenuButtonSetString;
					NumButton = action.MenuButton.NumButton + 1;
				}
				StoreOrRestore = action.StoreOrRestore.ToString();
			}
			/// <summary>
			/// A missing timer exports ActionTimer = false and leaves the pool, seconds and
			/// recurring fields at their defaults.
			/// </summary>
			public void init_timer(IHasATimer ihat)
			{
				if (ihat == null || ihat.ActionTimer == null)
				{
					ActionTimer = false;
					return;
				}
				ActionTimer = ihat.ActionTimer.Enabled;
				ActionTimerPool = ihat.ActionTimer.PoolName;
				ActionTimerSeconds = ihat.ActionTimer.Seconds;
				ActionTimerRecurring = ihat.ActionTimer.AutoRecurring;
			}
			
		}
		public MenuButtonAction()
		{
			Target = "self";
			MenuButton = new MenuButtonLooseRef();
			ButtonChanges = new Button();
			StoreOrRestore = StoreOrRestore.Neither;
		}
		public MenuButtonAction(MenuButtonAction copyfrom)
		{
			Copy(copyfrom);
		}
		/// <summary>
		/// Copies only the menu and button-set names and the button number into a fresh loose
		/// reference. The copy resolves its own Menu later through DelayedLoad.
		/// </summary>
		public void Copy(MenuButtonAction copyfrom)
		{
			if (copyfrom == null) return;
			Target = copyfrom.Target;
			MenuButton = new MenuButtonLooseRef()
			{
				MenuString = copyfrom.MenuButton.MenuString,
				MenuButtonSetString = copyfrom.MenuButton.MenuButtonSetString,
				NumButton = copyfrom.MenuButton.NumButton
			};
			ActionTimer = ISBoxer_Toolkit.Configs.KeyMaps.ActionTimer.DeepCopy(copyfrom.ActionTimer);
			ButtonChanges = new Button(copyfrom.ButtonChanges);
			StoreOrRestore = copyfrom.StoreOrRestore;
		}
		public MenuButtonLooseRef MenuButton { get; set; }
		public Button ButtonChanges { get; set; }
		
		[DefaultValue(StoreOrRestore.Neither)]
		public StoreOrRestore StoreOrRestore { get; set; }
		
		[DefaultValue("self")]
		public string Target { get; set; }

		[DefaultValue(null)]
		public ActionTimer ActionTimer { get; set; }

		public override string GetHelpURL()
		{
			return WikiHelp("Menu_Button_Action");
		}

		public override void DelayedLoad()
		{
			if (MenuButton != null) MenuButton.Resolve();
		}

		public override MappedKeyAction DeepCopy()
		{
			return new MenuButtonAction(this);
		}

		/// <summary>
		/// A current-button action can only be exported inside a menu button, where mblr is
		/// supplied. Inside a key map, mblr is null and export stops with an error naming the key,
		/// step and key map.
		/// </summary>
		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			if (MenuButton.NumButton == -1 && mblr == null)
			{
				throw new InnerSpaceExportException("Menu Button Action in Mapped Key '" + mappedkey.Name + 
					"' Step " + nStep.ToString() + 
					" in Key Map '" + keymap.Name + 
					"' is configured for 'Current Menu Button'; this is only valid in a Menu Button!"+Environment.NewLine+Environment.NewLine+
					"Please make sure Menu Button Actions used within Key Maps have a specific Menu Button specified before exporting to Inner Space.");
			}
			return new MenuButtonActionSetting(this,mblr);
		}

		public override Pages.ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new Pages.MappedKeyActions.MenuButtonActionPage(tn,this);
		}

		/// <summary>
		/// When the referenced menu is removed, compares by reference and clears MenuButton.Menu so
		/// the action no longer holds the removed menu.
		/// </summary>
		public override void ObjectRemoved(object o)
		{
			if (o is Menu && MenuButton != null && MenuButton.Menu != null)
			{
				Menu m = o as Menu;
				if ((object)m == (object)MenuButton.Menu)
				{
					MenuButton.Menu = null;
				}
			}
		}

		/// <summary>
		/// NumButton -2 prints the reference itself, while any other negative number prints
		/// "Current Menu Button". The timer suffix is appended at the end.
		/// </summary>
		public override string ToString()
		{
			string s = string.Empty;
			s = "Change ";
			if (MenuButton.NumButton < 0)
			{
                if (MenuButton.NumButton == -2)
                {
                    s += MenuButton.ToString();
                }
                else
                {
                    s += "Current Menu Button";
                }
			}
			else 
			{
				s += MenuButton.ToString();
			}
			s += " -> ";
			
			if (string.IsNullOrEmpty(Target)) s += "<NO TARGET>";
			else s += Target;
			return s + ActionTimer.ActionToStringSuffix(ActionTimer);
		}
	}
}

/*
 * A named, describable palette of menu buttons that can be copied, written out as Inner Space
 * settings and merged into the toolkit profile on import. Copy and the copy constructor rebuild
 * the button list from fresh Button copies, stamping each with this set's name and its position.
 * GenerateInnerSpaceSettings repeats that stamping before writing each button, so every NumButton
 * matches list order at export time. OnImported settles name clashes with the profile through a
 * dialog loop.
 */
using System.Collections.Generic;
using System.ComponentModel;
using static ISBoxer_Toolkit.Localizers;
using ISBoxer_Toolkit.Configs.Live;
using ISBoxer_Toolkit.Forms;

namespace ISBoxer_Toolkit.Configs.MenuMan
{
    /// <summary>
    /// An inter-menu palette of buttons
    /// </summary>
    public class ButtonSet : INamed, IImportable, IDescribable
    {
        #region Properties (3) 

        /// <example>
        /// letter-buttons
        /// </example>
        public List<Button> Buttons
        {
            get;
            set;
        }

        /// <example>
        /// Some buttons
        /// </example>
        [DefaultValue("")]
        public string Description
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        #endregion Properties

        #region Constructors (2) 

        public ButtonSet()
        {
            // Starts with an empty list and an empty description so GenerateInnerSpaceSettings can
            // count Buttons without a null check; Name is left null.
            Buttons = new List<Button>();
            Description = string.Empty;
        }

        public ButtonSet(ButtonSet copyfrom)
        {
            Copy(copyfrom);
        }

        #endregion Constructors

        #region Methods (4) 

        public void Copy(ButtonSet copyfrom)
        {
            if (copyfrom == null)
            {
                return;
            }

            Name = copyfrom.Name;
            Description = copyfrom.Description;
            Buttons = new List<Button>();
            if (copyfrom.Buttons != null)
            {
                int i = 0;
                foreach (Button button in copyfrom.Buttons)
                {
                    // The source button is stamped with this set's name and index before it is
                    // passed to the Button copy constructor, so the copy carries them; this also
                    // writes those two fields on the source's buttons.
                    button.ButtonSet = Name;
                    button.NumButton = i;
                    Buttons.Add(new Button(button));
                    ++i;
                }
            }
        }

        public Set GenerateInnerSpaceSettings()
        {
            Set input = new Set(Name);
            // Capacity comes first and equals the button count, so three buttons give Capacity 3
            // followed by three button settings.
            input.Add(new Setting("Capacity", Buttons.Count));
            int i = 0;
            foreach (Button button in Buttons)
            {
                // Renumbering here keeps NumButton at 0 to Count-1 in current list order, whatever
                // values the buttons held before.
                button.NumButton = i;
                button.ButtonSet = Name;
                input.Add(button.GenerateInnerSpaceSetting());
                ++i;
            }
            return input;
        }

        public void DelayedLoad()
        {
            // Forwards DelayedLoad to each button and tolerates a null list.
            if (Buttons != null)
            {
                foreach (Button button in Buttons)
                {
                    button.DelayedLoad();
                }
            }
        }

        public bool OnImported()
        {
            ButtonSet old;
            // Loops until the name is free or the user picks a final outcome. Rename retries with
            // the new name, Replace copies this set into the existing one so that object stays in
            // the profile, Skip drops this set but still returns true, and Stop returns false.
            while (true)
            {
                old = Program.ToolkitProfile.FindMenuButtonSet(Name);
                if (old == null)
                {
                    Program.ToolkitProfile.MenuButtonSets.Add(this);
                    return true;
                }
                using (ImportConflict conflict = new ImportConflict(Localizers.Terms.ButtonSet, Name))
                {
                conflict.ShowDialog();
                  switch (conflict.Resolution)
                  {
                      case ImportConflict.ImportResolution.Rename:
                        Name = conflict.NewName;
                          break;
                      case ImportConflict.ImportResolution.Replace:
                          old.Copy(this);
                          return true;
                      case ImportConflict.ImportResolution.Skip:
                          return true;
                      case ImportConflict.ImportResolution.Stop:
                          return false;
                  }
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion Methods
    }
}

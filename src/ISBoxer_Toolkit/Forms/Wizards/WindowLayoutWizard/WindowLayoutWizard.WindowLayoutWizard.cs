/*
 * Builds a window layout for a character set, with the version-2 style page producing the layout.
 * Both constructors create the character-set, style and name pages, and the one that is given a
 * set selects it and starts on the style page. On finish, a layout already in the profile is
 * simply linked to the character set. A new layout is named from the name page and passed through
 * OnImported, and the result is linked. When OnImported returns the same object, that layout is
 * also added to the main form's tree.
 */
using System;

using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Forms.Wizards.WindowLayoutWizard;

namespace ISBoxer_Toolkit.Forms.Wizards.WindowLayoutWizard
{
	internal class WindowLayoutWizard : Wizard
	{
		public CharacterSetPage pgCharacterSet { get; private set; }
        public ISBoxer_Toolkit.Forms.Wizards.QuickSetup41.WindowLayoutv2Page3 pgStylev2 { get; private set; }
		public NamePage pgName { get; private set; }

		public bool UseVersion2 { get; set; }

        public WindowLayoutWizard(bool v2)
		{
			UseVersion2 = v2;

			pgCharacterSet = new CharacterSetPage(this);
			if (UseVersion2)
                pgStylev2 = new Forms.Wizards.QuickSetup41.WindowLayoutv2Page3(this);
			else
				throw new NotImplementedException();
			pgName = new NamePage(this);

			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			ClientSize = new System.Drawing.Size(284, 71);
			Name = "WindowLayoutWizard";
			Text = Localizers.Wizards.WindowLayoutWizard;

			FirstPage = pgCharacterSet;
			SetPageSize(new System.Windows.Forms.Control[] { pgCharacterSet, pgStylev2, pgName });
		}

        /// <summary>
        /// Selects cset on the character-set page and starts on the style page, so the user does
        /// not have to choose a set first.
        /// </summary>
        public WindowLayoutWizard(CharacterSet cset, bool v2)
		{
            UseVersion2 = v2;

			pgCharacterSet = new CharacterSetPage(this);
			if (UseVersion2)
                pgStylev2 = new Forms.Wizards.QuickSetup41.WindowLayoutv2Page3(this);
			else
				throw new NotImplementedException();
			pgName = new NamePage(this);

			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			ClientSize = new System.Drawing.Size(284, 71);
			Name = "WindowLayoutWizard";
			Text = Localizers.Wizards.WindowLayoutWizard;

			pgCharacterSet.CharacterSet = cset;
			if (v2)
                FirstPage = pgStylev2;
			else
				throw new NotImplementedException();

			SetPageSize(new System.Windows.Forms.Control[] { pgCharacterSet, pgStylev2, pgName });
		}



		public override void OnFinish()
		{
			if (UseVersion2)
			{
				WindowLayout windowlayout = pgStylev2.GetWindowLayout();
                if (windowlayout != null)
                {
					// A layout that is already in the profile is linked as is, so the name typed
					// on the name page is not applied to it.
					if (ISBoxer_Toolkit.Program.ToolkitProfile.WindowLayouts.Contains(windowlayout))
					{
						pgCharacterSet.CharacterSet.WindowLayout = new Configs.WindowLayoutLooseRef() { WindowLayout = windowlayout };
					}
					else
					{
						windowlayout.Name = pgName.SelectedName;
						WindowLayout output = windowlayout.OnImported();
						if (output != null)
						{
							pgCharacterSet.CharacterSet.WindowLayout = new Configs.WindowLayoutLooseRef() { WindowLayout = output };
						}
						if (output == windowlayout)
						{
							//if the output is the same as the input, then the WindowLayout wasn't cloned and hasn't been tracked yet
							//track it
							ISBoxer_Toolkit.Program.MainForm.MainPage.ISBoxerTreeRoot.WindowLayoutsRoot.AddWindowLayout(windowlayout);
						}
					}
					// The flag is read from the layout the style page returned, and AutoModify may
					// then adjust that layout for the character set.
					if (windowlayout.UseVideoFXLayout)
					{
						bool modified = windowlayout.AutoModify(pgCharacterSet.CharacterSet);
						if (modified)
							return;
					}
				}
			}
			else
                throw new NotImplementedException();
		}




		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // WindowLayoutWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(276, 63);
            this.Name = "WindowLayoutWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

		}
	}
}

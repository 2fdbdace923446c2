/*
 * Edits one Menu in place. The constructor builds the controls and then calls ResetChanges, which
 * loads the Menu's fields into them; ApplyChanges writes them back. The three combos list the
 * profile's Menu Templates, Button Sets and Hotkey Sets, but the Menu stores only the chosen
 * entry's text, so the blank entry stores null. X and Y are clamped to the range -100000 to 100000
 * when they are loaded.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Controls;
using Menu = ISBoxer_Toolkit.Configs.MenuMan.Menu;

namespace ISBoxer_Toolkit.Pages.Leaf
{
	/// <summary>
	/// Page for one Menu: the Menu Template, Button Set and Hotkey Set it uses (by name), its
	/// position, whether its hotkeys bind softly, and its description.
	/// </summary>
	public class MenuLeafPage : EditorPageBase
	{
		private IContainer components;
		private Label labelTemplate;
		private ComboBox comboMenuTemplate;
		private Label labelButtonSet;
		private ComboBox comboButtonSet;
		private Label labelHotkeySet;
		private ComboBox comboHotkeySet;
		private Label labelX;
		private NumericUpDown numX;
		private Label labelY;
		private NumericUpDown numY;
		private CheckBox checkBindSoft;
		private Label labelDescription;
		private RichTextBoxAuto richDescription;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Menu Menu { get; private set; }

		public MenuLeafPage(Menu menu)
		{
			Menu = menu;
			InitializeComponent();
			labelTemplate.Text = Localizers.Terms.MenuTemplate;
			labelButtonSet.Text = Localizers.Terms.ButtonSet;
			labelHotkeySet.Text = Localizers.Terms.HotkeySet;
			labelDescription.Text = Localizers.Pages.DescriptionOfTerm(Localizers.Terms.Menu);

			AddUndoApplyMenu();

			// Loading needs the controls from InitializeComponent, so it comes last.
			ResetChanges();
		}

		/// <summary>
		/// Fills a combo with a blank entry and the list, selecting the entry named select. A stored
		/// name that is not in the list is added, so it survives an apply without edits.
		/// </summary>
		private void RefreshCombo(ComboBox combo, IList list, string select)
		{
			combo.Items.Clear();
			// A blank entry at index 0 is selected first, so the combo shows blank when select is
			// empty or null.
			combo.SelectedIndex = combo.Items.Add("");
			bool found = false;
			if (list != null)
			{
				foreach (var o in list)
				{
					int index = combo.Items.Add(o);
					// Matching is by ToString and is case-sensitive; if two entries match, only
					// the first is selected.
					if (!found && o.ToString().Equals(select))
					{
						combo.SelectedIndex = index;
						found = true;
					}
				}
			}
			if (!found && !string.IsNullOrEmpty(select))
			{
				// For example, a stored Template "Old" that is missing from the profile gives the
				// items "", the list, then "Old", with "Old" selected, so ApplyChanges reads "Old"
				// back.
				combo.SelectedIndex = combo.Items.Add(select);
			}
		}

		private static string NullIfEmpty(string s)
		{
			return string.IsNullOrEmpty(s) ? null : s;
		}

		public override void ResetChanges()
		{
			RefreshCombo(comboMenuTemplate, Program.ToolkitProfile.MenuTemplates, Menu.Template);
			RefreshCombo(comboButtonSet, Program.ToolkitProfile.MenuButtonSets, Menu.ButtonLayout);
			RefreshCombo(comboHotkeySet, Program.ToolkitProfile.MenuHotkeySets, Menu.HotkeyLayout);
			// Clamping keeps the stored value inside the control's range, since
			// NumericUpDown.Value rejects values outside it; a stored X of 250000 shows as 100000,
			// and applying then stores 100000.
			numX.Value = Math.Max(numX.Minimum, Math.Min(numX.Maximum, Menu.X));
			numY.Value = Math.Max(numY.Minimum, Math.Min(numY.Maximum, Menu.Y));
			checkBindSoft.Checked = Menu.BindSoft;
			richDescription.Text = Menu.Description ?? string.Empty;
		}

		public override void ApplyChanges()
		{
			// Text is read rather than SelectedItem, and these combos allow typing, so a name
			// typed by hand is stored as well.
			Menu.Template = NullIfEmpty(comboMenuTemplate.Text);
			Menu.ButtonLayout = NullIfEmpty(comboButtonSet.Text);
			Menu.HotkeyLayout = NullIfEmpty(comboHotkeySet.Text);
			Menu.X = (int)numX.Value;
			Menu.Y = (int)numY.Value;
			Menu.BindSoft = checkBindSoft.Checked;
			// An empty box stores an empty string, not null.
			Menu.Description = richDescription.Text;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private static Label NewLabel(string name, string text, int x, int y, int tabindex)
		{
			return new Label() { AutoSize = true, Location = new Point(x, y), Name = name, TabIndex = tabindex, Text = text };
		}

		private static ComboBox NewCombo(string name, int y, int tabindex)
		{
			return new ComboBox() { FormattingEnabled = true, Location = new Point(100, y), Name = name, Size = new Size(200, 21), TabIndex = tabindex };
		}

		private static NumericUpDown NewNumber(string name, int x, int tabindex)
		{
			// Both X and Y use the range -100000 to 100000; in Minimum the last int only sets the
			// sign bit.
			return new NumericUpDown()
			{
				Location = new Point(x, 81),
				Maximum = new decimal(new int[] { 100000, 0, 0, 0 }),
				Minimum = new decimal(new int[] { 100000, 0, 0, int.MinValue }),
				Name = name,
				Size = new Size(60, 20),
				TabIndex = tabindex,
			};
		}

		private void InitializeComponent()
		{
			labelTemplate = NewLabel("labelTemplate", "Menu Template", 3, 6, 0);
			comboMenuTemplate = NewCombo("comboMenuTemplate", 3, 1);
			labelButtonSet = NewLabel("labelButtonSet", "Button Set", 3, 33, 2);
			comboButtonSet = NewCombo("comboButtonSet", 30, 3);
			labelHotkeySet = NewLabel("labelHotkeySet", "Hotkey Set", 3, 60, 4);
			comboHotkeySet = NewCombo("comboHotkeySet", 57, 5);
			labelX = NewLabel("labelX", "X", 84, 84, 6);
			numX = NewNumber("numX", 100, 7);
			labelY = NewLabel("labelY", "Y", 170, 84, 8);
			numY = NewNumber("numY", 186, 9);
			checkBindSoft = new CheckBox();
			labelDescription = NewLabel("labelDescription", "Description of this Menu", 3, 134, 11);
			richDescription = new RichTextBoxAuto();
			SuspendLayout();

			checkBindSoft.AutoSize = true;
			checkBindSoft.Location = new Point(6, 110);
			checkBindSoft.Name = "checkBindSoft";
			checkBindSoft.TabIndex = 10;
			checkBindSoft.Text = "Menu hotkeys do not block the key from the game";
			checkBindSoft.UseVisualStyleBackColor = true;

			richDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			richDescription.Location = new Point(3, 150);
			richDescription.Name = "richDescription";
			richDescription.Size = new Size(388, 98);
			richDescription.TabIndex = 12;
			richDescription.Text = "";

			AutoScaleDimensions = new SizeF(6F, 13F);
			Controls.Add(richDescription);
			Controls.Add(labelDescription);
			Controls.Add(checkBindSoft);
			Controls.Add(numY);
			Controls.Add(labelY);
			Controls.Add(numX);
			Controls.Add(labelX);
			Controls.Add(comboHotkeySet);
			Controls.Add(labelHotkeySet);
			Controls.Add(comboButtonSet);
			Controls.Add(labelButtonSet);
			Controls.Add(comboMenuTemplate);
			Controls.Add(labelTemplate);
			Name = "MenuLeafPage";
			Size = new Size(397, 255);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}

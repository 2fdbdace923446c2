using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MenuMan = ISBoxer_Toolkit.Configs.MenuMan;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Shows a Menu Button reference. The "&lt;" button lists the profile's Menu Button Sets and
	/// Menus with their buttons to pick from (and "all buttons" of each when AllowAllButtons is
	/// set); a reference can also be dropped on the box.
	/// </summary>
	public class MiniMenuButtonControl : UserControl
	{
		private IContainer components = null;
		private TextBox textMenuButton;
		private Button buttonPicker;
		private ContextMenuStrip menuPicker;

		/// <summary>
		/// NumButton value that stands for every button of the Menu or Button Set.
		/// </summary>
		const int AllButtons = -2;

		public MiniMenuButtonControl()
		{
			this.InitializeComponent();
			this.MenuButton = null;
		}

		/// <summary>
		/// When true, "all buttons" of a Menu or Button Set can be picked.
		/// </summary>
		public bool AllowAllButtons { get; set; }

		private MenuMan.MenuButtonLooseRef _MenuButton;
		/// <summary>
		/// The reference shown. It is never null: a null value becomes an empty reference.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MenuMan.MenuButtonLooseRef MenuButton
		{
			get { return this._MenuButton; }
			set
			{
				this._MenuButton = value ?? new MenuMan.MenuButtonLooseRef();
				this.UpdateText();
			}
		}

		/// <summary>
		/// Raised when the user picks or drops a reference.
		/// </summary>
		public event EventHandler MenuButtonChanged;

		private void UpdateText()
		{
			if (string.IsNullOrEmpty(this._MenuButton.MenuButtonSetString) && string.IsNullOrEmpty(this._MenuButton.MenuString))
				this.textMenuButton.Text = string.Empty;
			else
				this.textMenuButton.Text = this._MenuButton.ToString();
		}

		private void Pick(MenuMan.MenuButtonLooseRef picked)
		{
			this._MenuButton = picked;
			this.UpdateText();
			if (this.MenuButtonChanged != null)
				this.MenuButtonChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Adds the button choices of one Menu or Button Set under item.
		/// </summary>
		private void AddButtons(ToolStripMenuItem item, string menu, string buttonSet, int numButtons)
		{
			if (this.AllowAllButtons)
			{
				item.DropDownItems.Add("<ALL BUTTONS>", null, delegate { this.Pick(new MenuMan.MenuButtonLooseRef() { MenuString = menu, MenuButtonSetString = buttonSet, NumButton = AllButtons }); });
				item.DropDownItems.Add(new ToolStripSeparator());
			}
			for (int i = 0; i < numButtons; i++)
			{
				int n = i;
				item.DropDownItems.Add("Button " + (n + 1).ToString(), null, delegate { this.Pick(new MenuMan.MenuButtonLooseRef() { MenuString = menu, MenuButtonSetString = buttonSet, NumButton = n }); });
			}
		}

		private void buttonPicker_Click(object sender, EventArgs e)
		{
			this.menuPicker.Items.Clear();
			if (Program.ToolkitProfile != null)
			{
				ToolStripMenuItem sets = new ToolStripMenuItem("Menu Button Sets");
				if (Program.ToolkitProfile.MenuButtonSets != null)
				{
					foreach (MenuMan.ButtonSet bs in Program.ToolkitProfile.MenuButtonSets)
					{
						ToolStripMenuItem item = new ToolStripMenuItem(bs.Name);
						this.AddButtons(item, null, bs.Name, bs.Buttons == null ? 0 : bs.Buttons.Count);
						sets.DropDownItems.Add(item);
					}
				}
				this.menuPicker.Items.Add(sets);

				ToolStripMenuItem menus = new ToolStripMenuItem("Menus");
				if (Program.ToolkitProfile.Menus != null)
				{
					foreach (MenuMan.Menu m in Program.ToolkitProfile.Menus)
					{
						// A Menu has as many buttons as its Template, or else as its Button Set.
						int numButtons = 0;
						MenuMan.Template t = Program.ToolkitProfile.FindMenuTemplate(m.Template);
						if (t != null)
							numButtons = t.NumButtons;
						else
						{
							MenuMan.ButtonSet bs = Program.ToolkitProfile.FindMenuButtonSet(m.ButtonLayout);
							if (bs != null && bs.Buttons != null)
								numButtons = bs.Buttons.Count;
						}
						ToolStripMenuItem item = new ToolStripMenuItem(m.Name);
						this.AddButtons(item, m.Name, null, numButtons);
						menus.DropDownItems.Add(item);
					}
				}
				this.menuPicker.Items.Add(menus);
			}
			this.menuPicker.Show(this.buttonPicker, new Point(0, this.buttonPicker.Height));
		}

		private void textMenuButton_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(MenuMan.MenuButtonLooseRef)))
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.None;
		}

		private void textMenuButton_DragDrop(object sender, DragEventArgs e)
		{
			MenuMan.MenuButtonLooseRef mblr = e.Data.GetData(typeof(MenuMan.MenuButtonLooseRef)) as MenuMan.MenuButtonLooseRef;
			if (mblr == null)
				return;
			this.Pick(new MenuMan.MenuButtonLooseRef(mblr));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.textMenuButton = new TextBox();
			this.buttonPicker = new Button();
			this.menuPicker = new ContextMenuStrip(this.components);
			this.SuspendLayout();
			// 
			// textMenuButton
			// 
			this.textMenuButton.AllowDrop = true;
			this.textMenuButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.textMenuButton.Location = new Point(0, 0);
			this.textMenuButton.Name = "textMenuButton";
			this.textMenuButton.ReadOnly = true;
			this.textMenuButton.Size = new Size(138, 20);
			this.textMenuButton.TabIndex = 0;
			this.textMenuButton.DragDrop += new DragEventHandler(this.textMenuButton_DragDrop);
			this.textMenuButton.DragEnter += new DragEventHandler(this.textMenuButton_DragEnter);
			// 
			// buttonPicker
			// 
			this.buttonPicker.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonPicker.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.buttonPicker.Location = new Point(118, 3);
			this.buttonPicker.Name = "buttonPicker";
			this.buttonPicker.Size = new Size(17, 14);
			this.buttonPicker.TabIndex = 1;
			this.buttonPicker.Text = "<";
			this.buttonPicker.TextAlign = ContentAlignment.TopCenter;
			this.buttonPicker.UseVisualStyleBackColor = true;
			this.buttonPicker.Click += new EventHandler(this.buttonPicker_Click);
			// 
			// MiniMenuButtonControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.buttonPicker);
			this.Controls.Add(this.textMenuButton);
			this.Name = "MiniMenuButtonControl";
			this.Size = new Size(138, 19);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

/*
 * Builds the page for a generated Mapped Key that toggles Key Maps or Mapped Keys, on top of the
 * name, Hotkey, mode and target controls from NamedMappedKeyPage. The user picks a Key Map, and
 * optionally one of its Mapped Keys, in mappedKeyControl1. That pick is added to one of two lists:
 * entries the first press turns on, or entries it turns off. The two SelectedIndexChanged handlers
 * clear the other list whenever one list gets a selection, so Remove acts on a single entry. The
 * wizard reads the lists through TurnOnFirst and TurnOffFirst, and OnFinish checks the inputs
 * before the wizard may finish.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;


namespace ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard.GeneratorPages
{
	/// <summary>
	/// Wizard page for a Key Map toggler: the Key Maps and/or Mapped Keys that the first press
	/// turns on or off (the second press reverses it), the popup texts for each press, and the
	/// Hotkey, name, mode and target of the new Mapped Key.
	/// </summary>
	public class KeyMapTogglerPage : NamedMappedKeyPage
	{
		public KeyMapTogglerPage(MappedKeyWizard wizard)
			: base(wizard, "Key Map Toggler", "Target (windows to toggle in)")
		{
			// Runs after the base constructor has built the name, Hotkey, mode and target
			// controls, so this page's controls are laid out below them, starting at y 128 under
			// the target picker at y 98.
			InitializeComponent();
		}

		#region Accessible Properties
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISKeyCombo KeyCombo
		{
			// KeyCombo is another name for the base page's Hotkey.
			get { return Hotkey; }
			set { Hotkey = value; }
		}
		/// <summary>
		/// Turned off by the first press and back on by the second.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<MappedKeyLooseRef> TurnOffFirst
		{
			// Builds a new list on each read, in list order, so adding to or removing from the
			// returned list leaves the ListBox as it is.
			get { return GetList(listOffFirst); }
		}
		/// <summary>
		/// Turned on by the first press and back off by the second.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<MappedKeyLooseRef> TurnOnFirst
		{
			get { return GetList(listOnFirst); }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string PopupText1
		{
			get { return textPopup1.Text; }
			set { textPopup1.Text = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string PopupText2
		{
			get { return textPopup2.Text; }
			set { textPopup2.Text = value; }
		}
		#endregion

		static List<MappedKeyLooseRef> GetList(ListBox list)
		{
			List<MappedKeyLooseRef> ret = new List<MappedKeyLooseRef>();
			foreach (ListItem item in list.Items)
			{
				ret.Add(item.Ref);
			}
			return ret;
		}

		/// <summary>
		/// A list entry: a whole Key Map when the reference has no Mapped Key.
		/// </summary>
		class ListItem
		{
			public MappedKeyLooseRef Ref;
			/// <summary>
			/// The ListBox displays each item through ToString, so this is the text the user sees
			/// for the entry.
			/// </summary>
			public override string ToString()
			{
				return Ref.ToStringMaybeNoMappedKey();
			}
		}

		private void AddSelected(ListBox list)
		{
			MappedKeyLooseRef mklr = mappedKeyControl1.MappedKey;
			if (mklr == null || mklr.KeyMap == null)
			{
				MessageBox.Show("Pick a Key Map (and optionally one of its Mapped Keys) first.");
				mappedKeyControl1.Focus();
				return;
			}
			MappedKeyLooseRef copy = new MappedKeyLooseRef(mklr);
			// Equal entries are searched in both lists, so one entry can't be both turned on first
			// and turned off first; a duplicate is dropped with no message.
			foreach (ListItem item in listOnFirst.Items)
				if (item.Ref.Equals(copy))
					return;
			foreach (ListItem item in listOffFirst.Items)
				if (item.Ref.Equals(copy))
					return;
			// Items.Add returns the new index. Selecting it raises that list's
			// SelectedIndexChanged, which clears the other list's selection, so Remove would take
			// out the entry just added.
			list.SelectedIndex = list.Items.Add(new ListItem() { Ref = copy });
		}

		private void buttonAddOn_Click(object sender, EventArgs e)
		{
			AddSelected(listOnFirst);
		}

		private void buttonAddOff_Click(object sender, EventArgs e)
		{
			AddSelected(listOffFirst);
		}

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			// The on-first list is checked first; with nothing selected in either list the button
			// does nothing.
			if (listOnFirst.SelectedIndex >= 0)
				listOnFirst.Items.RemoveAt(listOnFirst.SelectedIndex);
			else if (listOffFirst.SelectedIndex >= 0)
				listOffFirst.Items.RemoveAt(listOffFirst.SelectedIndex);
		}

		// One selection across both lists, so Remove knows which entry is meant.
		private void listOnFirst_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (listOnFirst.SelectedIndex >= 0)
				listOffFirst.ClearSelected();
		}

		private void listOffFirst_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (listOffFirst.SelectedIndex >= 0)
				listOnFirst.ClearSelected();
		}

		#region OnFinish
		/// <summary>
		/// Name, Hotkey, at least one Key Map or Mapped Key, and a target are required. The first
		/// failure shows a message and returns false, which keeps the wizard on this page.
		/// </summary>
		public override bool OnFinish()
		{
			if (!NameAndHotkeyGiven())
				return false;
			// Either list alone is enough; the popup texts are optional and are not checked.
			if (listOnFirst.Items.Count == 0 && listOffFirst.Items.Count == 0)
			{
				MessageBox.Show("You must add at least one Key Map or Mapped Key to toggle!");
				mappedKeyControl1.Focus();
				return false;
			}
			if (!TargetSelected("You must select a Target!"))
				return false;
			return base.OnFinish();
		}
		#endregion

		#region Component Designer generated code
		private System.Windows.Forms.Label labelPick;
		private ISBoxer_Toolkit.Controls.MiniMappedKeyControl mappedKeyControl1;
		private System.Windows.Forms.Button buttonAddOn;
		private System.Windows.Forms.Button buttonAddOff;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.Label labelOnFirst;
		private System.Windows.Forms.ListBox listOnFirst;
		private System.Windows.Forms.Label labelOffFirst;
		private System.Windows.Forms.ListBox listOffFirst;
		private System.Windows.Forms.Label labelPopup1;
		private System.Windows.Forms.TextBox textPopup1;
		private System.Windows.Forms.Label labelPopup2;
		private System.Windows.Forms.TextBox textPopup2;

		private void InitializeComponent()
		{
			this.labelPick = new System.Windows.Forms.Label();
			this.mappedKeyControl1 = new ISBoxer_Toolkit.Controls.MiniMappedKeyControl();
			this.buttonAddOn = new System.Windows.Forms.Button();
			this.buttonAddOff = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.labelOnFirst = new System.Windows.Forms.Label();
			this.listOnFirst = new System.Windows.Forms.ListBox();
			this.labelOffFirst = new System.Windows.Forms.Label();
			this.listOffFirst = new System.Windows.Forms.ListBox();
			this.labelPopup1 = new System.Windows.Forms.Label();
			this.textPopup1 = new System.Windows.Forms.TextBox();
			this.labelPopup2 = new System.Windows.Forms.Label();
			this.textPopup2 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// labelPick
			// 
			this.labelPick.AutoSize = true;
			this.labelPick.Location = new System.Drawing.Point(17, 128);
			this.labelPick.Name = "labelPick";
			this.labelPick.Size = new System.Drawing.Size(300, 13);
			this.labelPick.Text = "Key Map (or one of its Mapped Keys) to toggle, then add it below";
			// 
			// mappedKeyControl1
			// 
			this.mappedKeyControl1.AlwaysIncludeMappedKey = false;
			this.mappedKeyControl1.Location = new System.Drawing.Point(39, 144);
			this.mappedKeyControl1.Name = "mappedKeyControl1";
			this.mappedKeyControl1.Size = new System.Drawing.Size(434, 19);
			this.mappedKeyControl1.TabIndex = 4;
			// 
			// buttonAddOn
			// 
			this.buttonAddOn.Location = new System.Drawing.Point(39, 169);
			this.buttonAddOn.Name = "buttonAddOn";
			this.buttonAddOn.Size = new System.Drawing.Size(170, 23);
			this.buttonAddOn.TabIndex = 5;
			this.buttonAddOn.Text = "Add: first press turns it ON";
			this.buttonAddOn.UseVisualStyleBackColor = true;
			this.buttonAddOn.Click += new System.EventHandler(this.buttonAddOn_Click);
			// 
			// buttonAddOff
			// 
			this.buttonAddOff.Location = new System.Drawing.Point(215, 169);
			this.buttonAddOff.Name = "buttonAddOff";
			this.buttonAddOff.Size = new System.Drawing.Size(170, 23);
			this.buttonAddOff.TabIndex = 6;
			this.buttonAddOff.Text = "Add: first press turns it OFF";
			this.buttonAddOff.UseVisualStyleBackColor = true;
			this.buttonAddOff.Click += new System.EventHandler(this.buttonAddOff_Click);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Location = new System.Drawing.Point(391, 169);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(75, 23);
			this.buttonRemove.TabIndex = 7;
			this.buttonRemove.Text = "Remove";
			this.buttonRemove.UseVisualStyleBackColor = true;
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// labelOnFirst
			// 
			this.labelOnFirst.AutoSize = true;
			this.labelOnFirst.Location = new System.Drawing.Point(36, 198);
			this.labelOnFirst.Name = "labelOnFirst";
			this.labelOnFirst.Size = new System.Drawing.Size(90, 13);
			this.labelOnFirst.Text = "Turn ON first";
			// 
			// listOnFirst
			// 
			this.listOnFirst.FormattingEnabled = true;
			this.listOnFirst.Location = new System.Drawing.Point(39, 214);
			this.listOnFirst.Name = "listOnFirst";
			this.listOnFirst.Size = new System.Drawing.Size(280, 82);
			this.listOnFirst.TabIndex = 8;
			this.listOnFirst.SelectedIndexChanged += new System.EventHandler(this.listOnFirst_SelectedIndexChanged);
			// 
			// labelOffFirst
			// 
			this.labelOffFirst.AutoSize = true;
			this.labelOffFirst.Location = new System.Drawing.Point(322, 198);
			this.labelOffFirst.Name = "labelOffFirst";
			this.labelOffFirst.Size = new System.Drawing.Size(90, 13);
			this.labelOffFirst.Text = "Turn OFF first";
			// 
			// listOffFirst
			// 
			this.listOffFirst.FormattingEnabled = true;
			this.listOffFirst.Location = new System.Drawing.Point(325, 214);
			this.listOffFirst.Name = "listOffFirst";
			this.listOffFirst.Size = new System.Drawing.Size(280, 82);
			this.listOffFirst.TabIndex = 9;
			this.listOffFirst.SelectedIndexChanged += new System.EventHandler(this.listOffFirst_SelectedIndexChanged);
			// 
			// labelPopup1
			// 
			this.labelPopup1.AutoSize = true;
			this.labelPopup1.Location = new System.Drawing.Point(17, 305);
			this.labelPopup1.Name = "labelPopup1";
			this.labelPopup1.Size = new System.Drawing.Size(200, 13);
			this.labelPopup1.Text = "Popup Text on first press (optional)";
			// 
			// textPopup1
			// 
			this.textPopup1.Location = new System.Drawing.Point(39, 321);
			this.textPopup1.Name = "textPopup1";
			this.textPopup1.Size = new System.Drawing.Size(250, 20);
			this.textPopup1.TabIndex = 10;
			// 
			// labelPopup2
			// 
			this.labelPopup2.AutoSize = true;
			this.labelPopup2.Location = new System.Drawing.Point(322, 305);
			this.labelPopup2.Name = "labelPopup2";
			this.labelPopup2.Size = new System.Drawing.Size(200, 13);
			this.labelPopup2.Text = "Popup Text on second press (optional)";
			// 
			// textPopup2
			// 
			this.textPopup2.Location = new System.Drawing.Point(325, 321);
			this.textPopup2.Name = "textPopup2";
			this.textPopup2.Size = new System.Drawing.Size(250, 20);
			this.textPopup2.TabIndex = 11;
			// 
			// KeyMapTogglerPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.labelPick);
			this.Controls.Add(this.mappedKeyControl1);
			this.Controls.Add(this.buttonAddOn);
			this.Controls.Add(this.buttonAddOff);
			this.Controls.Add(this.buttonRemove);
			this.Controls.Add(this.labelOnFirst);
			this.Controls.Add(this.listOnFirst);
			this.Controls.Add(this.labelOffFirst);
			this.Controls.Add(this.listOffFirst);
			this.Controls.Add(this.labelPopup1);
			this.Controls.Add(this.textPopup1);
			this.Controls.Add(this.labelPopup2);
			this.Controls.Add(this.textPopup2);
			this.Name = "KeyMapTogglerPage";
			this.Size = new System.Drawing.Size(615, 350);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Drop-down of the profile's WoW Macro Sets.
	/// </summary>
	public class WoWMacroSetPicker : UserControl
	{
		private IContainer components = null;
		private ComboBox comboItems;

		public WoWMacroSetPicker()
		{
			this.InitializeComponent();
			this.comboItems.SelectedIndexChanged += new EventHandler(this.comboItems_SelectedIndexChanged);
		}

		/// <summary>
		/// Refills the list from the profile and selects select; null selects nothing.
		/// </summary>
		public void RefreshWoWMacroSets(WoWMacroSet select)
		{
			this.comboItems.BeginUpdate();
			this.comboItems.SelectedIndex = -1;
			this.comboItems.Items.Clear();
			if (Program.ToolkitProfile != null && Program.ToolkitProfile.WoWMacroSets != null)
			{
				foreach (WoWMacroSet item in Program.ToolkitProfile.WoWMacroSets)
				{
					int i = this.comboItems.Items.Add(item);
					if (select != null && item == select)
						this.comboItems.SelectedIndex = i;
				}
			}
			this.comboItems.EndUpdate();
		}

		/// <summary>
		/// The chosen item, or null.
		/// </summary>
		[Browsable(false)]
		public WoWMacroSet SelectedWoWMacroSet
		{
			get { return this.comboItems.SelectedItem as WoWMacroSet; }
		}

		/// <summary>
		/// Raised whenever the selection changes, also while the list is refilled.
		/// </summary>
		public event EventHandler SelectedWoWMacroSetChanged;

		private void comboItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.SelectedWoWMacroSetChanged != null)
				this.SelectedWoWMacroSetChanged(this, e);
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
			this.comboItems = new ComboBox();
			this.SuspendLayout();
			// 
			// comboItems
			// 
			this.comboItems.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.comboItems.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboItems.FormattingEnabled = true;
			this.comboItems.Location = new Point(0, 0);
			this.comboItems.Name = "comboItems";
			this.comboItems.Size = new Size(150, 21);
			this.comboItems.TabIndex = 0;
			// 
			// WoWMacroSetPicker
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.comboItems);
			this.Name = "WoWMacroSetPicker";
			this.Size = new Size(150, 21);
			this.ResumeLayout(false);
		}
	}
}

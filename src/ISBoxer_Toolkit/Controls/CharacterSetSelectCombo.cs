using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Drop-down of the profile's Character Sets.
	/// </summary>
	public class CharacterSetSelectCombo : UserControl
	{
		private IContainer components = null;
		private ComboBox comboItems;

		public CharacterSetSelectCombo()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Refills the list from the profile and selects select; null selects nothing.
		/// </summary>
		public void RefreshCharacterSets(CharacterSet select)
		{
			this.comboItems.BeginUpdate();
			this.comboItems.SelectedIndex = -1;
			this.comboItems.Items.Clear();
			if (Program.ToolkitProfile != null && Program.ToolkitProfile.CharacterSets != null)
			{
				foreach (CharacterSet item in Program.ToolkitProfile.CharacterSets)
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
		public CharacterSet SelectedCharacterSet
		{
			get { return this.comboItems.SelectedItem as CharacterSet; }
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
			// CharacterSetSelectCombo
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.comboItems);
			this.Name = "CharacterSetSelectCombo";
			this.Size = new Size(150, 21);
			this.ResumeLayout(false);
		}
	}
}

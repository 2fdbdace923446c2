using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Drop-down of On, Off and Toggle.
	/// </summary>
	public class OnOffTogglePicker : UserControl
	{
		private IContainer components = null;
		private ComboBox comboValue;

		public OnOffTogglePicker()
		{
			this.InitializeComponent();
			foreach (OnOffToggle value in Enum.GetValues(typeof(OnOffToggle)))
				this.comboValue.Items.Add(value);
		}

		/// <summary>
		/// The chosen value; the first value of the list when nothing is chosen.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OnOffToggle SelectedValue
		{
			get
			{
				if (this.comboValue.SelectedItem == null)
					return (OnOffToggle)this.comboValue.Items[0];
				return (OnOffToggle)this.comboValue.SelectedItem;
			}
			set
			{
				this.comboValue.SelectedItem = value;
			}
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
			this.comboValue = new ComboBox();
			this.SuspendLayout();
			// 
			// comboValue
			// 
			this.comboValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.comboValue.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboValue.FormattingEnabled = true;
			this.comboValue.Location = new Point(0, 0);
			this.comboValue.Name = "comboValue";
			this.comboValue.Size = new Size(150, 21);
			this.comboValue.TabIndex = 0;
			// 
			// OnOffTogglePicker
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.comboValue);
			this.Name = "OnOffTogglePicker";
			this.Size = new Size(150, 21);
			this.ResumeLayout(false);
		}
	}
}

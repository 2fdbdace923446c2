using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Drop-down of the keyboard indicator lights (or none).
	/// </summary>
	public class IndicatorLightPicker : UserControl
	{
		private IContainer components = null;
		private ComboBox comboValue;

		public IndicatorLightPicker()
		{
			this.InitializeComponent();
			foreach (IndicatorLights value in Enum.GetValues(typeof(IndicatorLights)))
				this.comboValue.Items.Add(value);
		}

		/// <summary>
		/// The chosen value; the first value of the list when nothing is chosen.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IndicatorLights SelectedLight
		{
			get
			{
				if (this.comboValue.SelectedItem == null)
					return (IndicatorLights)this.comboValue.Items[0];
				return (IndicatorLights)this.comboValue.SelectedItem;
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
			// IndicatorLightPicker
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.comboValue);
			this.Name = "IndicatorLightPicker";
			this.Size = new Size(150, 21);
			this.ResumeLayout(false);
		}
	}
}

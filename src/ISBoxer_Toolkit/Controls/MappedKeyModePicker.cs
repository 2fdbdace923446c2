using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Drop-down of the Mapped Key modes. The Default entry, which follows the Key Map, is only
	/// offered after AddDefaultOption, and shows the mode it stands for.
	/// </summary>
	public class MappedKeyModePicker : UserControl
	{
		private IContainer components = null;
		private ComboBox comboMode;

		public MappedKeyModePicker()
		{
			this.InitializeComponent();
			foreach (MappedKeyMode mode in Enum.GetValues(typeof(MappedKeyMode)))
			{
				if (mode != MappedKeyMode.Default)
					this.comboMode.Items.Add(new ModeItem(mode, SplitWords(mode.ToString())));
			}
		}

		class ModeItem
		{
			public ModeItem(MappedKeyMode mode, string text)
			{
				this.Mode = mode;
				this.Text = text;
			}
			public MappedKeyMode Mode { get; private set; }
			public string Text { get; private set; }
			public override string ToString()
			{
				return this.Text;
			}
		}

		/// <summary>
		/// "OnPressAndRelease" gives "On Press And Release".
		/// </summary>
		static string SplitWords(string name)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < name.Length; i++)
			{
				if (i > 0 && char.IsUpper(name[i]))
					sb.Append(' ');
				sb.Append(name[i]);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Puts the Default entry first, showing the inherited mode; a second call replaces it.
		/// </summary>
		public void AddDefaultOption(MappedKeyMode inherited)
		{
			MappedKeyMode selected = this.SelectedValue;
			if (this.comboMode.Items.Count > 0 && ((ModeItem)this.comboMode.Items[0]).Mode == MappedKeyMode.Default)
				this.comboMode.Items.RemoveAt(0);
			this.comboMode.Items.Insert(0, new ModeItem(MappedKeyMode.Default, "Default (" + SplitWords(inherited.ToString()) + ")"));
			this.SelectedValue = selected;
		}

		/// <summary>
		/// The chosen mode; Default when nothing is chosen. Setting a mode that is not offered
		/// clears the selection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MappedKeyMode SelectedValue
		{
			get
			{
				ModeItem item = this.comboMode.SelectedItem as ModeItem;
				if (item == null)
					return MappedKeyMode.Default;
				return item.Mode;
			}
			set
			{
				for (int i = 0; i < this.comboMode.Items.Count; i++)
				{
					if (((ModeItem)this.comboMode.Items[i]).Mode == value)
					{
						this.comboMode.SelectedIndex = i;
						return;
					}
				}
				this.comboMode.SelectedIndex = -1;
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
			this.comboMode = new ComboBox();
			this.SuspendLayout();
			// 
			// comboMode
			// 
			this.comboMode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.comboMode.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboMode.FormattingEnabled = true;
			this.comboMode.Location = new Point(0, 0);
			this.comboMode.Name = "comboMode";
			this.comboMode.Size = new Size(150, 21);
			this.comboMode.TabIndex = 0;
			// 
			// MappedKeyModePicker
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.comboMode);
			this.Name = "MappedKeyModePicker";
			this.Size = new Size(150, 21);
			this.ResumeLayout(false);
		}
	}
}

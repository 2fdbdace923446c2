using System;
using System.ComponentModel;
using System.Text;

using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Drop-down of the Mapped Key modes. The Default entry, which follows the Key Map, is only
	/// offered after AddDefaultOption, and shows the mode it stands for.
	/// </summary>
	public class MappedKeyModePicker : ComboPicker
	{
		public MappedKeyModePicker()
		{
			foreach (MappedKeyMode mode in Enum.GetValues(typeof(MappedKeyMode)))
			{
				if (mode != MappedKeyMode.Default)
					this.comboItems.Items.Add(new ModeItem(mode, SplitWords(mode.ToString())));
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
			if (this.comboItems.Items.Count > 0 && ((ModeItem)this.comboItems.Items[0]).Mode == MappedKeyMode.Default)
				this.comboItems.Items.RemoveAt(0);
			this.comboItems.Items.Insert(0, new ModeItem(MappedKeyMode.Default, "Default (" + SplitWords(inherited.ToString()) + ")"));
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
				ModeItem item = this.comboItems.SelectedItem as ModeItem;
				if (item == null)
					return MappedKeyMode.Default;
				return item.Mode;
			}
			set
			{
				for (int i = 0; i < this.comboItems.Items.Count; i++)
				{
					if (((ModeItem)this.comboItems.Items[i]).Mode == value)
					{
						this.comboItems.SelectedIndex = i;
						return;
					}
				}
				this.comboItems.SelectedIndex = -1;
			}
		}
	}
}

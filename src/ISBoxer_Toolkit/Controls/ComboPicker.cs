using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Base of the pickers that are one drop-down list: of the profile's objects of one kind
	/// (RefreshItems), of the names of game settings sets (RefreshNames), or of the values of an
	/// enum (AddEnumValues).
	/// </summary>
	public class ComboPicker : UserControl
	{
		private IContainer components = null;
		protected ComboBox comboItems;

		public ComboPicker()
		{
			this.InitializeComponent();
			this.comboItems.SelectedIndexChanged += new EventHandler(this.comboItems_SelectedIndexChanged);
		}

		/// <summary>
		/// Fills the list with the values of enumType.
		/// </summary>
		protected void AddEnumValues(Type enumType)
		{
			foreach (object value in Enum.GetValues(enumType))
				this.comboItems.Items.Add(value);
		}

		/// <summary>
		/// Refills the list with items (none when null) and selects select; null selects nothing.
		/// </summary>
		protected void RefreshItems(IEnumerable items, object select)
		{
			this.RefreshItems(items, delegate(object item) { return select != null && item == select; });
		}

		/// <summary>
		/// Refills the list with the names of sets (none when null), sorted ignoring case, and
		/// selects the one named select, ignoring case; null or an unknown name selects nothing.
		/// </summary>
		protected void RefreshNames(Dictionary<string, Set> sets, string select)
		{
			List<string> names = null;
			if (sets != null)
			{
				names = new List<string>(sets.Keys);
				names.Sort(StringComparer.InvariantCultureIgnoreCase);
			}
			this.RefreshItems(names, delegate(object name) { return ((string)name).Equals(select, StringComparison.InvariantCultureIgnoreCase); });
		}

		/// <summary>
		/// Refills the list with items (none when null) and selects the last one isSelected takes.
		/// </summary>
		private void RefreshItems(IEnumerable items, Predicate<object> isSelected)
		{
			this.comboItems.BeginUpdate();
			this.comboItems.SelectedIndex = -1;
			this.comboItems.Items.Clear();
			if (items != null)
			{
				foreach (object item in items)
				{
					int i = this.comboItems.Items.Add(item);
					if (isSelected(item))
						this.comboItems.SelectedIndex = i;
				}
			}
			this.comboItems.EndUpdate();
		}

		/// <summary>
		/// The set in sets named by the chosen item, or null.
		/// </summary>
		protected Set SelectedSet(Dictionary<string, Set> sets)
		{
			string name = this.comboItems.SelectedItem as string;
			if (name == null)
				return null;
			Set set;
			if (sets == null || !sets.TryGetValue(name, out set))
				return null;
			return set;
		}

		/// <summary>
		/// The chosen item, or null.
		/// </summary>
		protected object SelectedItem
		{
			get { return this.comboItems.SelectedItem; }
			set { this.comboItems.SelectedItem = value; }
		}

		/// <summary>
		/// The chosen item; the first item of the list when nothing is chosen.
		/// </summary>
		protected object SelectedItemOrFirst
		{
			get
			{
				if (this.comboItems.SelectedItem == null)
					return this.comboItems.Items[0];
				return this.comboItems.SelectedItem;
			}
		}

		/// <summary>
		/// Called whenever the selection changes, also while the list is refilled.
		/// </summary>
		protected virtual void OnSelectedItemChanged(EventArgs e)
		{
		}

		private void comboItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.OnSelectedItemChanged(e);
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
			// ComboPicker
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.comboItems);
			this.Name = this.GetType().Name;
			this.Size = new Size(150, 21);
			this.ResumeLayout(false);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
	/// <summary>
	/// Fills the combo boxes in which an action names one of the profile's objects.
	/// </summary>
	static class NamedCombo
	{
		/// <summary>
		/// Lists the objects by name and selects the one named select (ignoring case). A stored name
		/// that is not in the list is kept as typed text.
		/// </summary>
		public static void Refresh(ComboBox combo, IEnumerable<INamed> items, string select)
		{
			combo.Items.Clear();
			bool found = false;
			if (items != null)
			{
				foreach (INamed item in items)
				{
					int idx = combo.Items.Add(item.Name);
					if (!found && !string.IsNullOrEmpty(select) && select.Equals(item.Name, StringComparison.InvariantCultureIgnoreCase))
					{
						found = true;
						combo.SelectedIndex = idx;
					}
				}
			}
			if (!found)
				combo.Text = select ?? string.Empty;
		}
	}
}

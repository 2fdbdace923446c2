using System.ComponentModel;

using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Drop-down of On, Off and Toggle.
	/// </summary>
	public class OnOffTogglePicker : ComboPicker
	{
		public OnOffTogglePicker()
		{
			this.AddEnumValues(typeof(OnOffToggle));
		}

		/// <summary>
		/// The chosen value; the first value of the list when nothing is chosen.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OnOffToggle SelectedValue
		{
			get { return (OnOffToggle)this.SelectedItemOrFirst; }
			set { this.SelectedItem = value; }
		}
	}
}

using System.ComponentModel;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Drop-down of the keyboard indicator lights (or none).
	/// </summary>
	public class IndicatorLightPicker : ComboPicker
	{
		public IndicatorLightPicker()
		{
			this.AddEnumValues(typeof(IndicatorLights));
		}

		/// <summary>
		/// The chosen value; the first value of the list when nothing is chosen.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IndicatorLights SelectedLight
		{
			get { return (IndicatorLights)this.SelectedItemOrFirst; }
			set { this.SelectedItem = value; }
		}
	}
}

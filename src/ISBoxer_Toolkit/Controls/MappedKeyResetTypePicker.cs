using System.ComponentModel;

using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Drop-down of the ways a Mapped Key's steps are reset.
	/// </summary>
	public class MappedKeyResetTypePicker : ComboPicker
	{
		public MappedKeyResetTypePicker()
		{
			this.AddEnumValues(typeof(MappedKeyResetType));
		}

		/// <summary>
		/// The chosen value; the first value of the list when nothing is chosen.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MappedKeyResetType SelectedValue
		{
			get { return (MappedKeyResetType)this.SelectedItemOrFirst; }
			set { this.SelectedItem = value; }
		}
	}
}

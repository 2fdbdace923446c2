using System;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Forms
{
	/// <summary>
	/// The hotkey picker for a plain key combination (Ctrl, Shift and Alt without left or right):
	/// FullHotkeyPicker with the right-hand modifiers hidden, giving an ISKeyCombo.
	/// </summary>
	public class HotkeyPicker : FullHotkeyPicker
	{
		public HotkeyPicker(ISKeyCombo combo)
			: base(combo == null ? null : new FullISKeyCombo(combo), false)
		{
		}

		/// <summary>
		/// The combination picked, built fresh from the controls on each read
		/// </summary>
		public new ISKeyCombo KeyCombo
		{
			get
			{
				return new ISKeyCombo(base.KeyCombo);
			}
		}
	}
}

using System;
using System.ComponentModel;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Shows a Mapped Key reference. The "&lt;" button lists the profile's Key Maps and their
	/// Mapped Keys to pick from; a reference can also be dropped on the box. Unless
	/// AlwaysIncludeMappedKey is set, a Key Map alone can be picked.
	/// </summary>
	public class MiniMappedKeyControl : MiniPickerControl
	{
		public MiniMappedKeyControl()
		{
			this.MappedKey = null;
		}

		/// <summary>
		/// When true, only Mapped Keys can be picked; when false, a Key Map alone can be too.
		/// </summary>
		public bool AlwaysIncludeMappedKey { get; set; }

		private MappedKeyLooseRef _MappedKey;
		/// <summary>
		/// The reference shown. It is never null: a null value becomes an empty reference.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MappedKeyLooseRef MappedKey
		{
			get { return this._MappedKey; }
			set
			{
				this._MappedKey = value ?? new MappedKeyLooseRef();
				this.UpdateText();
			}
		}

		/// <summary>
		/// Raised when the user picks or drops a reference.
		/// </summary>
		public event EventHandler MappedKeyChanged;

		private void UpdateText()
		{
			if (this._MappedKey.KeyMap == null)
				this.textValue.Text = string.Empty;
			else
				this.textValue.Text = this._MappedKey.ToStringMaybeNoMappedKey();
		}

		private void Pick(KeyMap km, MappedKey mk)
		{
			this._MappedKey = new MappedKeyLooseRef() { KeyMap = km };
			if (mk != null)
				this._MappedKey.MappedKey = mk;
			this.UpdateText();
			if (this.MappedKeyChanged != null)
				this.MappedKeyChanged(this, EventArgs.Empty);
		}

		protected override void FillMenu(ToolStripItemCollection items)
		{
			if (Program.ToolkitProfile != null && Program.ToolkitProfile.KeyMaps != null)
			{
				foreach (KeyMap km in Program.ToolkitProfile.KeyMaps)
				{
					KeyMap keymap = km;
					ToolStripMenuItem item = new ToolStripMenuItem(keymap.ToString());
					if (!this.AlwaysIncludeMappedKey)
					{
						item.DropDownItems.Add("(this Key Map)", null, delegate { this.Pick(keymap, null); });
						item.DropDownItems.Add(new ToolStripSeparator());
					}
					if (keymap.Mappings != null)
					{
						foreach (MappedKey mk in keymap.Mappings)
						{
							MappedKey mappedkey = mk;
							item.DropDownItems.Add(mappedkey.ToString(), null, delegate { this.Pick(keymap, mappedkey); });
						}
					}
					items.Add(item);
				}
			}
		}

		protected override Type DropType
		{
			get { return typeof(MappedKeyLooseRef); }
		}

		protected override void OnDropped(object dropped)
		{
			MappedKeyLooseRef mklr = (MappedKeyLooseRef)dropped;
			this.Pick(mklr.KeyMap, mklr.MappedKey);
		}
	}
}

using System;
using System.ComponentModel;
using System.Drawing;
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
	public class MiniMappedKeyControl : UserControl
	{
		private IContainer components = null;
		private TextBox textMappedKey;
		private Button buttonPicker;
		private ContextMenuStrip menuPicker;

		public MiniMappedKeyControl()
		{
			this.InitializeComponent();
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
				this.textMappedKey.Text = string.Empty;
			else
				this.textMappedKey.Text = this._MappedKey.ToStringMaybeNoMappedKey();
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

		private void buttonPicker_Click(object sender, EventArgs e)
		{
			this.menuPicker.Items.Clear();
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
					this.menuPicker.Items.Add(item);
				}
			}
			this.menuPicker.Show(this.buttonPicker, new Point(0, this.buttonPicker.Height));
		}

		private void textMappedKey_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(MappedKeyLooseRef)))
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.None;
		}

		private void textMappedKey_DragDrop(object sender, DragEventArgs e)
		{
			MappedKeyLooseRef mklr = e.Data.GetData(typeof(MappedKeyLooseRef)) as MappedKeyLooseRef;
			if (mklr == null)
				return;
			this.Pick(mklr.KeyMap, mklr.MappedKey);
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
			this.components = new Container();
			this.textMappedKey = new TextBox();
			this.buttonPicker = new Button();
			this.menuPicker = new ContextMenuStrip(this.components);
			this.SuspendLayout();
			// 
			// textMappedKey
			// 
			this.textMappedKey.AllowDrop = true;
			this.textMappedKey.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.textMappedKey.Location = new Point(0, 0);
			this.textMappedKey.Name = "textMappedKey";
			this.textMappedKey.ReadOnly = true;
			this.textMappedKey.Size = new Size(138, 20);
			this.textMappedKey.TabIndex = 0;
			this.textMappedKey.DragDrop += new DragEventHandler(this.textMappedKey_DragDrop);
			this.textMappedKey.DragEnter += new DragEventHandler(this.textMappedKey_DragEnter);
			// 
			// buttonPicker
			// 
			this.buttonPicker.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonPicker.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.buttonPicker.Location = new Point(118, 3);
			this.buttonPicker.Name = "buttonPicker";
			this.buttonPicker.Size = new Size(17, 14);
			this.buttonPicker.TabIndex = 1;
			this.buttonPicker.Text = "<";
			this.buttonPicker.TextAlign = ContentAlignment.TopCenter;
			this.buttonPicker.UseVisualStyleBackColor = true;
			this.buttonPicker.Click += new EventHandler(this.buttonPicker_Click);
			// 
			// MiniMappedKeyControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.buttonPicker);
			this.Controls.Add(this.textMappedKey);
			this.Name = "MiniMappedKeyControl";
			this.Size = new Size(138, 19);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

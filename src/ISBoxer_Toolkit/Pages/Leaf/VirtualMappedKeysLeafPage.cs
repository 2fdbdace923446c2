/*
 * A ListBox holds VirtualMappedKey objects. Selecting one loads its From and To Mapped Keys into
 * two editor controls, and edits in either editor are written straight into the selected object,
 * after which its row is redrawn. The loading flag keeps these two directions apart: while
 * controls or the selection are being set by code, change events write nothing. The
 * VirtualMappedKeys property rebuilds the list from new objects made from a given list and reads
 * back the non-empty entries; ResetChanges and ApplyChanges pass it to and from Owner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Controls;

namespace ISBoxer_Toolkit.Pages.Leaf
{
	/// <summary>
	/// Lists the Virtual Mapped Keys of one Character or Character Set: each turns one Mapped Key
	/// into another for that owner. The list holds copies; nothing reaches the owner until
	/// ApplyChanges or Finish.
	/// </summary>
	public class VirtualMappedKeysLeafPage : EditorPageBase
	{
		private IContainer components;
		private Label labelVirtualMappedKeys;
		private ListBox listVirtualMappedKeys;
		private Button buttonAdd;
		private Button buttonRemove;
		private Label labelFrom;
		private MiniMappedKeyControl mappedKeyFrom;
		private Label labelTo;
		private MiniMappedKeyControl mappedKeyTo;

		/// <summary>
		/// True while the selected entry is being loaded into the two Mapped Key controls, so that
		/// loading does not write back into it.
		/// </summary>
		private bool loading;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IVirtualMappedKeys Owner { get; private set; }

		/// <summary>
		/// Used where the page is part of another page; SetCharacter gives it its owner.
		/// </summary>
		public VirtualMappedKeysLeafPage()
		{
			InitializeComponent();
			labelVirtualMappedKeys.Text = Localizers.Terms.VirtualMappedKeys;
			AllowDrop = true;
			mappedKeyFrom.MappedKeyChanged += new EventHandler(mappedKey_MappedKeyChanged);
			mappedKeyTo.MappedKeyChanged += new EventHandler(mappedKey_MappedKeyChanged);
			// With nothing selected yet, the editors and Remove start disabled and empty.
			UpdateEditors();
		}

		public VirtualMappedKeysLeafPage(Character character)
			: this()
		{
			AddUndoApplyMenu();
			SetCharacter(character);
		}

		public void SetCharacter(IVirtualMappedKeys owner)
		{
			Owner = owner;
			ResetChanges();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<VirtualMappedKey> VirtualMappedKeys
		{
			get
			{
				List<VirtualMappedKey> list = new List<VirtualMappedKey>();
				foreach (VirtualMappedKey vmk in listVirtualMappedKeys.Items)
				{
					// An entry without a source Mapped Key does nothing, so it is not stored.
					if (vmk.IsEmpty) continue;
					list.Add(vmk);
				}
				return list;
			}
			set
			{
				listVirtualMappedKeys.Items.Clear();
				if (value != null)
				{
					foreach (VirtualMappedKey vmk in value)
					{
						listVirtualMappedKeys.Items.Add(new VirtualMappedKey(vmk));
					}
				}
				// After a rebuild nothing is selected, so the editors are disabled and cleared.
				UpdateEditors();
			}
		}

		static string Describe(MappedKeyLooseRef mklr)
		{
			// For example, a key map "Combat" with a Mapped Key "Attack" reads "Combat: Attack"; a
			// null reference or an empty key map name reads "<NONE>".
			if (mklr == null || string.IsNullOrEmpty(mklr.KeyMapString))
				return "<NONE>";
			return mklr.KeyMapString + ": " + mklr.MappedKeyString;
		}

		void listVirtualMappedKeys_Format(object sender, ListControlConvertEventArgs e)
		{
			VirtualMappedKey vmk = e.ListItem as VirtualMappedKey;
			if (vmk == null) return;
			// A new entry shows "<NONE> -> <NONE>".
			e.Value = Describe(vmk.FromMappedKey) + " -> " + Describe(vmk.ToMappedKey);
		}

		void UpdateEditors()
		{
			VirtualMappedKey vmk = listVirtualMappedKeys.SelectedItem as VirtualMappedKey;
			loading = true;
			// The editors and Remove are enabled only while an entry is selected.
			mappedKeyFrom.Enabled = mappedKeyTo.Enabled = buttonRemove.Enabled = vmk != null;
			mappedKeyFrom.MappedKey = vmk == null ? null : vmk.FromMappedKey;
			mappedKeyTo.MappedKey = vmk == null ? null : vmk.ToMappedKey;
			loading = false;
		}

		void listVirtualMappedKeys_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateEditors();
		}

		void mappedKey_MappedKeyChanged(object sender, EventArgs e)
		{
			if (loading) return;
			// The index is taken first because the entry is put back at that same index and
			// reselected below.
			int index = listVirtualMappedKeys.SelectedIndex;
			VirtualMappedKey vmk = listVirtualMappedKeys.SelectedItem as VirtualMappedKey;
			if (vmk == null) return;
			// Both sides are rewritten on any change, each wrapped in a new MappedKeyLooseRef, or
			// set to null when its editor is empty.
			vmk.FromMappedKey = mappedKeyFrom.MappedKey == null ? null : new MappedKeyLooseRef(mappedKeyFrom.MappedKey);
			vmk.ToMappedKey = mappedKeyTo.MappedKey == null ? null : new MappedKeyLooseRef(mappedKeyTo.MappedKey);
			// Setting the item again makes the list show the new text.
			loading = true;
			listVirtualMappedKeys.Items[index] = vmk;
			// The flag stays set so that change events raised while the row is replaced and
			// reselected write nothing.
			listVirtualMappedKeys.SelectedIndex = index;
			loading = false;
		}

		void buttonAdd_Click(object sender, EventArgs e)
		{
			// The blank entry is appended and selected so its editors open at once; it is not
			// stored unless it gets a source.
			listVirtualMappedKeys.SelectedIndex = listVirtualMappedKeys.Items.Add(new VirtualMappedKey());
		}

		void buttonRemove_Click(object sender, EventArgs e)
		{
			int index = listVirtualMappedKeys.SelectedIndex;
			// With no selection there is nothing to remove.
			if (index < 0) return;
			listVirtualMappedKeys.Items.RemoveAt(index);
			// The editors reload from whatever is now selected and are disabled if nothing is.
			UpdateEditors();
		}

		protected override void OnDragEnter(DragEventArgs e)
		{
			base.OnDragEnter(e);
			// Only MappedKeyLooseRef data is accepted as a drop.
			e.Effect = e.Data.GetDataPresent(typeof(MappedKeyLooseRef)) ? DragDropEffects.Copy : DragDropEffects.None;
		}

		/// <summary>
		/// A Mapped Key dragged from a tree becomes the source of a new entry.
		/// </summary>
		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);
			MappedKeyLooseRef mklr = e.Data.GetData(typeof(MappedKeyLooseRef)) as MappedKeyLooseRef;
			if (mklr == null) return;
			// The target side is left empty, and the new entry is selected so it can be filled in.
			listVirtualMappedKeys.SelectedIndex = listVirtualMappedKeys.Items.Add(new VirtualMappedKey() { FromMappedKey = new MappedKeyLooseRef(mklr) });
		}

		public override void ResetChanges()
		{
			VirtualMappedKeys = Owner == null ? null : Owner.VirtualMappedKeys;
		}

		public override void ApplyChanges()
		{
			// Without an owner nothing is written.
			if (Owner == null) return;
			Owner.VirtualMappedKeys = VirtualMappedKeys;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The list is anchored on all sides and the editors to the bottom, so the list takes any
		/// extra height; its Format event supplies each row's text.
		/// </summary>
		private void InitializeComponent()
		{
			labelVirtualMappedKeys = new Label();
			listVirtualMappedKeys = new ListBox();
			buttonAdd = new Button();
			buttonRemove = new Button();
			labelFrom = new Label();
			mappedKeyFrom = new MiniMappedKeyControl();
			labelTo = new Label();
			mappedKeyTo = new MiniMappedKeyControl();
			SuspendLayout();

			labelVirtualMappedKeys.AutoSize = true;
			labelVirtualMappedKeys.Location = new Point(3, 8);
			labelVirtualMappedKeys.Name = "labelVirtualMappedKeys";
			labelVirtualMappedKeys.TabIndex = 0;
			labelVirtualMappedKeys.Text = "Virtual Mapped Keys";

			buttonAdd.Location = new Point(150, 3);
			buttonAdd.Name = "buttonAdd";
			buttonAdd.Size = new Size(75, 23);
			buttonAdd.TabIndex = 1;
			buttonAdd.Text = "Add";
			buttonAdd.UseVisualStyleBackColor = true;
			buttonAdd.Click += new EventHandler(buttonAdd_Click);

			buttonRemove.Location = new Point(231, 3);
			buttonRemove.Name = "buttonRemove";
			buttonRemove.Size = new Size(75, 23);
			buttonRemove.TabIndex = 2;
			buttonRemove.Text = "Remove";
			buttonRemove.UseVisualStyleBackColor = true;
			buttonRemove.Click += new EventHandler(buttonRemove_Click);

			listVirtualMappedKeys.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			listVirtualMappedKeys.FormattingEnabled = true;
			listVirtualMappedKeys.IntegralHeight = false;
			listVirtualMappedKeys.Location = new Point(3, 32);
			listVirtualMappedKeys.Name = "listVirtualMappedKeys";
			listVirtualMappedKeys.Size = new Size(494, 180);
			listVirtualMappedKeys.TabIndex = 3;
			listVirtualMappedKeys.Format += new ListControlConvertEventHandler(listVirtualMappedKeys_Format);
			listVirtualMappedKeys.SelectedIndexChanged += new EventHandler(listVirtualMappedKeys_SelectedIndexChanged);

			labelFrom.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			labelFrom.AutoSize = true;
			labelFrom.Location = new Point(3, 222);
			labelFrom.Name = "labelFrom";
			labelFrom.TabIndex = 4;
			labelFrom.Text = "When this Mapped Key is used";

			mappedKeyFrom.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			mappedKeyFrom.AlwaysIncludeMappedKey = false;
			mappedKeyFrom.Location = new Point(3, 238);
			mappedKeyFrom.Name = "mappedKeyFrom";
			mappedKeyFrom.Size = new Size(494, 24);
			mappedKeyFrom.TabIndex = 5;

			labelTo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			labelTo.AutoSize = true;
			labelTo.Location = new Point(3, 266);
			labelTo.Name = "labelTo";
			labelTo.TabIndex = 6;
			labelTo.Text = "Use this Mapped Key instead";

			mappedKeyTo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			mappedKeyTo.AlwaysIncludeMappedKey = false;
			mappedKeyTo.Location = new Point(3, 282);
			mappedKeyTo.Name = "mappedKeyTo";
			mappedKeyTo.Size = new Size(494, 24);
			mappedKeyTo.TabIndex = 7;

			AutoScaleDimensions = new SizeF(6F, 13F);
			Controls.Add(mappedKeyTo);
			Controls.Add(labelTo);
			Controls.Add(mappedKeyFrom);
			Controls.Add(labelFrom);
			Controls.Add(listVirtualMappedKeys);
			Controls.Add(buttonRemove);
			Controls.Add(buttonAdd);
			Controls.Add(labelVirtualMappedKeys);
			Name = "VirtualMappedKeysLeafPage";
			Size = new Size(500, 310);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}

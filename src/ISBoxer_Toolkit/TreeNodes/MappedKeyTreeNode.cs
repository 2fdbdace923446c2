/*
 * Shows one mapped key of a key map as a tree node that has no editable page. The node offers
 * copying, deleting and clipboard export from a context menu. Each change is made to the key map's
 * Mappings list first, and the tree is updated after it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.TreeNodes
{
	public class MappedKeyTreeNode : ISBoxerTreeNode
	{
		public MappedKey MappedKey { get; private set; }
		public KeyMap KeyMap { get; private set; }

		public MappedKeyTreeNode(IPropertyTreePanel panel, KeyMap keymap, MappedKey mappedkey)
			: base(panel)
		{
			this.KeyMap = keymap;
			this.MappedKey = mappedkey;
			// The label is the key's name, followed by the combo in parentheses only when the
			// combo is set and valid.
			this.Text = MappedKey.Name;
			if (!ISKeyCombo.IsNullOrInvalid(mappedkey.Combo))
				this.Text += " (" + mappedkey.Combo.ToString() + ")";
		}

		public override ISBoxerPageBase GetPage()
		{
			return new DefaultPage() { Message = DefaultPage.NoProperties + " This item is shown here so that it can be dragged to a selected Key Map to copy this Mapped Key to that Key Map." };
		}

		/// <summary>
		/// The getter builds a new menu on each access, wired to this node's handlers.
		/// </summary>
		public override ContextMenuStrip ContextMenuStrip
		{
			get
			{
				var cm = new ContextMenuStrip();
				cm.Items.Add("Make Copy", null, OnCopy);
				cm.Items.Add("Delete (Del)", null, OnDelete);
				cm.Items.Add("-");
				cm.Items.Add("Copy Mapped Key to Clipboard", null, OnCopyToClipboard);
				return cm;
			}
			set
			{
				base.ContextMenuStrip = value;
			}
		}
		void OnCopyToClipboard(object sender, EventArgs e)
		{
			// Nothing is copied unless the main page reports that its current page is finished.
			if (!Program.MainForm.MainPage.FinishCurrentPage())
			{
				MessageBox.Show("Please finish up on the current page before exporting.");
				return;
			}
			System.Windows.Forms.Clipboard.SetText(Utils.Box.BoxObject(this.MappedKey).Serialize());
		}
		void OnCopy(object sender, EventArgs e)
		{
			// The copy is abandoned without a message if the panel's current page cannot be
			// finished.
			if (!this.PropertyTreePanel.FinishCurrentPage())
				return;

			var mappedkey = new MappedKey(this.MappedKey);
			mappedkey.Name = "Copy of " + this.MappedKey.Name;
			// The new key is added to the model before its node is created under the parent key
			// map node, whose returned node then starts a label edit.
			this.KeyMap.Mappings.Add(mappedkey);
			(this.Parent as KeyMapTreeNode).AddMappedKey(mappedkey)
				.BeginEdit();
		}
		void OnRename(object sender, EventArgs e)
		{
			this.Text = MappedKey.Name;
			this.BeginEdit();
		}
		void OnDelete(object sender, EventArgs e)
		{
			// The tree node is removed only when OnDelete confirms and has already taken the key
			// out of Mappings.
			if(this.OnDelete())
				this.Remove();
		}
		public override object GetObject()
		{
			// Pairs the key with the key map it belongs to, so whoever receives this object knows
			// its source map.
			var ml = new MappedKeyLooseRef();
			ml.KeyMap = this.KeyMap;
			ml.MappedKey = this.MappedKey;
			return ml;
		}
		public override bool OnDelete()
		{
			if (MessageBox.Show("Are you sure you want to delete the Mapped Key '" + this.MappedKey.Name + "'?", "Please confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				this.KeyMap.Mappings.Remove(this.MappedKey);
				return true;
			}
			return false;
		}

		public override void PreBeginEditLabel()
		{
		}
		public override bool OnEditLabel(string newtext)
		{
			// Rejects a name held by a different key in the same map; keeping the key's own
			// current name is allowed.
			var keymap = this.KeyMap.FindMappedKey(newtext);
			if (keymap != null && keymap != this.MappedKey)
				return false;
			this.MappedKey.Name = newtext;
			if (!ISKeyCombo.IsNullOrInvalid(this.MappedKey.Combo))
				this.Text += " (" + this.MappedKey.Combo.ToString() + ")";
			return true;
		}

		public override string ToString()
		{
			return MappedKey.Name;
		}
		public override bool Editable
		{
			get
			{
				return false;
			}
		}
	}
}

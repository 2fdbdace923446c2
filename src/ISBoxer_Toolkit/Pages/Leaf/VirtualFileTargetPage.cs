/*
 * Edits one VirtualFileTarget's Filename through a single text box. ResetChanges copies the stored
 * name into the box and ApplyChanges writes it back. A context menu runs either one on demand, and
 * Finish refuses an empty name before applying.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;
using Localizers = ISBoxer_Toolkit.Localizers;

namespace ISBoxer_Toolkit.Pages.Leaf
{
	public partial class VirtualFileTargetPage : ISBoxerPageBase
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VirtualFileTarget VirtualFileTarget
		{
			get;
			private set;
		}
		public VirtualFileTargetPage(VirtualFileTarget vtarget)
		{
			VirtualFileTarget = vtarget;

			InitializeComponent();

			// Must follow InitializeComponent, because it fills textBox1, which does not exist
			// before then.
			ResetChanges();
			ContextMenuStrip cms = new ContextMenuStrip();
			cms.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
			cms.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);
			this.ContextMenuStrip = cms;
			// The menu is created here rather than by the designer, so it is disposed together
			// with the page.
			this.Disposed += (s, e) => cms.Dispose();
		}

		public override void ResetChanges()
		{
			textBox1.Text = VirtualFileTarget.Filename;
		}
		public override void ApplyChanges()
		{
			VirtualFileTarget.Filename = textBox1.Text;
		}

		/// <summary>
		/// Returns false and keeps the old name when the box is empty.
		/// </summary>
		public override bool Finish()
		{
			if (string.IsNullOrEmpty(textBox1.Text))
			{
				MessageBox.Show("'Virtualize as' may not be empty");
				return false;
			}
			ApplyChanges();
			return true;
		}

		private void OnUndo(object sender, EventArgs e)
		{
			ResetChanges();
		}
		private void OnApply(object sender, EventArgs e)
		{
			ApplyChanges();
		}
	}
}

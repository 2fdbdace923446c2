using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// A rich text box that can hold links whose target differs from the text shown. A click on
	/// such a link raises LinkClicked with "text#target" as the link text.
	/// </summary>
	public class RichTextBoxEx : RichTextBox
	{
		/// <summary>
		/// A link put in by InsertLink: where its text starts, how long it is, and its target.
		/// </summary>
		class Link
		{
			public int Start;
			public int Length;
			public string Text;
			public string Hyperlink;
		}

		private List<Link> Links = new List<Link>();

		/// <summary>
		/// Replacing the whole text drops the links put in before.
		/// </summary>
		public override string Text
		{
			get { return base.Text; }
			set
			{
				this.Links.Clear();
				base.Text = value;
			}
		}

		/// <summary>
		/// Inserts text at position, shown as a link (blue, underlined) that leads to hyperlink.
		/// </summary>
		public void InsertLink(string text, string hyperlink, int position)
		{
			if (position < 0 || position > this.TextLength)
				position = this.TextLength;

			// Links after the insertion point move along with their text.
			foreach (Link l in this.Links)
			{
				if (l.Start >= position)
					l.Start += text.Length;
			}

			bool readOnly = this.ReadOnly;
			this.ReadOnly = false;
			this.Select(position, 0);
			this.SelectedText = text;
			this.Select(position, text.Length);
			this.SelectionColor = Color.Blue;
			this.SelectionFont = new Font(this.Font, FontStyle.Underline);
			this.Select(position + text.Length, 0);
			this.ReadOnly = readOnly;

			this.Links.Add(new Link() { Start = position, Length = text.Length, Text = text, Hyperlink = hyperlink });
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (e.Button != MouseButtons.Left)
				return;
			int index = this.GetCharIndexFromPosition(e.Location);
			foreach (Link l in this.Links)
			{
				if (index >= l.Start && index < l.Start + l.Length)
				{
					this.OnLinkClicked(new LinkClickedEventArgs(l.Text + "#" + l.Hyperlink));
					return;
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int index = this.GetCharIndexFromPosition(e.Location);
			Cursor cursor = Cursors.IBeam;
			foreach (Link l in this.Links)
			{
				if (index >= l.Start && index < l.Start + l.Length)
				{
					cursor = Cursors.Hand;
					break;
				}
			}
			if (this.Cursor != cursor)
				this.Cursor = cursor;
		}
	}
}

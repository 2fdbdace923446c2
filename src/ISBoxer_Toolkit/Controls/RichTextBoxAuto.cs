using System.Diagnostics;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// A rich text box for descriptions that opens the web links found in its text when they are
	/// clicked.
	/// </summary>
	public class RichTextBoxAuto : RichTextBox
	{
		public RichTextBoxAuto()
		{
			this.DetectUrls = true;
		}

		protected override void OnLinkClicked(LinkClickedEventArgs e)
		{
			base.OnLinkClicked(e);
			Process.Start(e.LinkText);
		}
	}
}

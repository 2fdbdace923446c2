/*
 * Shows and edits the toolkit-wide settings and also offers static commands to open and save the
 * profile file. The constructor fills the language combo and then calls ResetChanges, which copies
 * the program's current settings into the controls. ApplyChanges writes them back, and Finish
 * calls it only after the base class allows the page to finish. A language choice takes effect at
 * once through SelectLocalizer instead of waiting for ApplyChanges. RefreshLanguages detaches the
 * combo's change handler while it fills the list, so refilling never triggers a tree reset.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

using ISBoxer_Toolkit.Forms;

namespace ISBoxer_Toolkit.Pages
{
	public partial class ToolkitOptionsPage : ISBoxerPageBase
	{
		public ToolkitOptionsPage()
		{
			InitializeComponent();
			// Localizers are looked up before the preferred one is read and the combo is filled
			// from the available list.
			Localizers.Instance.GetAvailableLocalizers();
			Localizer preferred = Localizers.Instance.Preferred_Localizer;
			RefreshLanguages(preferred);
			this.ResetChanges();
		}

		private void RefreshLanguages(Localizer select)
		{
			RefreshLanguages(Localizers.Instance.AvailableLocalizers, select);
		}

		/// <summary>
		/// Index 0 is always "&lt;Default&gt;", and each localizer follows it in list order. The
		/// handler is detached so that Clear and setting SelectedIndex do not call SelectLocalizer
		/// and rebuild the tree. If select is null or not found with ==, "&lt;Default&gt;" is
		/// selected.
		/// </summary>
		private void RefreshLanguages(List<Localizer> list, Localizer select)
		{
			comboLanguage.SelectedIndexChanged -= comboLanguage_SelectedIndexChanged;
			comboLanguage.Items.Clear();

			int iDefault = comboLanguage.Items.Add("<Default>");

			bool bFound = false;

			foreach (Localizer loc in list)
			{
				int i = comboLanguage.Items.Add(loc);
				if (loc == select)
				{
					comboLanguage.SelectedIndex = i;
					bFound = true;
				}
			}

			if (!bFound)
			{
				comboLanguage.SelectedIndex = iDefault;
			}
			comboLanguage.SelectedIndexChanged += comboLanguage_SelectedIndexChanged;
		}

		private void axBrowser_NewWindow3(ref object ppDisp, ref bool Cancel, uint dwFlags, string bstrUrlContext, string bstrUrl)
		{

		}

		private void webBrowser1_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
		}

		public override void ResetChanges()
		{
			// The path box is read-only, so buttonBrowse_Click is the only way this value changes.
			textISPath.Text = Program.ISPath;
			checkAutoSave.Checked = Program.SaveOnExit;

			// With no profile loaded, textBox1 keeps whatever text it already had.
			if (null != Program.ToolkitProfile)
			{
				textBox1.Text = Program.ToolkitProfile.Filename;
			}

			checkUseIS64.Checked = Program.GlobalSettings.UseInnerSpace64;
		}

		/// <summary>
		/// Only these three settings are written back; the language preference was already stored
		/// when it was chosen.
		/// </summary>
		public override void ApplyChanges()
		{
			Program.GlobalSettings.UseInnerSpace64 = checkUseIS64.Checked;
			Program.ISPath = textISPath.Text;
			Program.SaveOnExit = checkAutoSave.Checked;
		}

		public override bool Finish()
		{
			if (!base.Finish())
			{
				return false;
			}

			this.ApplyChanges();
			return true;
		}

		public static void Open()
		{
			OpenFileDialog od = new OpenFileDialog();
			od.DefaultExt = "xml";
			od.Filter = "XML files|*.xml;*.XML|All Files|*.*";
			od.RestoreDirectory = true;

			// A cancelled dialog or an empty file name leaves the current profile and the tree
			// untouched.
			if (od.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(od.FileName))
			{
				// The current page is cleared before the new profile replaces the old one, and the
				// tree is rebuilt after loading. Auto-save is switched off for the newly opened
				// file.
				Program.MainForm.MainPage.ClearCurrentPage();
				Program.LoadToolkitProfile(od.FileName);
				Program.SaveOnExit = false;

				Program.MainForm.MainPage.ResetTree();
			}
		}

		public static void Save(bool fromexport)
		{
			// If the open page cannot finish, nothing is stored and the user is told to finish it
			// first.
			if (!Program.MainForm.MainPage.FinishCurrentPage())
			{
				MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
				return;
			}

			Program.ToolkitProfile.Store();
		}

		/// <summary>
		/// Writes a copy to a fixed file name under ISBoxerPath. Profile.Filename is left unchanged
		/// and the current page is not finished first.
		/// </summary>
		public static void PostExportSave()
		{
			Program.ToolkitProfile.Store(Program.ISBoxerPath + "\\ISBoxerToolkitProfile.LastExported.XML");
		}

		public static void SaveAs()
		{
			if (!Program.MainForm.MainPage.FinishCurrentPage())
			{
				MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
				return;
			}

			SaveFileDialog sd = new SaveFileDialog();
			sd.DefaultExt = "xml";
			sd.Filter = "XML files|*.xml;*.XML|All Files|*.*";
			sd.RestoreDirectory = true;
			if (sd.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(sd.FileName))
			{
				// Filename is set before storing, so the options page shows the new name the next
				// time it resets.
				Program.ToolkitProfile.Filename = sd.FileName;
				Program.ToolkitProfile.Store(sd.FileName);
			}
		}

		void buttonOpen_Click(object sender, EventArgs e)
		{
			Open();
		}

		void buttonSave_Click(object sender, EventArgs e)
		{
			Save(false);
		}

		void buttonSaveAs_Click(object sender, EventArgs e)
		{
			SaveAs();
		}

		void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			linkLabel1.LinkVisited = true;
			System.Diagnostics.Process.Start("http://www.vendor.example");
		}

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			// The loop reopens the dialog until the chosen folder holds the expected executable or
			// the user cancels. A rejected folder becomes the starting point of the next dialog,
			// for example choosing C:\Games reopens the dialog at C:\Games.
			string path = textISPath.Text;

			while (true)
			{
				using (FolderBrowserDialog dlg = new FolderBrowserDialog())
				{
					dlg.SelectedPath = path;
					dlg.ShowNewFolderButton = false;
					dlg.Description = "Please locate the Inner Space folder";

					if (dlg.ShowDialog() != DialogResult.OK)
					{
						break;
					}

					if (File.Exists(dlg.SelectedPath + "\\innerspace.exe"))
					{
						textISPath.Text = dlg.SelectedPath;
						break;
					}
					else
					{
						path = dlg.SelectedPath;
						System.Windows.Forms.MessageBox.Show(
							@"Inner Space is not installed to the selected folder. Please locate the Inner Space folder, or hit Cancel.");
					}
				}
			}
		}

		private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			if ("about:blank" != e.Url.ToString())
			{
				try
				{
					System.Diagnostics.Process.Start(e.Url.ToString());
					e.Cancel = true;
				}
				catch
				{
				}
			}
		}

		private void SelectLocalizer(Localizer l)
		{
			// A null value, which is what "<Default>" gives because it is a string and not a
			// Localizer, keeps the previous preference, but the tree is still reset.
			if (null != l)
			{
				Localizers.Instance.Preferred_Localizer = l;
			}

			Program.MainForm.MainPage.ResetTree();
		}

		private void comboLanguage_SelectedIndexChanged(object sender, EventArgs e)
		{
			SelectLocalizer(comboLanguage.SelectedItem as Localizer);
		}

		private void buttonLanguageEditor_Click(object sender, EventArgs e)
		{
			// With "<Default>" selected, the editor opens on the fallback localizer.
			Localizer selected = comboLanguage.SelectedItem as Localizer;
			if (null == selected)
			{
				selected = Localizers.Instance.Fallback_Localizer;
			}

			using (LanguageEditor le = new LanguageEditor(selected))
			{
				le.ShowDialog();
			}

			// The combo is rebuilt from the list, which may have changed, and keeps the same
			// localizer object if it is still there. Otherwise it falls back to "<Default>".
			// SelectLocalizer is called directly because RefreshLanguages suppresses the change
			// event.
			RefreshLanguages(comboLanguage.SelectedItem as Localizer);
			SelectLocalizer(comboLanguage.SelectedItem as Localizer);
		}

	}
}

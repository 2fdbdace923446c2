/*
 * Shows the repeater profiles as one RepeaterProfileTreeNode per profile, in list order. The
 * constructor adds no children, so the content comes only from the RepeaterProfiles setter. Sort,
 * copy, import and create work on Program.ToolkitProfile.RepeaterProfiles. Sort and import then
 * call ResetTree so the tree is rebuilt from that list. Sort and copy run only after the open page
 * finishes its edits.
 */
#region using

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Utils;

#endregion

namespace ISBoxer_Toolkit.TreeNodes
{
	/// <summary>
	/// The root node of all repeater profile trees. Each child node holds a <see cref="RepeaterProfile"/> instance.
	/// </summary>
	public class RepeaterProfilesRoot : ISBoxerTreeNode
	{
		/// <summary>
		/// Only the text and help page are set here. Children are filled by the RepeaterProfiles
		/// setter.
		/// </summary>
		public RepeaterProfilesRoot(IPropertyTreePanel panel)
			: base(panel)
		{
			Text = Localizers.Terms.RepeaterProfiles;
			WikiHelpURL = "Repeater";
		}

		public List<RepeaterProfile> RepeaterProfiles
		{
			get
			{
				List<RepeaterProfile> retList = new List<RepeaterProfile>();
				// Each child is cast to RepeaterProfileTreeNode, so the root must hold only
				// profile nodes.
				foreach (RepeaterProfileTreeNode tnode in Nodes)
				{
					retList.Add(tnode.RepeaterProfile);
				}
				return retList;
			}
			set
			{
				// Replaces every child. A null value leaves the root empty.
				Nodes.Clear();
				if (value == null) return;
				foreach (RepeaterProfile rp in value)
				{
					AddRepeaterProfile(rp);
				}
			}
		}

		/// <summary>
		/// This is a context menu for when you right click on a repeater profiles item in the tree.
		/// </summary>
		public override ContextMenuStrip ContextMenuStrip
		{
			get
			{

				ContextMenuStrip ctxMenu = new ContextMenuStrip();
				ctxMenu.Items.Add(Localizers.Menus.CreateTerm(Localizers.Terms.RepeaterProfile), null, OnCreateRepeaterProfile);

				ctxMenu.Items.Add("-");
				ctxMenu.Items.Add(Localizers.Menus.Sort, null, OnSort);
				ctxMenu.Items.Add(Localizers.Menus.CopyTerm(Localizers.Terms.RepeaterProfiles), null, OnCopyToClipboard);

				// Clipboard text is parsed each time the menu opens. A paste item is added only
				// for a boxed single profile or a boxed profile list.
				if (Clipboard.ContainsText())
				{
					Box bx = Box.Deserialize(Clipboard.GetText());
					if (bx != null)
					{
						Type t = bx.Type;
						if (t == typeof(RepeaterProfile))
						{
							ctxMenu.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.RepeaterProfile), null, OnPasteBoxFromClipboard);
						}
						else if (t == typeof(List<RepeaterProfile>))
						{
							ctxMenu.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.RepeaterProfiles), null, OnPasteBoxFromClipboard);
						}
					}
				}

				return ctxMenu;
			}
			set
			{
				base.ContextMenuStrip = value;
			}
		}

		void OnSort(object sender, EventArgs e)
		{
			// If FinishCurrentPage fails, nothing is sorted.
			if (!Program.MainForm.MainPage.FinishCurrentPage())
			{
				MessageBox.Show(Localizers.Messages.FinishBeforeSorting);
				return;
			}

			// Sorts the profile list itself and rebuilds the tree from it, rather than reordering
			// nodes.
			Program.ToolkitProfile.RepeaterProfiles.Sort(CompareNamed);
			Program.MainForm.MainPage.ResetTree();
		}

		/// <summary>
		/// Returns true even if the copy is refused because the page could not finish.
		/// </summary>
		public override bool OnCopyToClipboard()
		{
			OnCopyToClipboard(null, null);
			return true;
		}

		void OnCopyToClipboard(object sender, EventArgs e)
		{
			if (!Program.MainForm.MainPage.FinishCurrentPage())
			{
				MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
				return;
			}
			// Copies the whole profile list from ToolkitProfile, not the nodes.
			Clipboard.SetText(Box.BoxObject(Program.ToolkitProfile.RepeaterProfiles).Serialize());

		}

		void OnImported(RepeaterProfile us)
		{
			// Matches by name. If a profile with that name exists, Yes runs us.Copy(existing) and
			// keeps the existing object in the list, and No changes nothing. A new name is
			// appended to the list.
			RepeaterProfile existing = Program.ToolkitProfile.FindRepeaterProfile(us.Name);
			if (existing != null)
			{
				if (MessageBox.Show("A Repeater Profile called '" + us.Name + "' already exists. Replace it with the imported copy?", "Wait!", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					us.Copy(existing);
				}
			}
			else
			{
				Program.ToolkitProfile.RepeaterProfiles.Add(us);
			}
		}

		void OnImport(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog
				{
					FileName = "ISBoxerToolkit.RepeaterProfiles.XML",
					DefaultExt = ".RepeaterProfiles.XML",
					AddExtension = true,
					Filter = "ISBoxer Toolkit Repeater Profile Files|*.RepeaterProfiles.XML;*.RepeaterProfile.XML|All Files|*.*",
					RestoreDirectory = true
				};
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// The file suffix picks the format, ignoring case. "team.repeaterprofiles.xml" is
				// read as a list, "one.RepeaterProfile.XML" is read as a single profile, and any
				// other suffix is refused.
				if (openFileDialog.FileName.EndsWith(".RepeaterProfiles.XML", StringComparison.InvariantCultureIgnoreCase))
				{
					try
					{
						XmlSerializer xmlDeserializer = new XmlSerializer(typeof(List<RepeaterProfile>));
						using (TextReader textReader = new StreamReader(openFileDialog.FileName, System.Text.Encoding.UTF8))
						{
							List<RepeaterProfile> repeaterProfiles = (List<RepeaterProfile>)xmlDeserializer.Deserialize(textReader);
							// A null result returns before ResetTree, so the tree is left as it
							// was.
							if (repeaterProfiles == null) return;
							foreach (RepeaterProfile newRepeaterProfile in repeaterProfiles)
							{
								OnImported(newRepeaterProfile);
							}
							// The tree is rebuilt once, after every profile has gone through
							// OnImported, so added and replaced profiles both appear.
							Program.MainForm.MainPage.ResetTree();
						}
					}
					catch (Exception ex)
					{
						// The tree is still rebuilt after an error, because profiles handled
						// before the failure have already changed the list.
						MessageBox.Show("Could not import Repeater Profiles: " + ex.Message);
						Program.MainForm.MainPage.ResetTree();
					}
				}
				else if (openFileDialog.FileName.EndsWith(".RepeaterProfile.XML", StringComparison.InvariantCultureIgnoreCase))
				{
					try
					{
						XmlSerializer xmlDeserializer = new XmlSerializer(typeof(RepeaterProfile));
						using (TextReader textReader = new StreamReader(openFileDialog.FileName, System.Text.Encoding.UTF8))
						{
							RepeaterProfile newRepeaterProfile = (RepeaterProfile)xmlDeserializer.Deserialize(textReader);
							if (newRepeaterProfile == null) return;
							OnImported(newRepeaterProfile);
							Program.MainForm.MainPage.ResetTree();
						}
					}
					catch (Exception ex)
					{
						MessageBox.Show("Could not import Repeater Profile: " + ex.Message);
						Program.MainForm.MainPage.ResetTree();
					}
				}
				else
				{
					MessageBox.Show("Unrecognized file extension, cannot import");
				}
			}
		}

		void OnExport(object sender, EventArgs e)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog
				{
					FileName = "ISBoxerToolkit.RepeaterProfiles.XML",
					DefaultExt = ".RepeaterProfiles.XML",
					AddExtension = true,
					Filter = "ISBoxer Toolkit Repeater Profiles Files|*.RepeaterProfiles.XML|All Files|*.*",
					RestoreDirectory = true
				};
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				// Writes every profile in ToolkitProfile, whatever node is selected.
				Program.ToolkitProfile.StoreAllRepeaterProfiles(saveFileDialog.FileName);
			}
		}

		public override ISBoxerPageBase GetPage()
		{
			return new DefaultPage() { Message = DefaultPage.NoProperties + " You can right click this item to create a new Repeater Profile." };
		}

		RepeaterProfileTreeNode FindTreeNode(RepeaterProfile wl)
		{
			// Returns the first node whose profile is == to wl, or null if there is none.
			foreach (RepeaterProfileTreeNode node in Nodes)
			{
				if (node.RepeaterProfile == wl)
				{
					return node;
				}
			}
			return null;
		}

		void OnCreateRepeaterProfile(object sender, EventArgs e)
		{
			RepeaterProfile newRepeaterProfile = new RepeaterProfile();
			newRepeaterProfile.Name = Localizers.Trees.NewTerm(Localizers.Terms.RepeaterProfile);
			// The new profile is named "Default" only when no profile of that name exists.
			// Otherwise it keeps the localized "new" name.
			if (Program.ToolkitProfile.FindRepeaterProfile("Default") == null)
			{
				newRepeaterProfile.Name = "Default";
			}
			bool newOut = false;
			RepeaterProfile newRepeaterProfile2 = newRepeaterProfile.OnImported(out newOut);
			// A null result adds nothing. If the same object comes back, a node is added and label
			// editing starts. If another object comes back, its existing node is selected instead.
			if (newRepeaterProfile2 != null)
			{
				if (newRepeaterProfile2 == newRepeaterProfile)
				{
					var repeaterProfileTreeNode = AddRepeaterProfile(newRepeaterProfile2);
					Expand();
					repeaterProfileTreeNode.SafeBeginEdit();
				}
				else
				{
					RepeaterProfileTreeNode existing = FindTreeNode(newRepeaterProfile2);
					if (existing != null)
					{
						Expand();
						TreeView.SelectedNode = existing;
					}
				}
			}
		}

		public RepeaterProfileTreeNode AddRepeaterProfile(RepeaterProfile rprofile)
		{
			// Adds only the tree node, not an entry in ToolkitProfile.RepeaterProfiles.
			RepeaterProfileTreeNode repeaterProfileTreeNode = new RepeaterProfileTreeNode(PropertyTreePanel, rprofile);
			Nodes.Add(repeaterProfileTreeNode);
			return repeaterProfileTreeNode;
		}

		public override bool Editable
		{
			get { return false; }
		}

	}
}

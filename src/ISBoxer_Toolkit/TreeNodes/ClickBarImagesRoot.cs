/*
 * Shows the global image list, Image.Images, as tree children. Images with a non-empty ImageSet
 * are grouped under an ImageSetTreeNode for that set, and the rest sit directly under this root.
 * The constructor and the ClickBarImages setter build the nodes through AddClickBarImage. The
 * getter reads the tree back as a flat list and writes each set node's name into its images. Menu
 * actions change Image.Images or Program.GlobalSettings and then change or rebuild the tree.
 * Sorting and copying run only after FinishCurrentPage succeeds.
 */
#region using

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Utils;
using Image = ISBoxer_Toolkit.Configs.ClickBar.Image;

#endregion

namespace ISBoxer_Toolkit.TreeNodes
{
	public class ClickBarImagesRoot : ISBoxerTreeNode
	{
		public ClickBarImagesRoot(IPropertyTreePanel panel)
			: base(panel)
		{
			Text = Localizers.Trees.Images;
			WikiHelpURL = "Image";

			// Child order follows Image.Images. A set node is created when the first image of that
			// set is reached, so it takes that position among the children.
			foreach (Image img in Image.Images)
			{
				AddClickBarImage(img);
			}
		}

		public List<Image> ClickBarImages
		{
			get
			{
				List<Image> ret = new List<Image>();
				// Walks top-level nodes in order, and descends only one level into set nodes. For
				// example, a set node "Icons" holding image "a" gives a list entry for "a" with
				// ImageSet "Icons".
				foreach (TreeNode node in Nodes)
				{
					if (node is ClickBarImageTreeNode)
					{
						ret.Add(((ClickBarImageTreeNode)node).ClickBarImage);
					}
					else if (node is ImageSetTreeNode)
					{
						ImageSetTreeNode imgSetTreeNode = node as ImageSetTreeNode;
						// Every child of a set node is cast to ClickBarImageTreeNode, so set nodes
						// must hold only image nodes.
						foreach (ClickBarImageTreeNode imgStreeNode in imgSetTreeNode.Nodes)
						{
							// Reading the property changes the shared Image objects. After a set
							// node's ImageSet changes, its images take the new set name the next
							// time this getter runs.
							imgStreeNode.ClickBarImage.ImageSet = imgSetTreeNode.ImageSet;
							ret.Add(imgStreeNode.ClickBarImage);
						}
					}
				}
				return ret;
			}
			set
			{
				// Clears the tree before rebuilding, so a null value leaves the root empty.
				// Grouping is then derived again from each image's ImageSet.
				Nodes.Clear();
				if (value == null) return;
				foreach (Image img in value)
				{
					AddClickBarImage(img);
				}
			}
		}

		public override ContextMenuStrip ContextMenuStrip
		{
			get
			{
				ContextMenuStrip ctxMenu = new ContextMenuStrip();
				ctxMenu.Items.Add(Localizers.Menus.CreateTerm(Localizers.Terms.Image), null, OnCreateClickBarImage);
				ctxMenu.Items.Add(Localizers.Menus.CreateTerm(Localizers.Terms.ImageSet), null, OnCreateImageSet);

				ctxMenu.Items.Add("-");
				ctxMenu.Items.Add(Localizers.Menus.Sort, null, OnSort);
				ctxMenu.Items.Add("Load Image Set XML File", null, OnLoadImageSetFile);
				ctxMenu.Items.Add(Localizers.Menus.CopyTerm(Localizers.Terms.Images), null, OnCopyToClipboard);

				// The menu is rebuilt and the clipboard is parsed on every get. A paste item
				// appears only for the four boxed types listed below, and all of them share the
				// base OnPasteBoxFromClipboard handler.
				if (Clipboard.ContainsText())
				{
					Box bx = Box.Deserialize(Clipboard.GetText());
					if (bx != null)
					{
						Type t = bx.Type;
						if (t == typeof(Image))
						{
							ctxMenu.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.Image), null, OnPasteBoxFromClipboard);
						}
						else if (t == typeof(List<Image>))
						{
							ctxMenu.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.Images), null, OnPasteBoxFromClipboard);
						}
						else if (t == typeof(ImageSet))
						{
							ctxMenu.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.ImageSet), null, OnPasteBoxFromClipboard);
						}
						else if (t == typeof(List<ImageSet>))
						{
							ctxMenu.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.ImageSets), null, OnPasteBoxFromClipboard);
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
			// Pending edits on the open page must be committed first. If FinishCurrentPage fails,
			// nothing is sorted.
			if (!Program.MainForm.MainPage.FinishCurrentPage())
			{
				MessageBox.Show(Localizers.Messages.FinishBeforeSorting);
				return;
			}

			// Sorts the data list rather than the nodes. ResetTree then rebuilds the tree from the
			// sorted data.
			Image.Images.Sort(CompareNamed);
			Program.MainForm.MainPage.ResetTree();
		}


		/// <summary>
		/// Returns true even when the finish check fails and nothing is copied.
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
			// Serializes all of Image.Images, not the list built from the tree by ClickBarImages.
			Clipboard.SetText(Box.BoxObject(Image.Images).Serialize());
		}

		public override ISBoxerPageBase GetPage()
		{
			return new DefaultPage() {Message = DefaultPage.NoProperties + " You can right click this item to create a new Image for use in a Menu or Click Bar."};
		}

		void OnImported(Image us)
		{
			// If an image with this name exists, Yes runs us.Copy(existing) and leaves the
			// existing object in the list. No changes nothing. A new name is appended.
			Image existing = Image.FindImage(us.Name);
			if (existing != null)
			{
				if (MessageBox.Show("An Image called '" + us.Name + "' already exists. Replace it with the imported copy?", "Wait!", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					us.Copy(existing);
				}
			}
			else
			{
				Image.Images.Add(us);
			}
		}

		void OnLoadImageSetFile(object sender, EventArgs e)
		{
			FileInfo dir;
			try
			{
				// The trailing backslash makes FileInfo.Name empty and DirectoryName the folder.
				// For example, "C:\Img\" gives Name "" and DirectoryName "C:\Img", so the dialog
				// opens in that folder with no file name. If the FileInfo constructor throws, the
				// catch uses a fixed folder instead.
				if (String.IsNullOrEmpty(Program.GlobalSettings.LastImagePath)) dir = new FileInfo(Program.ISBoxerPath + @"\");
				else dir = new FileInfo(Program.GlobalSettings.LastImagePath + @"\");
			}
			catch
			{
				dir = new FileInfo(Program.ISPath + @"\Scripts\ISBoxer Images\");
			}

			OpenFileDialog openFileDialog = new OpenFileDialog
				{
					FileName = dir.Name,
					InitialDirectory = dir.DirectoryName,
					RestoreDirectory = true,
					Multiselect = false
				};

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// If Load returns null, the tree and settings are left unchanged.
				ImageSet imageSet = ImageSet.Load(openFileDialog.FileName);
				if (imageSet != null)
				{
					// Pushes the current tree state into settings before importing, so the import
					// works against the images as shown. The tree is then rebuilt from the
					// settings.
					Program.GlobalSettings.Images = ClickBarImages;
					imageSet.Import(true);
					ClickBarImages = Program.GlobalSettings.Images;
				}
			}
		}

		void OnCreateImageSet(object sender, EventArgs e)
		{
			// The new set has no images. Because ClickBarImages collects only image nodes, an
			// empty set does not appear in that list.
			ImageSetTreeNode imageSetTreeNode = new ImageSetTreeNode(PropertyTreePanel, "New Image Set");
			Nodes.Add(imageSetTreeNode);
		}

		void OnCreateClickBarImage(object sender, EventArgs e)
		{
			FileInfo dir;
			try
			{
				if (String.IsNullOrEmpty(Program.GlobalSettings.LastImagePath)) dir = new FileInfo(Program.ISBoxerPath + @"\");
				else dir = new FileInfo(Program.GlobalSettings.LastImagePath + @"\");
			}
			catch
			{
				dir = new FileInfo(Program.ISBoxerPath + @"\");
			}

			OpenFileDialog openFileDialog = new OpenFileDialog
				{
					FileName = dir.Name,
					InitialDirectory = dir.DirectoryName,
					RestoreDirectory = true,
					Multiselect = true
				};

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				string[] sFileNames = openFileDialog.FileNames;
				if (sFileNames == null) return;
				// Remembers the folder of the first selected file as the starting folder for the
				// next dialog.
				Program.GlobalSettings.LastImagePath = sFileNames.Length > 0 ? Path.GetDirectoryName(sFileNames[0]) : dir.DirectoryName;

				// For one file, the image name is the file name with its extension, so
				// "C:\Art\fire.png" gives "fire.png". If that name already exists, the method
				// returns without adding anything. Otherwise the image is added to Image.Images
				// and the tree, then label editing starts.
				if (sFileNames.Length == 1)
				{
					dir = new FileInfo(sFileNames[0]);
					if (Image.FindImage(dir.Name) != null) return;
					Image img = new Image
						{
							Name = dir.Name,
							Filename = sFileNames[0]
						};
					Image.Images.Add(img);
					ClickBarImageTreeNode newClickBarImageTreeNode = AddClickBarImage(img);
					Expand();
					newClickBarImageTreeNode.SafeBeginEdit();
				}
				else
				{
					// For several files, each name already in Image.Images is skipped without a
					// message. The others are added without starting label editing.
					foreach (string sFileName in sFileNames)
					{
						if (Image.FindImage(Path.GetFileName(sFileName)) == null)
						{
							dir = new FileInfo(sFileName);

							Image img = new Image
								{
									Name = dir.Name,
									Filename = sFileName
								};
							Image.Images.Add(img);
							AddClickBarImage(img);
						}
					}
					Expand();
				}
			}
		}

		/// <summary>
		/// Matches by Name, not by reference, across top-level image nodes and one level inside set
		/// nodes. Returns the first match in node order, or null if there is none.
		/// </summary>
		public ClickBarImageTreeNode FindImage(Image img)
		{
			foreach (TreeNode node in Nodes)
			{
				if (node is ClickBarImageTreeNode)
				{
					ClickBarImageTreeNode imgTreeNode = node as ClickBarImageTreeNode;
					if (imgTreeNode.ClickBarImage.Name == img.Name)
					{
						return imgTreeNode;
					}
				}
				else if (node is ImageSetTreeNode)
				{
					ImageSetTreeNode imgSetTreeNode = node as ImageSetTreeNode;
					foreach (ClickBarImageTreeNode imgStreeNode in imgSetTreeNode.Nodes)
					{
						if (imgStreeNode.ClickBarImage.Name == img.Name)
						{
							return imgStreeNode;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Compares the set name with string ==, which is ordinal and case-sensitive, so "Icons"
		/// and "icons" produce separate set nodes. Only top-level nodes are searched.
		/// </summary>
		ImageSetTreeNode FindImageSet(string imageSet)
		{
			foreach (TreeNode node in Nodes)
			{
				if (node is ImageSetTreeNode)
				{
					ImageSetTreeNode imgSetTreeNode = node as ImageSetTreeNode;
					if (imgSetTreeNode.ImageSet == imageSet)
					{
						return imgSetTreeNode;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Adds only a node. The caller must put img into Image.Images itself, as the create
		/// handlers do before calling this method. A new set node is appended at the end of the
		/// root's children.
		/// </summary>
		public ClickBarImageTreeNode AddClickBarImage(Image img)
		{
			if (!String.IsNullOrEmpty(img.ImageSet))
			{
				ImageSetTreeNode imageSetTreeNode = FindImageSet(img.ImageSet);
				if(imageSetTreeNode == null)
				{
					imageSetTreeNode = new ImageSetTreeNode(PropertyTreePanel, img.ImageSet);
					Nodes.Add(imageSetTreeNode);					
				}

				ClickBarImageTreeNode clickBarImageTreeNode = new ClickBarImageTreeNode(PropertyTreePanel, img);
				imageSetTreeNode.Nodes.Add(clickBarImageTreeNode);
				return clickBarImageTreeNode;
			}
			else
			{
				ClickBarImageTreeNode clickBarImageTreeNode = new ClickBarImageTreeNode(PropertyTreePanel, img);
				Nodes.Add(clickBarImageTreeNode);
				return clickBarImageTreeNode;
			}
		}

		public override bool Editable
		{
			get { return false; }
		}

	}
}

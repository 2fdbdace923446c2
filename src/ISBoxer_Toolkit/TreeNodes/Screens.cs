/*
 * Shows the profile's screen layouts in a property tree, with one root node and a child node for
 * each UserScreenSet, and runs their create, copy, rename, delete, import and export from context
 * menus. Adding or removing a layout touches both Program.ToolkitProfile.UserScreenSets and the
 * tree. The code adds to the list before it creates a node, and removes from the list before it
 * removes a node. Imports change only the profile list and then ask the main page to rebuild the
 * whole tree. Layouts are read and written as XML: one set per .ScreenLayout.XML file, or a list
 * of sets per .ScreenLayouts.XML file.
 */
using System;
using System.Windows.Forms;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages.Root;
using ISBoxer_Toolkit.Pages;
using System.Collections.Generic;
using System.Xml.Serialization;
using ISBoxer_Toolkit.Configs;
using System.Text;
using System.IO;

namespace ISBoxer_Toolkit.TreeNodes
{
    /// <summary>
    /// Tree node for one UserScreenSet; its label is the set's name, and editing that label renames
    /// the set.
    /// </summary>
    public class UserScreenSetTreeNode : ISBoxerTreeNode
    {
        /// <summary>
        /// Set once in the constructor; every menu action and the page work on this same object.
        /// </summary>
        public UserScreenSet UserScreenSet { get; private set; }

        public UserScreenSetTreeNode(IPropertyTreePanel panel, UserScreenSet screenset)
            : base(panel)
        {
            UserScreenSet = screenset;
            Text = screenset.Name;
        }

        /// <summary>
        /// The getter builds a new menu on each read, so the handlers always bind to this node; a
        /// value given to the setter goes to the base, but this getter does not return it.
        /// </summary>
        public override System.Windows.Forms.ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return new ContextMenuStrip()
                {
                    Items =
                    {
                        {
                            "Copy", null, OnCopy
                        },
                        {
                            "Rename (F2)", null, OnRename
                        },
                        {
                            "Delete (Del)", null, OnDelete
                        },
                        "-",
                        {
                            "Export", null, OnExport
                        }
                    }
                };
            }
            set
            {
                base.ContextMenuStrip = value;
            }
        }

        void OnExport(object sender, EventArgs e)
        {
                // The default name uses the single-layout suffix, which the root's import reads
                // through its single-set branch.
                var fd = new SaveFileDialog
                {
                    FileName = UserScreenSet.Name + ".ScreenLayout.XML",
                    DefaultExt = ".XML",
                    AddExtension = true,
                    Filter = "ISBoxer Toolkit Screen Layout Files|*.ScreenLayout.XML|All Files|*.*"
                };
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    UserScreenSet.Store(fd.FileName);
                }
        }

        void OnCopy(object sender, EventArgs e)
        {
            // The copy constructor gives the copy its own set, so edits to the copy leave the
            // source as it is; the prefix avoids a name clash, e.g. 'Main' becomes 'Copy of Main'.
            var copyofscreenset = new UserScreenSet(UserScreenSet);
            copyofscreenset.Name = "Copy of " + UserScreenSet.Name;

            // Added to the profile list before the node is made, so list and tree agree; this
            // expects the node's parent to be the UserScreenSetsRoot.
            Program.ToolkitProfile.UserScreenSets.Add(copyofscreenset);
            var root = Parent as UserScreenSetsRoot;
            var newnode = root.AddUserScreenSet(copyofscreenset);
            // Starts label editing at once so the user can name the copy.
            newnode.BeginEdit();
        }

        void OnDelete(object sender, EventArgs e)
        {
            // The tree node is removed only after OnDelete() returned true, by which point the set
            // has already left the profile list.
            if (OnDelete())
                Remove();
        }

        void OnRename(object sender, EventArgs e)
        {
            BeginEdit();
        }

        /// <summary>
        /// Any answer other than Yes leaves both the list and the tree unchanged.
        /// </summary>
        public override bool OnDelete()
        {
            if (MessageBox.Show("Are you sure you want to delete the Screen Set '" + UserScreenSet.Name + "'?", "Please confirm", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return false;
            Program.ToolkitProfile.UserScreenSets.Remove(UserScreenSet);
            return true;
        }

        public override string ToString()
        {
            return UserScreenSet.Name;
        }

        /// <summary>
        /// Rejects a name held by another set, so renaming 'A' to 'B' while 'B' exists returns
        /// false and keeps 'A'; typing the set's own name again passes, because the match is this
        /// same set.
        /// </summary>
        public override bool OnEditLabel(string newtext)
        {
            var usc = Program.ToolkitProfile.FindUserScreenSet(newtext);
            if (usc != null && usc != UserScreenSet)
                return false;
            UserScreenSet.Name = newtext;
            return true;
        }

        /// <summary>
        /// Gives callers the model object behind the node.
        /// </summary>
        public override object GetObject()
        {
            return UserScreenSet;
        }

        public override bool Editable
        {
            get { return true; }
        }

        /// <summary>
        /// Each call makes a new page bound to this node's set.
        /// </summary>
        public override ISBoxerPageBase GetPage()
        {
            return new UserScreenSetRootPage(UserScreenSet);
        }
    }

    /// <summary>
    /// Top-level node whose children are UserScreenSetTreeNodes; it handles creation, import and
    /// export of all layouts.
    /// </summary>
    public class UserScreenSetsRoot : ISBoxerTreeNode
    {
        public UserScreenSetsRoot(PropertyTreePanel panel)
            : base(panel)
        {
            Text = "Screen Layouts";
        }

        public override ISBoxerPageBase GetPage()
        {
            return new DefaultPage()
            {
                Message = DefaultPage.NoProperties + " A Screen Layout describes a set of monitors and how they are arranged. Screen Layouts are used solely for making WindowSnapper profiles. If you need help making a WindowSnapper profile, you can Export a Screen Layout in order to procure help from someone."
            };
        }

        void OnCreateScreenSet(object sender, EventArgs e)
        {
            // New layouts start from the monitors attached at that moment, read from
            // Screen.AllScreens.
            var set = new UserScreenSet(System.Windows.Forms.Screen.AllScreens);
            set.Name = "New Screen Layout";
            Program.ToolkitProfile.UserScreenSets.Add(set);
            var usn = AddUserScreenSet(set);

            // Expanding first makes the new child visible, so its label edit can begin.
            Expand();
            usn.BeginEdit();
        }

        public override System.Windows.Forms.ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return new ContextMenuStrip()
                {
                    Items =
                    {
                        {
                            "New Screen Layout", null , OnCreateScreenSet
                        },
                        "-",
                        {
                            "Import Screen Layouts", null, OnImport
                        },
                        {
                            "Export All Screen Layouts", null, OnExport
                        },
                    }
                };
            }
            set
            {
                base.ContextMenuStrip = value;
            }
        }

        /// <summary>
        /// Merges one read set into the profile by name. If the name exists, Yes passes the
        /// existing set to the imported set's Copy and No does nothing; either way the imported
        /// object is not added, so the list never gets a second set with that name. No tree nodes
        /// are made here, so callers rebuild the tree afterwards.
        /// </summary>
        void OnImported(UserScreenSet us)
        {
            var preexisting = Program.ToolkitProfile.FindUserScreenSet(us.Name);
            if(preexisting != null)
            {
                if (MessageBox.Show("A Screen Layout called '" + us.Name + "' already exists. Replace it with the imported copy?", "Wait!", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    us.Copy(preexisting);
                return;
            }
            Program.ToolkitProfile.UserScreenSets.Add(us);
        }

        void OnImport(object sender, EventArgs e)
        {
            var fd = new OpenFileDialog
            {
                FileName = "ISBoxerToolkit.ScreenLayouts.XML",
                DefaultExt = ".ScreenLayouts.XML",
                AddExtension = true,
                Filter = "ISBoxer Toolkit Screen Layout Files|*.ScreenLayouts.XML;*.ScreenLayout.XML|All Files|*.*"
            };

            if (fd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            // The suffix picks the format, ignoring case: 'Team.screenlayouts.xml' goes to the
            // list branch and 'Main.ScreenLayout.XML' to the single branch; the two suffixes
            // differ by the s, so a name matches at most one.
            if (fd.FileName.EndsWith(".ScreenLayouts.XML", StringComparison.InvariantCultureIgnoreCase))
            {
                try
                {
                    var xmlSerializer = new XmlSerializer(typeof(List<UserScreenSet>));

                    using (var xmlStream = new StreamReader(fd.FileName, System.Text.Encoding.UTF8))
                    {
                        var obj = (List<UserScreenSet>)xmlSerializer.Deserialize(xmlStream);
                        // A null result returns before ResetTree, since nothing was merged.
                        if (obj == null)
                            return;

                        foreach (var us in obj)
                        {
                            OnImported(us);
                        }

                        // Rebuilds the whole tree, because OnImported changed only the profile
                        // list.
                        Program.MainForm.MainPage.ResetTree();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Failed to import Screen Layouts: " + ex.Message);
                    // Rebuilds even on failure, since sets merged before the exception are already
                    // in the profile list.
                    Program.MainForm.MainPage.ResetTree();
                }
                return;
            }

            if (fd.FileName.EndsWith(".ScreenLayout.XML", StringComparison.InvariantCultureIgnoreCase))
            {
                try
                {
                    var xmlSerializer = new XmlSerializer(typeof(UserScreenSet));

                    using (var xmlStream = new StreamReader(fd.FileName, System.Text.Encoding.UTF8))
                    {
                        // Same flow as the list branch, for a file that holds one set.
                        var obj = (UserScreenSet)xmlSerializer.Deserialize(xmlStream);
                        if (obj == null)
                            return;

                        OnImported(obj);
                        Program.MainForm.MainPage.ResetTree();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Failed to import Screen Layout: " + ex.Message);
                    Program.MainForm.MainPage.ResetTree();
                }
                return;
            }

            // Any other suffix is refused, including files picked through the All Files filter.
            MessageBox.Show("Unrecognized file extension, cannot import");
            return;
        }

        void OnExport(object sender, EventArgs e)
        {
                // The default name and filter use the list suffix that OnImport reads through its
                // list branch.
                var fd = new SaveFileDialog
                {
                    FileName = "ISBoxerToolkit.ScreenLayouts.XML",
                    DefaultExt = ".ScreenLayouts.XML",
                    AddExtension = true,
                    Filter = "ISBoxer Toolkit Screen Layouts Files|*.ScreenLayouts.XML|All Files|*.*"
                };
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    // The profile writes the file to the chosen path.
                    Program.ToolkitProfile.StoreAllUserScreenSets(fd.FileName);
                }
        }


        /// <summary>
        /// Only creates and attaches the node; callers must already have added the set to the
        /// profile list, as OnCopy and OnCreateScreenSet do.
        /// </summary>
        public UserScreenSetTreeNode AddUserScreenSet(UserScreenSet screenset)
        {
            var node = new UserScreenSetTreeNode(PropertyTreePanel, screenset);
            Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// The root's label is fixed, so label editing is refused.
        /// </summary>
        public override bool Editable
        {
            get { return false; }
        }
    }
}

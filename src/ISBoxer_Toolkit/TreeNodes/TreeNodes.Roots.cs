/*
 * Tree nodes that act as top-level folders in the property tree, one per kind of profile item.
 * RelayGroupsRoot and MenusRoot mirror a list from Program.ToolkitProfile as child nodes. Their
 * context menus offer create, sort, copy and clipboard paste, and RelayGroupsRoot can also read or
 * write XML files. Create changes the profile list and the tree together. Sort and import change
 * only the profile and then call ResetTree so the tree is rebuilt from it, and sort and copy first
 * require the open page to be finished. The remaining roots only supply a page, and
 * GameHelpersRoot also supplies its fixed children.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Controls;
using static ISBoxer_Toolkit.Localizers;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Pages.Root;
using ISBoxer_Toolkit.Utils;
using Menu = ISBoxer_Toolkit.Configs.MenuMan.Menu;

namespace ISBoxer_Toolkit.TreeNodes
{
    /// <summary>
    /// Root node whose children are RelayGroupTreeNode items, one per Action Target Group in the
    /// profile.
    /// </summary>
    public class RelayGroupsRoot : ISBoxerTreeNode
    {
        public RelayGroupsRoot(IPropertyTreePanel panel)
            : base(panel)
        {
            Text = Terms.ActionTargetGroups;
            WikiHelpURL = "Action_Target_Groups";
        }

        /// <summary>
        /// The getter builds a new list from the child nodes in tree order, so changing the
        /// returned list does not change the tree. The setter clears every child and adds one node
        /// per group, and null leaves the node with no children.
        /// </summary>
        public System.Collections.Generic.List<RelayGroup> RelayGroups
        {
            get
            {
                System.Collections.Generic.List<RelayGroup> result = new System.Collections.Generic.List<RelayGroup>();
                // The typed foreach casts each child node, so a child of any other node type would
                // throw InvalidCastException here.
                foreach (RelayGroupTreeNode node in Nodes)
                    result.Add(node.RelayGroup);
                return result;
            }
            set
            {
                Nodes.Clear();
                if (value == null)
                    return;
                foreach (RelayGroup rgroup in value)
                    AddRelayGroup(rgroup);
            }
        }

        /// <summary>
        /// Adds the new group to the profile list and adds a tree node for it, so both hold the
        /// same object. The node is then expanded and label editing starts, letting the user
        /// replace the generated name at once.
        /// </summary>
        private void OnCreateRelayGroup(object sender, System.EventArgs e)
        {
            RelayGroup rgroup = new RelayGroup();
            rgroup.Name = Trees.NewTerm(Terms.ActionTargetGroup);
            Program.ToolkitProfile.RelayGroups.Add(rgroup);
            RelayGroupTreeNode node = AddRelayGroup(rgroup);
            Expand();
            node.SafeBeginEdit();
        }

        public override ISBoxerPageBase GetPage()
        {
            DefaultPage page = new DefaultPage();
            page.Message = DefaultPage.NoProperties + " You can right click this item to create a new Action Target Group. Action Target Groups define a set of Characters to be used as a target for keystrokes and such. For example, if you have a 'shm_ele' group for elemental shamans, you can have a Key Map send a keystroke to that entire group. Create and name your Action Target Groups here, then add them to Characters.";
            return page;
        }

        /// <summary>
        /// A fresh menu is built each time it is read, so the paste entries reflect the clipboard
        /// at that moment. A value set here goes to the base class, but this getter never returns
        /// it.
        /// </summary>
        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add(Menus.CreateTerm(Terms.ActionTargetGroup), null, OnCreateRelayGroup);
                menu.Items.Add("-");
                menu.Items.Add(Menus.Sort, null, OnSort);
                menu.Items.Add(Menus.CopyTerm(Terms.ActionTargetGroups), null, OnCopyToClipboard);
                // The clipboard text is parsed each time the menu is requested, and a paste entry
                // appears only when the boxed type is a single RelayGroup or a list of them.
                if (Clipboard.ContainsText())
                {
                    Box box = Box.Deserialize(Clipboard.GetText());
                    if (box != null)
                    {
                        System.Type boxType = box.Type;
                        if (boxType == typeof(RelayGroup))
                            menu.Items.Add(Menus.PasteTerm(Terms.ActionTargetGroup), null, OnPasteBoxFromClipboard);
                        else if (boxType == typeof(System.Collections.Generic.List<RelayGroup>))
                            menu.Items.Add(Menus.PasteTerm(Terms.ActionTargetGroups), null, OnPasteBoxFromClipboard);
                    }
                }
                return menu;
            }
            set
            {
                base.ContextMenuStrip = value;
            }
        }

        private void OnSort(object sender, System.EventArgs e)
        {
            // Pending edits on the open page must be committed before the profile list is
            // reordered. If that fails, a message is shown and nothing is sorted.
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(ISBoxer_Toolkit.Localizers.Messages.FinishBeforeSorting);
                return;
            }
            // The sort reorders the profile list, not the tree nodes, so ResetTree is needed to
            // rebuild the tree in the new order.
            Program.ToolkitProfile.RelayGroups.Sort(CompareNamed);
            Program.MainForm.MainPage.ResetTree();
        }

        /// <summary>
        /// Returns true even when the copy was refused because the current page could not be
        /// finished.
        /// </summary>
        public override bool OnCopyToClipboard()
        {
            OnCopyToClipboard(null, null);
            return true;
        }
        private void OnCopyToClipboard(object sender, System.EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(ISBoxer_Toolkit.Localizers.Messages.FinishBeforeSaving);
                return;
            }
            // Copies the whole profile list, wrapped in a Box so the context menu can later tell
            // from the Box type that a list of groups is on the clipboard.
            Clipboard.SetText(Box.BoxObject(Program.ToolkitProfile.RelayGroups).Serialize());
        }
        /// <summary>
        /// Names act as the identity key for imports. If the profile already has a group named
        /// "shm_ele", an imported "shm_ele" is dropped and the existing one stays unchanged. Only
        /// the profile list is changed, so callers must rebuild the tree afterwards.
        /// </summary>
        private void OnImported(RelayGroup us)
        {
            var them = Program.ToolkitProfile.FindRelayGroup(us.Name);
            if (them != null)
                return;
            Program.ToolkitProfile.RelayGroups.Add(us);
        }
        private void OnImport(object sender, System.EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.FileName = @"ISBoxerToolkit.ActionTargetGroups.XML";
            dlg.DefaultExt = ".ActionTargetGroups.XML";
            dlg.AddExtension = true;
            dlg.Filter = @"ISBoxer Toolkit Action Target Group Files|*.ActionTargetGroups.XML;*.ActionTargetGroup.XML|All Files|*.*";
            dlg.RestoreDirectory = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The file suffix decides the format. The plural suffix is read as a list of
                // groups and the singular suffix as one group, and any other suffix is refused.
                if (dlg.FileName.EndsWith(".ActionTargetGroups.XML", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    try
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(System.Collections.Generic.List<RelayGroup>));
                        using (TextReader textReader = new StreamReader(dlg.FileName, Encoding.UTF8))
                        {
                            System.Collections.Generic.List<RelayGroup> results = (System.Collections.Generic.List<RelayGroup>)ser.Deserialize(textReader);
                            // A null result returns without touching the profile or the tree.
                            if (results == null)
                                return;
                            foreach (RelayGroup relayGroup in results)
                                OnImported(relayGroup);
                            // ResetTree runs once after all groups are merged, because OnImported
                            // adds no tree nodes.
                            Program.MainForm.MainPage.ResetTree();
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Groups already added before the exception stay in the profile, and
                        // rebuilding the tree keeps the display in step with them.
                        Program.MainForm.MainPage.ResetTree();
                        MessageBox.Show("Unable to import Action Target Groups: " + ex.Message);
                        return;
                    }
                }
                else if (dlg.FileName.EndsWith(".ActionTargetGroup.XML", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    try
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(RelayGroup));
                        using (TextReader textReader = new StreamReader(dlg.FileName, Encoding.UTF8))
                        {
                            RelayGroup result = (RelayGroup)ser.Deserialize(textReader);
                            // A null result returns without changing the profile or the tree.
                            if (result == null)
                                return;
                            OnImported(result);
                            Program.MainForm.MainPage.ResetTree();
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Program.MainForm.MainPage.ResetTree();
                        MessageBox.Show("Unable to import Action Target Group: " + ex.Message);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Unrecognized file extension, cannot import");
                }
            }
        }
        /// <summary>
        /// Writes every relay group in the profile to the chosen file through StoreAllRelayGroups,
        /// using the plural suffix that OnImport reads as a list.
        /// </summary>
        private void OnExport(object sender, System.EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = @"ISBoxerToolkit.ActionTargetGroups.XML";
            dlg.DefaultExt = ".ActionTargetGroups.XML";
            dlg.AddExtension = true;
            dlg.Filter = @"ISBoxer Toolkit Action Target Groups Files|*.ActionTargetGroups.XML|All Files|*.*";
            dlg.RestoreDirectory = true;
            if (dlg.ShowDialog() == DialogResult.OK)
                Program.ToolkitProfile.StoreAllRelayGroups(dlg.FileName);
        }

        /// <summary>
        /// Adds only the tree node, not a profile entry. Callers that create a new group must add
        /// it to Program.ToolkitProfile.RelayGroups themselves.
        /// </summary>
        public RelayGroupTreeNode AddRelayGroup(RelayGroup rgroup)
        {
            RelayGroupTreeNode node = new RelayGroupTreeNode(PropertyTreePanel, rgroup);
            Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Root labels cannot be renamed by the user.
        /// </summary>
        public override bool Editable { get { return false; } }
    }

    /// <summary>
    /// Root with a fixed pair of helper children created once in the constructor. It is not backed
    /// by any profile list.
    /// </summary>
    public class GameHelpersRoot : ISBoxerTreeNode
    {
        public GameHelpersRoot(IPropertyTreePanel panel)
            : base(panel)
        {
            Text = Terms.GameHelpers;
            WikiHelpURL = "Game_Helpers";
            WoWHelperTreeNode wow = new WoWHelperTreeNode(panel);
            Nodes.Add(wow);
            CrypticHelperTreeNode cryptic = new CrypticHelperTreeNode(panel);
            Nodes.Add(cryptic);
        }

        public override ISBoxerPageBase GetPage()
        {
            DefaultPage page = new DefaultPage();
            page.Message = DefaultPage.NoProperties;
            return page;
        }

        public override bool Editable { get { return false; } }
    }

    /// <summary>
    /// Root whose children are MenuTreeNode items, one per Menu in the profile. Create, sort and
    /// copy follow the same pattern as RelayGroupsRoot.
    /// </summary>
    public class MenusRoot : ISBoxerTreeNode
    {
        public MenusRoot(IPropertyTreePanel panel)
            : base(panel)
        {
            Text = Terms.Menus;
            WikiHelpURL = "Menus";
        }

        /// <summary>
        /// The getter collects each child's Menu in tree order into a new list. The setter clears
        /// the children and adds one node per menu, and null leaves none.
        /// </summary>
        public System.Collections.Generic.List<Menu> Menus
        {
            get
            {
                System.Collections.Generic.List<Menu> result = new System.Collections.Generic.List<Menu>();
                foreach (MenuTreeNode node in Nodes)
                    result.Add(node.Menu);
                return result;
            }
            set
            {
                Nodes.Clear();
                if (value == null)
                    return;
                foreach (Menu menu in value)
                    AddMenu(menu);
            }
        }

        /// <summary>
        /// The profile list and the tree both receive the same new Menu, and label editing starts
        /// so the user can rename it.
        /// </summary>
        private void OnCreateMenu(object sender, System.EventArgs e)
        {
            Menu menu = new Menu();
            menu.Name = Trees.NewTerm(Terms.Menu);
            Program.ToolkitProfile.Menus.Add(menu);
            MenuTreeNode node = AddMenu(menu);
            Expand();
            node.SafeBeginEdit();
        }

        public override ISBoxerPageBase GetPage()
        {
            DefaultPage page = new DefaultPage();
            page.Message = DefaultPage.NoProperties + " You can right click this item to create a new Menu. Create and name your Menus here, then add them to Character Sets or individual Characters.";
            return page;
        }

        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                // The Localizers.Menus prefix is needed because the Menus property of this class
                // hides that name.
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add(Localizers.Menus.CreateTerm(Terms.Menu), null, OnCreateMenu);
                menu.Items.Add("-");
                menu.Items.Add(Localizers.Menus.Sort, null, OnSort);
                menu.Items.Add(Localizers.Menus.CopyTerm(Terms.Menus), null, OnCopyToClipboard);
                if (Clipboard.ContainsText())
                {
                    Box box = Box.Deserialize(Clipboard.GetText());
                    if (box != null)
                    {
                        System.Type boxType = box.Type;
                        // A single boxed Menu and a boxed list both get a paste entry. Both
                        // entries use the plural Terms.Menus label.
                        if (boxType == typeof(Menu))
                            menu.Items.Add(Localizers.Menus.PasteTerm(Terms.Menus), null, OnPasteBoxFromClipboard);
                        else if (boxType == typeof(System.Collections.Generic.List<Menu>))
                            menu.Items.Add(Localizers.Menus.PasteTerm(Terms.Menus), null, OnPasteBoxFromClipboard);
                    }
                }
                return menu;
            }
            set
            {
                base.ContextMenuStrip = value;
            }
        }

        private void OnSort(object sender, System.EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(ISBoxer_Toolkit.Localizers.Messages.FinishBeforeSorting);
                return;
            }
            // Reorders the profile's menus, and ResetTree then rebuilds the tree in that order.
            Program.ToolkitProfile.Menus.Sort(CompareNamed);
            Program.MainForm.MainPage.ResetTree();
        }

        public override bool OnCopyToClipboard()
        {
            OnCopyToClipboard(null, null);
            return true;
        }
        private void OnCopyToClipboard(object sender, System.EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(ISBoxer_Toolkit.Localizers.Messages.FinishBeforeSaving);
                return;
            }
            // Boxes the whole profile menu list, so the paste check can identify it by its list
            // type.
            Clipboard.SetText(Box.BoxObject(Program.ToolkitProfile.Menus).Serialize());
        }
        /// <summary>
        /// A menu whose name already exists in the profile is skipped rather than merged or
        /// renamed.
        /// </summary>
        private void OnImported(Menu us)
        {
            var them = Program.ToolkitProfile.FindMenu(us.Name);
            if (them != null)
                return;
            Program.ToolkitProfile.Menus.Add(us);
        }
   
        /// <summary>
        /// Creates and attaches only the tree node. The profile list is not changed here.
        /// </summary>
        public MenuTreeNode AddMenu(Menu menu)
        {
            MenuTreeNode node = new MenuTreeNode(PropertyTreePanel, menu);
            Nodes.Add(node);
            return node;
        }

        public override bool Editable { get { return false; } }
    }

    /// <summary>
    /// Root for Action Timer Groups, with no children added here. Its page comes entirely from
    /// ActionTimerGroupsRootPage.
    /// </summary>
    public class ActionTimerGroupsRoot : ISBoxerTreeNode
    {
        public ActionTimerGroupsRoot(IPropertyTreePanel panel)
            : base(panel)
        {
            Text = Terms.ActionTimerPools;
            WikiHelpURL = "Action_Timer_Group";
        }

        public override ISBoxerPageBase GetPage()
        {
            return new ActionTimerGroupsRootPage();
        }

        public override bool Editable { get { return false; } }
    }

    /// <summary>
    /// Root for Variable Keystrokes, with no children added here. Its page comes entirely from
    /// VariableKeystrokesRootPage.
    /// </summary>
    public class VariableKeystrokesRoot : ISBoxerTreeNode
    {
        public VariableKeystrokesRoot(IPropertyTreePanel panel)
            : base(panel)
        {
            Text = Terms.VariableKeystrokes;
            WikiHelpURL = "Variable_Keystrokes";
        }

        public override ISBoxerPageBase GetPage()
        {
            return new VariableKeystrokesRootPage();
        }

        public override bool Editable { get { return false; } }
    }
}

/*
 * Shows the profile's Computer objects as child nodes and offers a context menu to create, copy,
 * paste and share them with other machines. The Computers property rebuilds the children from a
 * list and reads them back, with one ComputerTreeNode per Computer. When the MultiPCBeacon is
 * started, the context menu lists every detected remote computer and stores each BeaconComputer in
 * its menu item's Tag. The click handlers pass that Tag to MultiPCServer.GetRemoteObject, then
 * either pull a computer from the remote machine or push the whole boxed profile to it, optionally
 * followed by a remote export. Copying to the clipboard and the paste offer both go through Box
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Pages.Leaf;
using ISBoxer_Toolkit.Pages.Root;
using ISBoxer_Toolkit.Utils;
using Localizers = ISBoxer_Toolkit.Localizers;

namespace ISBoxer_Toolkit.TreeNodes
{
    public class ComputersRoot : ISBoxerTreeNode
    {
        public ComputersRoot(IPropertyTreePanel panel)
            : base(panel)
        {
            Text = Localizers.Terms.Computers;
            WikiHelpURL = "Computers";
        }

        /// <summary>
        /// The getter builds a new list in child node order and casts every child to
        /// ComputerTreeNode, so only such nodes may be added under this root. The setter clears the
        /// children first, so a null value leaves the root empty.
        /// </summary>
        public List<Computer> Computers
        {
            get
            {
                List<Computer> list = new List<Computer>();
                foreach (ComputerTreeNode ctn in Nodes)
                    list.Add(ctn.Computer);
                return list;
            }
            set
            {
                Nodes.Clear();
                if (value == null)
                    return;
                foreach (Computer computer in value)
                {
                    AddComputer(computer);
                }
            }
        }

        /// <summary>
        /// Matches by reference, not by name, and returns the first node holding that exact
        /// Computer, or null if none does.
        /// </summary>
        private ComputerTreeNode FindTreeNode(Computer wl)
        {
            foreach (ComputerTreeNode ctn in Nodes)
            {
                if (ctn.Computer == wl)
                    return ctn;
            }
            return null;
        }

        /// <summary>
        /// The machine name is used unless the profile already has a computer by that name; in that
        /// case a generic new-item name is used. OnImported returns the Computer the profile now
        /// holds. If that is the new object, it gets a node and label editing starts. If it is a
        /// different, existing object, that object's node is selected instead. The created flag is
        /// not read here.
        /// </summary>
        private void OnCreateComputer(object sender, EventArgs e)
        {
            string name = Environment.MachineName;
            if (Program.ToolkitProfile.FindComputer(name) != null)
                name = Localizers.Trees.NewTerm(Localizers.Terms.Computer);
            Computer newboot = new Computer() { Name = name };
            bool created = false;
            Computer addto = newboot.OnImported(out created);
            if (addto != null)
            {
                // Reference comparison tells whether the new object itself was kept or whether an
                // existing computer took its place.
                if (addto == newboot)
                {
                    ComputerTreeNode bootTreeNode = AddComputer(addto);
                    Expand();
                    bootTreeNode.SafeBeginEdit();
                    return;
                }
                else
                {
                    ComputerTreeNode bootTreeNode = FindTreeNode(addto);
                    if (bootTreeNode != null)
                    {
                        Expand();
                        TreeView.SelectedNode = bootTreeNode;
                    }
                }
            }
        }
        /// <summary>
        /// The root has no editable properties, so it gets a message page that points the user to
        /// the context menu.
        /// </summary>
        public override ISBoxerPageBase GetPage()
        {
            return new DefaultPage()
            {
                Message = DefaultPage.NoProperties + " You can right click this item to create a new Computer.",
            };
        }

        /// <summary>
        /// Starting or stopping the shared beacon changes what the next context menu shows, because
        /// the getter reads Started each time it runs.
        /// </summary>
        private void OnStartHelper(object sender, EventArgs e)
        {
            MultiPCBeacon.Instance.Start();
        }
        private void OnStopHelper(object sender, EventArgs e)
        {
            MultiPCBeacon.Instance.Stop();
        }

        /// <summary>
        /// The menu item's Tag holds the BeaconComputer set when the menu was built. Getting the
        /// remote object and fetching its data are two separate steps; each shows the exception and
        /// stops if it fails. A null reply gets its own message. The returned text is
        /// Box-deserialized and imported into the whole profile.
        /// </summary>
        private void OnNewFromRemoteComputer(object sender, EventArgs e)
        {
            ToolStripItem tool = sender as ToolStripItem;
            if (tool == null) return;

            MultiPCServer helper = null;
            try
            {
                helper = MultiPCServer.GetRemoteObject(tool.Tag as BeaconComputer);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not communicate with " + tool.Text + " to retrieve data" + Environment.NewLine + Environment.NewLine + ex.ToString());
                return;
            }
            if (helper == null) return;
            string item;
            try
            {
                item = helper.GetComputer();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not communicate with " + tool.Text + " to retrieve data" + Environment.NewLine + Environment.NewLine + ex.ToString());
                return;
            }
            if (item == null)
            {
                MessageBox.Show("Could not communicate with " + tool.Text + " to retrieve data (no data returned)");
                return;
            }
            Box box = Box.Deserialize(item);
            // If the text does not deserialize into a Box, the handler returns without any
            // message.
            if (box == null) return;

            // The profile is updated first and the tree is rebuilt last, so the reset tree shows
            // the imported data.
            Program.ToolkitProfile.Import(box);
            Program.DelayedLoad();
            Program.MainForm.MainPage.ResetTree();
        }

        /// <summary>
        /// The "&lt;All Computers&gt;" item has no Tag and is recognized only by its Text. For that
        /// item, errors are not shown one by one: each failing computer sets a flag and the loop
        /// goes on to the next. If any fail, one summary appears and the "Copy completed." message
        /// is skipped. For a single computer, each failure shows the exception details.
        /// </summary>
        private void OnCopyToRemoteComputer(object sender, EventArgs e)
        {
            ToolStripItem tool = sender as ToolStripItem;
            if (tool == null) return;

            if (tool.Text == "<All Computers>")
            {
                List<BeaconComputer> bcomps = MultiPCBeacon.Instance.GetComputers();
                // The profile is boxed once before the loop, so every remote computer receives the
                // same serialized snapshot.
                Box box = Box.BoxObject(Program.ToolkitProfile);
                bool failed = false;
                foreach (BeaconComputer i in bcomps)
                {
                    MultiPCServer helper = null;
                    try
                    {
                        helper = MultiPCServer.GetRemoteObject(i);
                    }
                    catch
                    {
                        failed = true;
                        continue;
                    }
                    if (helper != null)
                        try
                        {
                            helper.SetISBoxerToolkitProfile(box.SerializedObject);
                        }
                        catch { failed = true; }
                }
                if (failed)
                {
                    MessageBox.Show("Copy not completed on one or more remote computers.");
                    return;
                }
            }
            else
            {
                MultiPCServer helper = null;
                try
                {
                    helper = MultiPCServer.GetRemoteObject(tool.Tag as BeaconComputer);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Could not communicate with " + tool.Text + " to send data" + Environment.NewLine + Environment.NewLine + ex.ToString());
                    return;
                }
                if (helper == null) return;

                Box box = Box.BoxObject(Program.ToolkitProfile);
                try
                {
                    helper.SetISBoxerToolkitProfile(box.SerializedObject);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Could not communicate with " + tool.Text + " to send data" + Environment.NewLine + Environment.NewLine + ex.ToString());
                    return;
                }
            }
            MessageBox.Show("Copy completed.");
        }

        /// <summary>
        /// For each detected computer, this sends the boxed profile and then asks for an export. A
        /// failure at either step, on any computer, makes the result false, but the loop still
        /// continues with the rest. If no computers are detected, the loop does nothing and the
        /// result is true. successmg only controls whether the outcome is shown in a message box.
        /// </summary>
        public static bool ExportToAllRemoteComputers(bool successmg)
        {
            bool success = true;
            List<BeaconComputer> bcomps = MultiPCBeacon.Instance.GetComputers();
            Box box = Box.BoxObject(Program.ToolkitProfile);
            foreach (BeaconComputer i in bcomps)
            {
                MultiPCServer helper = null;
                try
                {
                    helper = MultiPCServer.GetRemoteObject(i);
                }
                catch
                {
                    success = false;
                    continue;
                }
                if (helper != null)
                {
                    try
                    {
                        helper.SetISBoxerToolkitProfile(box.SerializedObject);
                        helper.ExportAllToInnerSpace();
                    }
                    catch { success = false; }
                }
            }
            if (successmg)
                MessageBox.Show(success ? "Copy and Export completed." : "Remote export not completed");
            return success;
        }
        /// <summary>
        /// The steps run in a fixed order: the current page must commit its edits, then the local
        /// export must succeed, and only then is anything sent to remote computers. For "&lt;All
        /// Computers&gt;", ExportToAllRemoteComputers is called without its own message so that
        /// this handler shows a single one. For a single computer, sending and exporting are
        /// separate tries with separate error messages.
        /// </summary>
        private void OnExportToRemoteComputer(object sender, EventArgs e)
        {
            ToolStripItem tool = sender as ToolStripItem;
            if (tool == null) return;

            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeExporting);
                return;
            }
            if (!ISBoxer_Toolkit.Pages.Leaf.InnerSpacePage.ExportToInnerSpace(false))
            {
                MessageBox.Show("Remote export not completed");
                return;
            }

            if (tool.Text == "<All Computers>")
            {
                if (!ExportToAllRemoteComputers(false))
                {
                    MessageBox.Show("Remote export not completed");
                    return;
                }
            }
            else
            {
                MultiPCServer helper = null;
                try
                {
                    helper = MultiPCServer.GetRemoteObject(tool.Tag as BeaconComputer);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Could not communicate with " + tool.Text + " to send data" + Environment.NewLine + Environment.NewLine + ex.ToString());
                    return;
                }
                if (helper == null) return;

                Box box = Box.BoxObject(Program.ToolkitProfile);
                try
                {
                    helper.SetISBoxerToolkitProfile(box.SerializedObject);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Could not communicate with " + tool.Text + " to send data" + Environment.NewLine + Environment.NewLine + ex.ToString());
                    return;
                }
                try
                {
                    helper.ExportAllToInnerSpace();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Could not communicate with " + tool.Text + " to send export instruction" + Environment.NewLine + Environment.NewLine + ex.ToString());
                    return;
                }
            }
            MessageBox.Show("Copy and Export completed.");
        }

        /// <summary>
        /// The getter builds a new strip on every read, so beacon state, detected computers and
        /// clipboard contents are current each time the menu opens. The setter passes the value to
        /// the base class, but this getter never returns it.
        /// </summary>
        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                ContextMenuStrip strip = new ContextMenuStrip();
                strip.Items.Add(Localizers.Menus.CreateTerm(Localizers.Terms.Computer), null, new EventHandler(OnCreateComputer));
                strip.Items.Add("-");
                if (!MultiPCBeacon.Instance.Started)
                {
                    strip.Items.Add(Localizers.Menus.StartTerm(Localizers.Terms.MultipleComputerHelper), null, new EventHandler(OnStartHelper));
                }
                else
                {
                    strip.Items.Add(Localizers.Menus.StopTerm(Localizers.Terms.MultipleComputerHelper), null, new EventHandler(OnStopHelper));
                    strip.Items.Add("-");
                    List<BeaconComputer> bcomps = MultiPCBeacon.Instance.GetComputers();
                    // If the beacon is running but sees nothing, the menu shows a plain
                    // informational item with no handler.
                    if (bcomps == null || bcomps.Count == 0)
                    {
                        strip.Items.Add("No remote Computers detected");
                    }
                    else
                    {
                        ToolStripMenuItem menu = new ToolStripMenuItem("New Computer from remote");
                        ToolStripItem i;
                        foreach (BeaconComputer computer in bcomps)
                        {
                            i = menu.DropDownItems.Add(computer.ToString(), null, new EventHandler(OnNewFromRemoteComputer));
                            i.Tag = computer;
                        }
                        strip.Items.Add(menu);

                        menu = new ToolStripMenuItem("Copy ISBoxer Profile to remote");
                        foreach (BeaconComputer computer in bcomps)
                        {
                            i = menu.DropDownItems.Add(computer.ToString(), null, new EventHandler(OnCopyToRemoteComputer));
                            i.Tag = computer;
                        }
                        // The Text "<All Computers>" must match the string compared in
                        // OnCopyToRemoteComputer and OnExportToRemoteComputer, because this item
                        // has no Tag.
                        menu.DropDownItems.Add("<All Computers>", null, new EventHandler(OnCopyToRemoteComputer));
                        strip.Items.Add(menu);

                        menu = new ToolStripMenuItem("Copy + Export all to remote Inner Space");
                        foreach (BeaconComputer computer in bcomps)
                        {
                            i = menu.DropDownItems.Add(computer.ToString(), null, new EventHandler(OnExportToRemoteComputer));
                            i.Tag = computer;
                        }
                        menu.DropDownItems.Add("<All Computers>", null, new EventHandler(OnExportToRemoteComputer));
                        strip.Items.Add(menu);
                    }
                }
                strip.Items.Add("-");
                strip.Items.Add(Localizers.Menus.CopyTerm(Localizers.Terms.Computers), null, new EventHandler(OnCopyToClipboard));
                // A paste item is offered only when the clipboard text deserializes into a Box
                // whose type is Computer or List<Computer>. Any other boxed type offers no paste.
                if (Clipboard.ContainsText())
                {
                    Box box = Box.Deserialize(Clipboard.GetText());
                    if (box != null)
                    {
                        Type type = box.Type;
                        if (type == typeof(Computer))
                            strip.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.Computer), null, new EventHandler(OnPasteBoxFromClipboard));
                        else if (type == typeof(List<Computer>))
                            strip.Items.Add(Localizers.Menus.PasteTerm(Localizers.Terms.Computers), null, new EventHandler(OnPasteBoxFromClipboard));
                    }
                }
                return strip;
            }
            set
            {
                base.ContextMenuStrip = value;
            }
        }

        /// <summary>
        /// Returns true even when the copy stopped because the current page could not finish.
        /// </summary>
        public override bool OnCopyToClipboard()
        {
            OnCopyToClipboard(null, null);
            return true;
        }
        /// <summary>
        /// The current page must commit its edits first so that the clipboard holds current values.
        /// The whole profile's Computers list is boxed, not only this node's children.
        /// </summary>
        private void OnCopyToClipboard(object sender, EventArgs e)
        {
            if (!Program.MainForm.MainPage.FinishCurrentPage())
            {
                MessageBox.Show(Localizers.Messages.FinishBeforeSaving);
                return;
            }
            Clipboard.SetText(Box.BoxObject(Program.ToolkitProfile.Computers).Serialize());
        }
        /// <summary>
        /// The file type is chosen by a case-insensitive suffix: ".Computers.XML" holds a list and
        /// ".Computer.XML" holds one computer. Any other name is refused. XML is read with DTD
        /// processing prohibited and no resolver. Each computer goes through OnImported before the
        /// tree is rebuilt.
        /// </summary>
        private void OnImport(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog()
            {
                FileName = "ISBoxerToolkit.Computers.XML",
                DefaultExt = ".Computers.XML",
                AddExtension = true,
                Filter = "ISBoxer Toolkit Computer Files|*.Computers.XML;*.Computer.XML|All Files|*.*",
                RestoreDirectory = true
            };
            if (ofd.ShowDialog() != DialogResult.OK) return;

            if (ofd.FileName.EndsWith(".Computers.XML", StringComparison.InvariantCultureIgnoreCase))
            {
                try
                {
                    XmlSerializer search = new XmlSerializer(typeof(List<Computer>));
                    using (TextReader reader = new StreamReader(ofd.FileName, Encoding.UTF8))
                    {
                        List<Computer> list = (List<Computer>)search.Deserialize(XmlReader.Create(reader, new XmlReaderSettings() { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
                        if (list == null) return;
                        foreach (Computer i in list)
                            i.OnImported();
                        Program.MainForm.MainPage.ResetTree();
                    }
                }
                catch (Exception ex)
                {
                    // The tree is reset on failure too, because the list loop may have imported
                    // some computers before the exception.
                    MessageBox.Show("Could not import " + ofd.FileName + Environment.NewLine + Environment.NewLine + ex.ToString());
                    Program.MainForm.MainPage.ResetTree();
                }
            }
            else if (ofd.FileName.EndsWith(".Computer.XML", StringComparison.InvariantCultureIgnoreCase))
            {
                try
                {
                    XmlSerializer search = new XmlSerializer(typeof(Computer));
                    using (TextReader reader = new StreamReader(ofd.FileName, Encoding.UTF8))
                    {
                        Computer item = (Computer)search.Deserialize(XmlReader.Create(reader, new XmlReaderSettings() { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
                        if (item == null) return;
                        item.OnImported();
                        Program.MainForm.MainPage.ResetTree();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Could not import " + ofd.FileName + Environment.NewLine + Environment.NewLine + ex.ToString());
                    Program.MainForm.MainPage.ResetTree();
                }
            }
            else
            {
                MessageBox.Show("Unrecognized file extension, cannot import");
            }
        }
        /// <summary>
        /// Writes all of the profile's computers to the chosen file through StoreAllComputers.
        /// Cancelling the dialog writes nothing.
        /// </summary>
        private void OnExport(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog()
            {
                FileName = "ISBoxerToolkit.Computers.XML",
                DefaultExt = ".Computers.XML",
                AddExtension = true,
                Filter = "ISBoxer Toolkit Computers Files|*.Computers.XML|All Files|*.*",
                RestoreDirectory = true
            };
            if (sfd.ShowDialog() != DialogResult.OK) return;

            Program.ToolkitProfile.StoreAllComputers(sfd.FileName);
        }

        /// <summary>
        /// Adds only the tree node. The profile's own list is not touched here, so callers must
        /// have put the Computer into the profile already.
        /// </summary>
        public ComputerTreeNode AddComputer(Computer computer)
        {
            ComputerTreeNode treenode = new ComputerTreeNode(PropertyTreePanel, computer);
            Nodes.Add(treenode);
            return treenode;
        }
        /// <summary>
        /// The root's label cannot be renamed.
        /// </summary>
        public override bool Editable
        {
            get
            {
                return false;
            }
        }
    }
}

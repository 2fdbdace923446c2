/*
 * Generic page for assigning a subset of objects to a host object. A HighlightObjectsContainer
 * supplies the full candidate list, the currently assigned objects and two type names for the
 * prompt. The page shows every candidate in a multi-select list with the assigned ones
 * highlighted. ApplyChanges hands the highlighted items back to the container as a new list, and
 * the container subclass decides how they are stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using System.ComponentModel;

namespace ISBoxer_Toolkit.Pages.Leaf
{
    public class HighlightObjectsPage : ISBoxerPageBase
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        HighlightObjectsContainer Container;

        private IContainer components;
        private ListBox listObjects;
        private Label label1;

        public HighlightObjectsPage(HighlightObjectsContainer container)
        {
            Container = container;
            InitializeComponent();
            // With a null container, the designer's default prompt text remains.
            if (container != null)
            {
                label1.Text = "Here you may assign any " + container.ObjectType + " to this " + container.HostObjectType + " by highlighting it in the list below.";
          
            }
            ResetChanges();
        }

        private void OnUndo(object sender, EventArgs e)
        {
            ResetChanges();
        }
        private void OnApply(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        /// <summary>
        /// Linear search by Equals over an untyped IList, so containers can supply any IList and
        /// matching follows each object's own equality.
        /// </summary>
        static bool LonghandContains(IList list, object o)
        {
            foreach (object lo in list)
            {
                if (lo.Equals(o))
                { return true; }
            }
            return false;

        }

        public override void ResetChanges()
        {
            var selected = Container.SelectedObjects;
            var all = Container.AllObjects;

            // Rebuilding the items from scratch discards unsaved highlights and picks up any
            // objects added to the container since the last reset.
            listObjects.Items.Clear();

            int index;
            foreach (var o in all)
            {
                index = listObjects.Items.Add(o);
                if (LonghandContains(selected, o))
                {
                    listObjects.SetSelected(index, true);

                }
            }

        }

        public override void ApplyChanges()
        {
            // Collects the items in list order, not in the order they were highlighted.
            var o = new List<object>();
            foreach (var item in listObjects.SelectedItems)
            {
                o.Add(item);
            }
            Container.SelectedObjects = o;
        }

        public override bool Finish()
        {
            if (!base.Finish()) { return false; }
            ApplyChanges();
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listObjects = new ListBox();
            this.label1 = new Label();
            this.SuspendLayout();
            // 
            // listObjects
            // 
            this.listObjects.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listObjects.FormattingEnabled = true;
            this.listObjects.Location = new Point(3, 71);
            this.listObjects.Name = "listObjects";
            this.listObjects.SelectionMode = SelectionMode.MultiSimple;
            this.listObjects.Size = new Size(355, 251);
            this.listObjects.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label1.Location = new Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(355, 64);
            this.label1.TabIndex = 1;
            this.label1.Text = "Here you may assign any Action Target Group to this Character Set by highlighting it in the list below.";
            // 
            // HighlightObjectsPage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listObjects);
            this.Name = "HighlightObjectsPage";
            this.Size = new Size(361, 332);
            this.ResumeLayout(false);
        }

    }

    /// <summary>
    /// Subclasses decide what the candidates are and how an assignment is stored; the two strings
    /// only feed the prompt.
    /// </summary>
    public abstract class HighlightObjectsContainer
    {
        public string HostObjectType;
        public string ObjectType;
        public HighlightObjectsContainer(string host_object_type, string object_type)
        {
            HostObjectType = host_object_type;
            ObjectType = object_type;
        }
        public abstract IList SelectedObjects { get; set; }
        public abstract IList AllObjects { get; }
    }
}

/*
 * Edits a working copy of a hotkey set in a three-column grid: row number, combo text, and a "<"
 * button that opens a HotkeyPicker. The page also edits a description text box. The grid binds to
 * the copy's Hotkeys list through a BindingSource. ResetChanges reloads the copy from the original
 * and rebinds the grid. ApplyChanges writes the description into the copy and copies the copy back
 * to the original. An application-wide message filter redirects mouse-wheel messages to the
 * control under the cursor, and the page removes the filter when it is disposed.
 */
using System;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using ISBoxer_Toolkit.Controls;

namespace ISBoxer_Toolkit.Pages.Leaf
{
    public class MenuHotkeySetLeafPage : ISBoxerPageBase, IMessageFilter
    {
        private IContainer components;
        private Label labelDescription;
        private RichTextBoxAuto richDescription;
        private DataGridView dataGridView1;

        [DllImport("user32.dll")]
        private static extern IntPtr WindowFromPoint(Point pt);
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HotkeySet OriginalHotkeySet { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HotkeySet HotkeySet { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingSource BindingSource { get; private set; }

        public MenuHotkeySetLeafPage(HotkeySet hotkeySet)
        {
            OriginalHotkeySet = hotkeySet;
            // The grid and description edit this copy. OriginalHotkeySet changes only in
            // ApplyChanges.
            HotkeySet = new HotkeySet(hotkeySet);
            InitializeComponent();

            labelDescription.Text = Localizers.Pages.DescriptionOfTerm(Localizers.Terms.HotkeySet);

            BindingSource = new BindingSource();
            BindingSource.DataSource = HotkeySet.Hotkeys;

            // Columns are defined by hand. Only the Hotkey column is bound, through
            // DataPropertyName "Combo".
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = BindingSource;

            DataGridViewTextBoxColumn c1 = new DataGridViewTextBoxColumn() { HeaderText = "#", ReadOnly = true, Width = 60 };
            dataGridView1.Columns.Add(c1);
            DataGridViewTextBoxColumn c2 = new DataGridViewTextBoxColumn() { HeaderText = "Hotkey", DataPropertyName = "Combo", Width = 200 };
            dataGridView1.Columns.Add(c2);
            DataGridViewButtonColumn c3 = new DataGridViewButtonColumn() { UseColumnTextForButtonValue = true, Text = "<", Width = 30, MinimumWidth = 30 };
            dataGridView1.Columns.Add(c3);

            dataGridView1.RowsAdded += dataGridView1_RowsAdded;
            dataGridView1.RowsRemoved += dataGridView1_RowsRemoved;

            dataGridView1.CellContentClick += dataGridView1_CellContentClick;
            // The loop stops before the last row, the grid's new-row placeholder, so only real
            // entries get a number. Three entries plus the placeholder make Rows.Count 4 and give
            // the labels 1, 2, 3.
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                DataGridViewCell cell = dataGridView1.Rows[i].Cells[0];
                cell.Value = i + 1;
            }

            // The filter applies to the whole application and would outlive this page if it were
            // not removed on Disposed.
            Application.AddMessageFilter(this);
            Disposed += MenuHotkeySetLeafPage_Disposed;
            ResetChanges();
        }

        public bool PreFilterMessage(ref Message m)
        {
            const int WM_MOUSEWHEEL = 0x20A;
            if (m.Msg == WM_MOUSEWHEEL)
            {
                // LParam packs the screen position as x in the low word (cast to short so negative
                // coordinates survive) and y in the high word. For example, 0x00C80064 gives x 100
                // and y 200.
                Point pos = new Point((short)(m.LParam.ToInt32() & 0xffff), m.LParam.ToInt32() >> 16);
                IntPtr hWnd = WindowFromPoint(pos);
                // The message is redirected only when the window under the cursor differs from its
                // target and is a WinForms control of this process. Returning true consumes the
                // original message, so it is not delivered twice.
                if (hWnd != IntPtr.Zero && hWnd != m.HWnd && Control.FromHandle(hWnd) != null)
                {
                    SendMessage(hWnd, m.Msg, m.WParam, m.LParam);
                    return true;
                }
            }
            return false;
        }

        private void MenuHotkeySetLeafPage_Disposed(object sender, EventArgs e)
        {
            Application.RemoveMessageFilter(this);
        }

        void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            int col = e.ColumnIndex;
            switch (col)
            {
                // Column 2 is the "<" button column.
                case 2:
                    ISKeyCombo tempKc = null;
                    // A click on the placeholder row has no entry at that index, so the picker
                    // starts with null.
                    if (e.RowIndex < HotkeySet.Hotkeys.Count)
                    {
                        tempKc = new ISKeyCombo(HotkeySet.Hotkeys[e.RowIndex]);
                    }
                    HotkeyPicker picker = new HotkeyPicker(tempKc);
                    if (picker.ShowDialog() == DialogResult.OK)
                    {
                        BindingSource bindingSource = (BindingSource)dataGridView1.DataSource;
                        // When the clicked row is the last one, the list is extended with AddNew
                        // and the entry at RowIndex + 1 is removed. This makes sure index RowIndex
                        // exists for the assignment below.
                        if (e.RowIndex == dataGridView1.RowCount - 1)
                        {
                            bindingSource.AddNew();
                            bindingSource.RemoveAt(e.RowIndex + 1);
                        }

                        // The picker's result replaces the entry as a FullISKeyCombo. Refresh is
                        // called so the grid redraws the changed item.
                        HotkeySet.Hotkeys[e.RowIndex] = new FullISKeyCombo(picker.KeyCombo);
                        dataGridView1.Refresh();
                    }
                    // The picker is disposed whether the dialog returned OK or not.
                    picker.Dispose();
                    break;

            }
            return;
        }


        public override void ResetChanges()
        {
            HotkeySet.Copy(OriginalHotkeySet);
            // The grid is rebound after Copy so it shows the reloaded Hotkeys list.
            BindingSource.DataSource = HotkeySet.Hotkeys;
            dataGridView1.Refresh();
            // The description lives only in the text box until ApplyChanges writes it back.
            richDescription.Text = HotkeySet.Description;
        }

        public override void ApplyChanges()
        {
            HotkeySet.Description = richDescription.Text;
            // The original receives both the grid edits, made directly on the copy, and the
            // description.
            OriginalHotkeySet.Copy(HotkeySet);

        }

        public override bool Finish()
        {
            // Changes are applied only if the base check passes.
            if (!base.Finish()) { return false; }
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

        void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Numbers are recomputed on every add and remove so they stay sequential from 1,
            // skipping the placeholder row.
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                DataGridViewCell cell = dataGridView1.Rows[i].Cells[0];
                cell.Value = i + 1;
            }
        }
        void dataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                DataGridViewCell cell = dataGridView1.Rows[i].Cells[0];
                cell.Value = i + 1;
            }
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
            labelDescription = new Label();
            richDescription = new RichTextBoxAuto();
            dataGridView1 = new DataGridView();
            ((ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            labelDescription.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelDescription.AutoSize = true;
            labelDescription.Location = new Point(8, 198);
            labelDescription.Name = "labelDescription";
            labelDescription.Size = new Size(147, 13);
            labelDescription.TabIndex = 8;
            labelDescription.Text = "Description of this Hotkey Set";
            richDescription.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            richDescription.Location = new Point(11, 214);
            richDescription.Name = "richDescription";
            richDescription.Size = new Size(388, 98);
            richDescription.TabIndex = 7;
            richDescription.Text = "";
            dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Location = new Point(11, 3);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.Size = new Size(388, 182);
            dataGridView1.TabIndex = 9;
            AutoScaleDimensions = new SizeF(6F, 13F);
            Controls.Add(dataGridView1);
            Controls.Add(labelDescription);
            Controls.Add(richDescription);
            Name = "MenuHotkeySetLeafPage";
            Size = new Size(407, 315);
            ((ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

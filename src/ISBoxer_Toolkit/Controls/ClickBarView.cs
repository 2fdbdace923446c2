using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// A grid of ClickBarViewCell, Rows by Columns, each ColumnWidth by RowHeight pixels. Every
	/// cell holds a button; a cell without one gets a new button named "Button row,column". A
	/// button keeps its row and column while the grid is resized.
	/// </summary>
	public class ClickBarView : UserControl
	{
		/// <summary>
		/// Buttons by (row, column), kept for cells that a smaller grid hides.
		/// </summary>
		private Dictionary<Point, ClickBar.Button> ButtonsByCell = new Dictionary<Point, ClickBar.Button>();
		private List<ClickBarViewCell> Cells = new List<ClickBarViewCell>();

		private uint _Rows;
		private uint _Columns;
		private uint _RowHeight = 32;
		private uint _ColumnWidth = 32;
		private ClickBar _ClickBar;

		public ClickBarView()
		{
			this.Name = "ClickBarView";
			this.Size = new Size(150, 150);
		}

		/// <summary>
		/// The Click Bar shown. Setting it loads its grid size and buttons.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ClickBar ClickBar
		{
			get { return this._ClickBar; }
			set
			{
				this._ClickBar = value;
				this.ButtonsByCell.Clear();
				if (value != null)
				{
					this._Rows = value.Rows;
					this._Columns = value.Columns;
					this._RowHeight = value.RowHeight;
					this._ColumnWidth = value.ColumnWidth;
					this.LoadButtons(value.Buttons);
				}
				this.BuildCells();
			}
		}

		public uint Rows
		{
			get { return this._Rows; }
			set
			{
				if (this._Rows == value) return;
				this._Rows = value;
				this.BuildCells();
			}
		}

		public uint Columns
		{
			get { return this._Columns; }
			set
			{
				if (this._Columns == value) return;
				this._Columns = value;
				this.BuildCells();
			}
		}

		public uint RowHeight
		{
			get { return this._RowHeight; }
			set
			{
				if (this._RowHeight == value) return;
				this._RowHeight = value;
				this.LayoutCells();
			}
		}

		public uint ColumnWidth
		{
			get { return this._ColumnWidth; }
			set
			{
				if (this._ColumnWidth == value) return;
				this._ColumnWidth = value;
				this.LayoutCells();
			}
		}

		/// <summary>
		/// The buttons of the grid, row by row (Rows times Columns of them).
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<ClickBar.Button> Buttons
		{
			get
			{
				List<ClickBar.Button> ret = new List<ClickBar.Button>();
				for (uint row = 0; row < this._Rows; row++)
				{
					for (uint col = 0; col < this._Columns; col++)
						ret.Add(this.GetButton(row, col));
				}
				return ret;
			}
			set
			{
				this.ButtonsByCell.Clear();
				this.LoadButtons(value);
				this.BuildCells();
			}
		}

		private ClickBarViewCell _SelectedCell;
		/// <summary>
		/// The cell last clicked, or null.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ClickBarViewCell SelectedCell
		{
			get { return this._SelectedCell; }
			set { this._SelectedCell = value; }
		}

		/// <summary>
		/// Raised by a click on a cell, after SelectedCell is set to it; sender is the cell.
		/// </summary>
		public event MouseEventHandler OnCellClicked;

		/// <summary>
		/// Reads a row-by-row list with the current column count.
		/// </summary>
		private void LoadButtons(List<ClickBar.Button> buttons)
		{
			if (buttons == null || this._Columns == 0)
				return;
			for (int i = 0; i < buttons.Count; i++)
			{
				if (buttons[i] != null)
					this.ButtonsByCell[new Point(i % (int)this._Columns, i / (int)this._Columns)] = buttons[i];
			}
		}

		private ClickBar.Button GetButton(uint row, uint col)
		{
			Point key = new Point((int)col, (int)row);
			ClickBar.Button button;
			if (!this.ButtonsByCell.TryGetValue(key, out button))
			{
				button = new ClickBar.Button() { Name = "Button " + (row + 1) + "," + (col + 1) };
				this.ButtonsByCell[key] = button;
			}
			return button;
		}

		private void BuildCells()
		{
			this.SuspendLayout();
			foreach (ClickBarViewCell cell in this.Cells)
			{
				this.Controls.Remove(cell);
				cell.Dispose();
			}
			this.Cells.Clear();
			this._SelectedCell = null;
			for (uint row = 0; row < this._Rows; row++)
			{
				for (uint col = 0; col < this._Columns; col++)
				{
					ClickBarViewCell cell = new ClickBarViewCell() { Row = row, Column = col, BorderStyle = BorderStyle.FixedSingle };
					cell.Button = this.GetButton(row, col);
					cell.MouseClick += new MouseEventHandler(cell_MouseClick);
					this.Cells.Add(cell);
					this.Controls.Add(cell);
				}
			}
			this.LayoutCells();
			this.ResumeLayout();
		}

		private void LayoutCells()
		{
			foreach (ClickBarViewCell cell in this.Cells)
			{
				cell.Location = new Point((int)(cell.Column * this._ColumnWidth), (int)(cell.Row * this._RowHeight));
				cell.Size = new Size((int)this._ColumnWidth, (int)this._RowHeight);
			}
			this.Size = new Size((int)(this._Columns * this._ColumnWidth), (int)(this._Rows * this._RowHeight));
		}

		private void cell_MouseClick(object sender, MouseEventArgs e)
		{
			this._SelectedCell = sender as ClickBarViewCell;
			if (this.OnCellClicked != null)
				this.OnCellClicked(sender, e);
		}
	}
}

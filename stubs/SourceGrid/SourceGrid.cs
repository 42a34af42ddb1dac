// Stand-in for the SourceGrid grid control, which NuGet does not serve: a small working grid with
// only the members that this project calls. It draws its cells (the header row fixed on top and
// header cells set apart), scrolls, selects a row on a click and runs a cell's controllers on a
// double-click. Only the rows in view are drawn, so a year of daily results stays quick.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SourceGrid.Cells;
using SourceGrid.Cells.Controllers;

namespace SourceGrid
{
	public enum CellOptimizeMode
	{
		Default,
		ForRows,
		ForColumns
	}

	public enum GridSelectionMode
	{
		Cell,
		Row,
		Column
	}

	/// <summary>
	/// A grid of cells drawn by the control itself, in rows of ColumnsCount cells.
	/// </summary>
	public class Grid : UserControl
	{
		private const int RowHeight = 20;
		private const int ColumnWidth = 110;
		private readonly List<Cell[]> cells = new List<Cell[]>();
		private int columnsCount;
		private int selectedRow = -1;

		public Grid()
		{
			this.Rows = new RowsCollection(this);
			this.AutoScroll = true;
			this.DoubleBuffered = true;
			this.BackColor = SystemColors.Window;
		}

		/// <summary>
		/// A hint only: the grid always draws just the rows in view.
		/// </summary>
		public CellOptimizeMode OptimizeMode { get; set; }

		public GridSelectionMode SelectionMode { get; set; }

		public string ToolTipText { get; set; }

		public RowsCollection Rows { get; private set; }

		public int ColumnsCount
		{
			get
			{
				return this.columnsCount;
			}
			set
			{
				this.columnsCount = value;
				for (int row = 0; row < this.cells.Count; ++row)
				{
					Cell[] rowCells = this.cells[row];
					Array.Resize(ref rowCells, value);
					this.cells[row] = rowCells;
				}
				this.updateSize();
			}
		}

		public Cell this[int row, int column]
		{
			get
			{
				return this.cells[row][column];
			}
			set
			{
				this.cells[row][column] = value;
				if (value != null)
					value.Grid = this;
				this.Invalidate();
			}
		}

		public class RowsCollection
		{
			private readonly Grid grid;

			internal RowsCollection(Grid grid)
			{
				this.grid = grid;
			}

			/// <summary>
			/// Inserts an empty row before the given index; the index may be the row count.
			/// </summary>
			public void Insert(int index)
			{
				this.grid.cells.Insert(index, new Cell[this.grid.columnsCount]);
				this.grid.updateSize();
			}
		}

		private void updateSize()
		{
			this.AutoScrollMinSize = new Size(this.columnsCount * ColumnWidth, this.cells.Count * RowHeight);
			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Point scroll = this.AutoScrollPosition;
			// Row 0 is drawn last at the top, over whatever row scrolled beneath it.
			int first = Math.Max(1, -scroll.Y / RowHeight);
			int last = Math.Min(this.cells.Count - 1, first + this.ClientSize.Height / RowHeight + 1);
			for (int row = first; row <= last; ++row)
				this.paintRow(e.Graphics, row, scroll.X, scroll.Y + row * RowHeight);
			if (this.cells.Count > 0)
				this.paintRow(e.Graphics, 0, scroll.X, 0);
		}

		private void paintRow(Graphics graphics, int row, int left, int top)
		{
			for (int column = 0; column < this.columnsCount; ++column)
			{
				Rectangle bounds = new Rectangle(left + column * ColumnWidth, top, ColumnWidth, RowHeight);
				Cell cell = this.cells[row][column];
				bool header = cell != null && cell.IsHeader;
				Color back = header ? SystemColors.Control : SystemColors.Window;
				if (!header && row == this.selectedRow && this.SelectionMode == GridSelectionMode.Row)
					back = SystemColors.Highlight;
				using (Brush brush = new SolidBrush(back))
					graphics.FillRectangle(brush, bounds);
				graphics.DrawRectangle(header ? SystemPens.ControlDark : SystemPens.ControlLight, bounds);
				if (cell != null && cell.Value != null)
					TextRenderer.DrawText(graphics, cell.Value.ToString(), this.Font, bounds, back == SystemColors.Highlight ? SystemColors.HighlightText : SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
		}

		/// <summary>
		/// The row and column under a point of the control, or -1 and -1 outside the cells.
		/// </summary>
		private void hitTest(Point point, out int row, out int column)
		{
			Point scroll = this.AutoScrollPosition;
			row = point.Y < RowHeight ? 0 : (point.Y - scroll.Y) / RowHeight;
			column = (point.X - scroll.X) / ColumnWidth;
			if (row >= this.cells.Count || column >= this.columnsCount)
				row = column = -1;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			int row, column;
			this.hitTest(e.Location, out row, out column);
			if (row > 0)
			{
				this.selectedRow = row;
				this.Invalidate();
			}
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			int row, column;
			this.hitTest(e.Location, out row, out column);
			if (row >= 0 && this.cells[row][column] != null)
				this.cells[row][column].OnDoubleClick(e);
		}

		protected override void OnScroll(ScrollEventArgs se)
		{
			base.OnScroll(se);
			this.Invalidate();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			this.Invalidate();
		}
	}
}

namespace SourceGrid.Cells
{
	/// <summary>
	/// A cell showing its Value; it runs each of its controllers on a double-click.
	/// </summary>
	public class Cell
	{
		private readonly List<ControllerBase> controllers = new List<ControllerBase>();
		private object value;

		public Cell()
		{
		}

		public Cell(object value)
		{
			this.value = value;
		}

		internal Grid Grid { get; set; }

		internal virtual bool IsHeader
		{
			get { return false; }
		}

		public object Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
				if (this.Grid != null)
					this.Grid.Invalidate();
			}
		}

		public void AddController(ControllerBase controller)
		{
			this.controllers.Add(controller);
		}

		public void RemoveController(ControllerBase controller)
		{
			this.controllers.Remove(controller);
		}

		internal void OnDoubleClick(EventArgs e)
		{
			foreach (ControllerBase controller in this.controllers.ToArray())
				controller.OnDoubleClick(this, e);
		}
	}

	public class Header : Cell
	{
		public Header()
		{
		}

		public Header(object value) : base(value)
		{
		}

		internal override bool IsHeader
		{
			get { return true; }
		}
	}

	/// <summary>
	/// A column's header, sortable until its SortableHeader controller is removed.
	/// </summary>
	public class ColumnHeader : Header
	{
		public ColumnHeader(object value) : base(value)
		{
			this.AddController(SortableHeader.Default);
		}
	}

	public class RowHeader : Header
	{
		public RowHeader(object value) : base(value)
		{
		}
	}
}

namespace SourceGrid.Cells.Controllers
{
	/// <summary>
	/// A cell's behaviour: a cell calls each of its controllers when it is double-clicked.
	/// </summary>
	public class ControllerBase
	{
		public virtual void OnDoubleClick(Cell sender, EventArgs e)
		{
		}
	}

	/// <summary>
	/// Marks a column header as sortable. This project removes it from every header, so the
	/// stand-in holds no sorting.
	/// </summary>
	public class SortableHeader : ControllerBase
	{
		public static readonly SortableHeader Default = new SortableHeader();
	}
}

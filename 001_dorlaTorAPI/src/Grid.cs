/*
 * Panel that keeps lists of rows and columns, plus a position record for each child placed with a
 * row and column: its UniqueId, cell and spans. Rows and columns take their Index from their list
 * position when created. Every public change calls RaiseModified. Rows and Columns expose the
 * lists as read-only lists, while ChildPositionInfos is internal.
 */
using System;
using System.Collections.Generic;
using dorlaTor.API.Collections;
using dorlaTor.API.Internals.ChartControls;

namespace dorlaTor.API
{
    public class Grid : Panel
    {
        /// <summary>
        /// Holds one entry per child added with a cell; children added through the one-argument
        /// Panel.AddChild get no entry.
        /// </summary>
        private readonly IList<GridChildPositionInfo> _childPositionInfos = new List<GridChildPositionInfo>();
        private readonly IList<GridColumn> _columns = new List<GridColumn>();
        private readonly IList<GridRow> _rows = new List<GridRow>();
        private bool _showGridLines;

        /// <summary>
        /// A grid built this way has no rows or columns, yet a child can still be placed at row 0,
        /// column 0.
        /// </summary>
        public Grid() :
            this(rowsCount: 0, columnsCount: 0)
        {
        }

        /// <summary>
        /// Rows and columns are created before Rows and Columns are assigned; a negative count
        /// throws from AddRows or AddColumns.
        /// </summary>
        public Grid(int rowsCount, int columnsCount)
        {
            AddRows(rowsCount);
            AddColumns(columnsCount);

            Rows = new ReadonlyList<GridRow>(_rows);
            Columns = new ReadonlyList<GridColumn>(_columns);

            _showGridLines = false;
        }


        public IReadonlyList<GridRow> Rows { get; }
        public IReadonlyList<GridColumn> Columns { get; }

        public bool ShowGridLines
        {
            get { return _showGridLines; }
            set
            {
                if (_showGridLines == value)
                {
                    return;
                }

                _showGridLines = value;
                RaiseModified();
            }
        }

        internal IEnumerable<GridChildPositionInfo> ChildPositionInfos
        {
            get { return _childPositionInfos; }
        }


        public void AddChild(ControlBase child, int row, int column)
        {
            AddChild(child, row, column, 1, 1);
        }

        /// <summary>
        /// Every check runs before anything changes, so a rejected call leaves the grid untouched.
        /// Row 0 and column 0 pass even when no rows or columns exist. Spans must be at least 1 but
        /// are not checked against the grid: row 1 with rowSpan 5 in a three-row grid is accepted.
        /// </summary>
        public void AddChild(ControlBase child, int row, int column, int rowSpan, int columnSpan)
        {
            if (row < 0 || column < 0 || rowSpan < 1 || columnSpan < 1)
            {
                throw new ArgumentOutOfRangeException();
            }

            if (row != 0 && row >= Rows.Count)
            {
                throw new ArgumentOutOfRangeException();
            }

            if (column != 0 && column >= Columns.Count)
            {
                throw new ArgumentOutOfRangeException();
            }

            // Panel.AddChild sets the parent id and notifies the provider before the cell position
            // is recorded.
            AddChild(child);
            _childPositionInfos.Add(new GridChildPositionInfo(child.UniqueId, row, column, rowSpan, columnSpan));
            RaiseModified();
        }

        public GridRow AddRow()
        {
            var gridRow = CreateGridRow();
            RaiseModified();
            return gridRow;
        }

        public GridColumn AddColumn()
        {
            var gridColumn = CreateGridColumn();
            RaiseModified();
            return gridColumn;
        }

        /// <summary>
        /// Creates the rows without raising Modified for each one, then raises it once at the end,
        /// even when count is 0.
        /// </summary>
        public void AddRows(int count)
        {
            if (count < 0)
            {
                throw new ArgumentException(count + " is not valid value for rows count");
            }

            for (var i = 0; i < count; i++)
            {
                CreateGridRow();
            }

            RaiseModified();
        }

        public void AddColumns(int count)
        {
            if (count < 0)
            {
                throw new ArgumentException(count + " is not valid value for columns count");
            }

            for (var i = 0; i < count; i++)
            {
                CreateGridColumn();
            }

            RaiseModified();
        }

        public void RemoveRowAt(int index)
        {
            _rows.RemoveAt(index);
            RaiseModified();
        }

        public void RemoveColumnAt(int index)
        {
            _columns.RemoveAt(index);
            RaiseModified();
        }

        /// <summary>
        /// Index is the slot just filled, so the third row created gets index 2.
        /// </summary>
        private SmallGridRow CreateGridRow()
        {
            var row = new SmallGridRow();
            _rows.Add(row);
            row.Index = _rows.Count - 1;

            return row;
        }

        private SmallGridColumn CreateGridColumn()
        {
            var column = new SmallGridColumn();
            _columns.Add(column);
            column.Index = _columns.Count - 1;

            return column;
        }

        internal override void Accept(IChartControlVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}

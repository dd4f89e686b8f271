using System;

namespace dorlaTor.API
{
    /// <summary>
    /// The cell a Grid child occupies, matched to the child by its UniqueId.
    /// </summary>
    internal class GridChildPositionInfo
    {
        public GridChildPositionInfo(Guid childId, int row, int column, int rowSpan, int columnSpan)
        {
            ChildId = childId;
            Row = row;
            Column = column;
            RowSpan = rowSpan;
            ColumnSpan = columnSpan;
        }

        public Guid ChildId { get; }

        public int Row { get; }

        public int Column { get; }

        public int RowSpan { get; }

        public int ColumnSpan { get; }
    }
}

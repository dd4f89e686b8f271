using System.Globalization;

namespace Android.Database
{
    /// <summary>A cursor over rows held in memory.</summary>
    public class MatrixCursor : Java.Lang.Object, ICursor
    {
        private readonly string[] _columns;
        private readonly List<object[]> _rows = new List<object[]>();

        public MatrixCursor(string[] columnNames)
        {
            _columns = columnNames ?? Array.Empty<string>();
        }

        public int Count => _rows.Count;

        public int Position { get; private set; } = -1;

        public bool IsClosed { get; private set; }

        /// <summary>
        /// Rows of any length are accepted here, whereas Android's MatrixCursor throws
        /// IllegalArgumentException when the value count differs from the column count.
        /// </summary>
        public void AddRow(object[] columnValues) => _rows.Add(columnValues);

        public string[] GetColumnNames() => _columns.ToArray();

        public int GetColumnIndex(string columnName) => Array.IndexOf(_columns, columnName);

        public int GetColumnIndexOrThrow(string columnName)
        {
            var index = GetColumnIndex(columnName);
            return index >= 0 ? index : throw new Java.Lang.IllegalArgumentException("column '" + columnName + "' does not exist");
        }

        public bool MoveToFirst() => MoveToPosition(0);

        public bool MoveToNext() => MoveToPosition(Position + 1);

        public bool MoveToPosition(int position)
        {
            Position = Math.Clamp(position, -1, _rows.Count);
            return Position >= 0 && Position < _rows.Count;
        }

        /// <summary>
        /// A null value gives an empty string here, because Convert.ToString maps null to empty,
        /// whereas Android's MatrixCursor returns null.
        /// </summary>
        public string GetString(int columnIndex) => Convert.ToString(Value(columnIndex), CultureInfo.InvariantCulture);

        public int GetInt(int columnIndex) => Convert.ToInt32(Value(columnIndex) ?? 0, CultureInfo.InvariantCulture);

        public long GetLong(int columnIndex) => Convert.ToInt64(Value(columnIndex) ?? 0L, CultureInfo.InvariantCulture);

        public bool IsNull(int columnIndex) => Value(columnIndex) == null;

        public void Close() => IsClosed = true;

        private object Value(int columnIndex)
        {
            if (IsClosed)
            {
                throw new Java.Lang.IllegalStateException("Cursor is closed");
            }

            if (Position < 0 || Position >= _rows.Count)
            {
                throw new Java.Lang.IndexOutOfBoundsException("Cursor is not on a row");
            }

            var row = _rows[Position];
            return columnIndex >= 0 && columnIndex < row.Length ? row[columnIndex] : throw new Java.Lang.IndexOutOfBoundsException("column " + columnIndex);
        }
    }
}

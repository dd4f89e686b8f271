using Android.Runtime;

namespace Android.Database
{
    public interface ICursor : IJavaObject
    {
        int Count { get; }

        int Position { get; }

        bool IsClosed { get; }

        string[] GetColumnNames();

        int GetColumnIndex(string columnName);

        int GetColumnIndexOrThrow(string columnName);

        bool MoveToFirst();

        bool MoveToNext();

        bool MoveToPosition(int position);

        string GetString(int columnIndex);

        int GetInt(int columnIndex);

        long GetLong(int columnIndex);

        bool IsNull(int columnIndex);

        void Close();
    }
}

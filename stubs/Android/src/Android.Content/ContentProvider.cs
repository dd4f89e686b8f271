using Android.Database;

namespace Android.Content
{
    /// <summary>A component that serves content by URI; the base answers nothing.</summary>
    public class ContentProvider : Java.Lang.Object
    {
        public Context Context { get; internal set; }

        /// <summary>
        /// Android declares these abstract; here each has a body that returns true, null or zero.
        /// </summary>
        public virtual bool OnCreate() => true;

        public virtual ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) => null;

        public virtual string GetType(Android.Net.Uri uri) => null;

        public virtual Android.Net.Uri Insert(Android.Net.Uri uri, ContentValues values) => null;

        public virtual int Delete(Android.Net.Uri uri, string selection, string[] selectionArgs) => 0;

        public virtual int Update(Android.Net.Uri uri, ContentValues values, string selection, string[] selectionArgs) => 0;
    }
}

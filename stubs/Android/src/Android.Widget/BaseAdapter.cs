using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    /// <summary>An adapter that tells the lists showing it when its data changed.</summary>
    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        protected BaseAdapter() { }

        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal event Action DataSetChanged;

        public abstract int Count { get; }

        public virtual bool HasStableIds => false;

        public virtual bool IsEmpty => Count == 0;

        public virtual int ViewTypeCount => 1;

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public virtual int GetItemViewType(int position) => 0;

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);

        public virtual bool AreAllItemsEnabled() => true;

        public virtual bool IsEnabled(int position) => true;

        public virtual void NotifyDataSetChanged() => DataSetChanged?.Invoke();

        /// <summary>
        /// This stub raises the same event as NotifyDataSetChanged, while Android sends its
        /// observers a separate invalidated call.
        /// </summary>
        public virtual void NotifyDataSetInvalidated() => DataSetChanged?.Invoke();
    }
}

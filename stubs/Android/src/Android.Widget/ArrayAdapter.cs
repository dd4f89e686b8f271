using Android.Content;
using Android.Views;

namespace Android.Widget
{
    /// <summary>Rows made from a layout whose TextView shows each item's text.</summary>
    public class ArrayAdapter : BaseAdapter
    {
        private readonly int _resource;
        private readonly int _textViewResourceId;

        public ArrayAdapter(Context context, int resource) : this(context, resource, 0, null) { }

        public ArrayAdapter(Context context, int resource, int textViewResourceId, System.Collections.IEnumerable objects)
        {
            Context = context;
            _resource = resource;
            _textViewResourceId = textViewResourceId;
            if (objects != null)
                foreach (var item in objects)
                    Items.Add(item);
        }

        internal List<object> Items { get; } = new List<object>();

        public Context Context { get; }

        public override int Count => Items.Count;

        public int DropDownViewResource { get; private set; }

        public void SetDropDownViewResource(int resource) => DropDownViewResource = resource;

        public void Clear()
        {
            Items.Clear();
            NotifyDataSetChanged();
        }

        public override Java.Lang.Object GetItem(int position) =>
            Items[position] as Java.Lang.Object ?? new Java.Lang.String(Items[position]?.ToString());

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent) => CreateView(position, convertView, parent, _resource);

        public override View GetDropDownView(int position, View convertView, ViewGroup parent) =>
            CreateView(position, convertView, parent, DropDownViewResource != 0 ? DropDownViewResource : _resource);

        private View CreateView(int position, View convertView, ViewGroup parent, int resource)
        {
            var view = convertView ?? LayoutInflater.From(Context).Inflate(resource, parent, false);
            // A textViewResourceId that finds no view also gives this IllegalStateException here,
            // where Android throws a RuntimeException saying the ID was not found in the item
            // layout.
            var text = _textViewResourceId == 0 ? view as TextView : view.FindViewById<TextView>(_textViewResourceId);
            if (text == null)
                throw new Java.Lang.IllegalStateException("ArrayAdapter requires the resource ID to be a TextView");
            var item = Items[position];
            text.TextFormatted = item as Java.Lang.ICharSequence ?? new Java.Lang.String(item?.ToString());
            return view;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int resource) : base(context, resource) { }

        public ArrayAdapter(Context context, int resource, IList<T> objects) : base(context, resource, 0, objects) { }

        public ArrayAdapter(Context context, int resource, T[] objects) : base(context, resource, 0, objects) { }

        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects) : base(context, resource, textViewResourceId, objects) { }

        /// <summary>
        /// Add, AddAll, Insert and Remove always notify; unlike Android, this stub has no
        /// setNotifyOnChange switch.
        /// </summary>
        public void Add(T item)
        {
            Items.Add(item);
            NotifyDataSetChanged();
        }

        public void AddAll(ICollection<T> collection)
        {
            foreach (var item in collection)
                Items.Add(item);
            NotifyDataSetChanged();
        }

        public void Insert(T item, int index)
        {
            Items.Insert(index, item);
            NotifyDataSetChanged();
        }

        public void Remove(T item)
        {
            Items.Remove(item);
            NotifyDataSetChanged();
        }

        public new T GetItem(int position) => (T)Items[position];

        public int GetPosition(T item) => Items.IndexOf(item);
    }
}

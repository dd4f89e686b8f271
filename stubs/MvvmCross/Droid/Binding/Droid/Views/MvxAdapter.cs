// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.Collections;
using System.Collections.Specialized;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.ExtensionMethods;
using MvvmCross.Platform.WeakSubscription;

namespace MvvmCross.Binding.Droid.Views
{
    /// <summary>
    /// A list adapter over an items source: each row is a template (ItemTemplateId, or
    /// DropDownItemTemplateId for a drop-down row) bound to its item. A recycled row of the same
    /// template (found through its content's Tag) only gets the new item. A source that raises
    /// CollectionChanged refreshes the list.
    /// </summary>
    public class MvxAdapter : BaseAdapter, IMvxAdapter
    {
        private IEnumerable _itemsSource;
        private IDisposable _subscription;

        public MvxAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            Context = context;
            BindingContext = bindingContext;
        }

        protected MvxAdapter(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        protected Context Context { get; }

        protected IMvxAndroidBindingContext BindingContext { get; }

        public int ItemTemplateId { get; set; }

        public int DropDownItemTemplateId { get; set; }

        [MvxSetToNullAfterBinding]
        public virtual IEnumerable ItemsSource
        {
            get => _itemsSource;
            set => SetItemsSource(value);
        }

        public override int Count => _itemsSource.Count();

        protected virtual void SetItemsSource(IEnumerable value)
        {
            // When the same source object is set again, nothing is reloaded here. MvvmCross also
            // offers ReloadOnAllItemsSourceSets to force a reload in that case, and this stub has
            // no such switch.
            if (ReferenceEquals(_itemsSource, value))
            {
                return;
            }

            _subscription?.Dispose();
            _subscription = null;
            _itemsSource = value;
            if (value is INotifyCollectionChanged observable)
            {
                _subscription = observable.WeakSubscribe(OnItemsSourceCollectionChanged);
            }

            NotifyDataSetChanged();
        }

        protected virtual void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyDataSetChanged(e);
        }

        public virtual void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            RealNotifyDataSetChanged();
        }

        public override void NotifyDataSetChanged()
        {
            RealNotifyDataSetChanged();
        }

        protected virtual void RealNotifyDataSetChanged()
        {
            base.NotifyDataSetChanged();
        }

        public virtual object GetRawItem(int position)
        {
            return _itemsSource.ElementAt(position);
        }

        public virtual int GetPosition(object value)
        {
            return _itemsSource.GetPosition(value);
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return new MvxJavaContainer(GetRawItem(position));
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return GetView(position, convertView, parent, ItemTemplateId);
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetView(position, convertView, parent, DropDownItemTemplateId);
        }

        protected virtual View GetView(int position, View convertView, ViewGroup parent, int templateId)
        {
            if (_itemsSource == null)
            {
                return null;
            }

            return GetBindableView(convertView, GetRawItem(position), parent, templateId);
        }

        protected virtual View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
            // A reusable row is found through the Tag of its content view. In MvvmCross the row
            // view itself is the list item view, and the adapter reuses it directly.
            if (convertView?.Tag is IMvxListItemView recycled && recycled.TemplateId == templateId)
            {
                recycled.DataContext = dataContext;
                return recycled.Content;
            }

            var itemView = CreateBindableView(dataContext, parent, templateId);
            itemView.Content.Tag = itemView as Java.Lang.Object;
            return itemView.Content;
        }

        protected virtual IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            return new MvxListItemView(Context, BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _subscription?.Dispose();
                _subscription = null;
            }

            base.Dispose(disposing);
        }
    }
}

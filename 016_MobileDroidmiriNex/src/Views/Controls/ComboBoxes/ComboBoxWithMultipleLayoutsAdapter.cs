/*
 * Supplies the rows of the combo box's popup list from a plain IEnumerable, choosing each row's
 * view type, layout and view creator through an IExtendedTemplateSelectorForComboBox. Setting
 * ItemsSource refreshes the list and, for observable collections, keeps it refreshed through a
 * weak subscription. A row view is recycled only when its template matches. Clickable rows report
 * their list position through ItemIndexClicked, which the combo box turns into its selection, and
 * the same selector builds the separate selected-item view.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.View;
using Core.Framework.Extension;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.Binders;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Binding.ExtensionMethods;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.WeakSubscription;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    public class ComboBoxWithMultipleLayoutsAdapter : BaseAdapter
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ComboBoxWithMultipleLayoutsAdapter));

        // Private variables
        private IEnumerable _itemsSource;
        /// <summary>
        /// Subscription to the current source's change events, disposed whenever the source is
        /// replaced so the old collection stops driving refreshes.
        /// </summary>
        private IDisposable _subscription;
        private IExtendedTemplateSelectorForComboBox _itemTemplateSelector;

        public ComboBoxWithMultipleLayoutsAdapter(Context context)
        {
            Context = context;
            
            // A single binding context on this context's inflater; its inflater holder is passed
            // to every view creator.
            BindingContext = new MvxAndroidBindingContext(Context,
                new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context)));

            if (BindingContext == null)
                throw new MvxException("bindingContext is null during MvxAdapter creation - Adapter's should only be created when a specific binding context has been placed on the stack");
        }
        
        protected ComboBoxWithMultipleLayoutsAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event Action<int> ItemIndexClicked;

        private Context Context { get; }

        private IMvxAndroidBindingContext BindingContext { get; }

        /// <summary>
        /// MvvmCross sets this property to null when the binding is torn down, which goes through
        /// SetItemsSource and disposes the subscription.
        /// </summary>
        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get => _itemsSource;
            set => SetItemsSource(value);
        }

        public override int Count => ItemsSource.Count();

        private void SetItemsSource(IEnumerable value)
        {
            // The same instance is ignored, so assigning the same observable collection again does
            // not resubscribe, while a new list instance with the same items still refreshes.
            if (_itemsSource == value)
                return;

            _subscription?.Dispose();
            _subscription = null;

            _itemsSource = value;
            // Sources that are not lists still work, but Count, GetPosition and ElementAt then
            // have to walk them as plain enumerables.
            if (_itemsSource != null && _itemsSource is not IList)
            {
                _logger.Warn(
                    "You are currently binding to IEnumerable - this can be inefficient, especially for large collections. Binding to IList is more efficient.");
            }

            if (_itemsSource is INotifyCollectionChanged newObservable)
            {
                _subscription = newObservable?.WeakSubscribe(OnItemsSourceCollectionChanged);
            }

            NotifyDataSetChanged();
        }
        
        public IExtendedTemplateSelectorForComboBox ItemTemplateSelector
        {
            get => _itemTemplateSelector;
            set
            {
                if (_itemTemplateSelector == value)
                    return;

                _itemTemplateSelector = value;
                // With no source there are no rows to rebuild, so the refresh is skipped.
                if (_itemsSource == null)
                    return;

                NotifyDataSetChanged();
            }
        }
        
        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyDataSetChanged(e);
        }

        /// <summary>
        /// The change details are not used: every kind of collection change refreshes the whole
        /// list.
        /// </summary>
        private void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            RealNotifyDataSetChanged();
        }

        public override void NotifyDataSetChanged()
        {
            RealNotifyDataSetChanged();
        }

        /// <summary>
        /// Exceptions from the base refresh are logged and passed to the dev-fail service instead
        /// of propagating to the caller.
        /// </summary>
        private void RealNotifyDataSetChanged()
        {
            try
            {
                base.NotifyDataSetChanged();
            }
            catch (Exception exception)
            {
                _logger.InfoException(exception, "Exception masked during Adapter RealNotifyDataSetChanged Are you trying to update your collection from a background task? See http://goo.gl/0nW0L6");
                DevFailStaticService.FailIfNeeded("Exception masked during Adapter RealNotifyDataSetChanged Are you trying to update your collection from a background task? See http://goo.gl/0nW0L6");
            }
        }
        
        public int GetPosition(object item)
        {
            return ItemsSource.GetPosition(item);
        }

        public object GetRawItem(int position)
        {
            return ItemsSource.ElementAt(position);
        }

        public override Object GetItem(int position)
        {
            return null;
        }

        /// <summary>
        /// The row position also serves as the row id.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// The popup rows use the same views as GetView.
        /// </summary>
        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetView(position, convertView, parent);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (ItemsSource == null)
            {
                DevFailStaticService.FailIfNeeded("GetView called when ItemsSource is null");
                return null;
            }

            var dataContext = GetRawItem(position);
            return GetBindableView(convertView, dataContext, parent);
        }

        /// <summary>
        /// A recycled view is reused only when its tag holds a BaseListItemView built from the same
        /// layout. For example, a convertView made with layout 7 that is offered for an item whose
        /// type maps to layout 9 is dropped, and a new view is built.
        /// </summary>
        private View GetBindableView(View convertView, object dataContext, ViewGroup parent)
        {
            BaseListItemView bindableView = null;
            var dataContextViewType = ItemTemplateSelector.GetItemViewType(dataContext);
            int templateId = ItemTemplateSelector.GetItemLayoutId(dataContextViewType);
            if (convertView?.Tag is BaseListItemView listItemView && listItemView.TemplateId == templateId)
            {
                bindableView = listItemView;
            }
            else
            {
                bindableView = CreateBindableView(dataContext, parent, templateId);
                // Tagging the content with its wrapper is what lets the check above recognise it
                // when Android hands it back as convertView.
                bindableView.Content.Tag = bindableView;
            }
            // Whether reused or new, the view is always rebound to the current item.
            BindBindableView(dataContext, bindableView);
            return bindableView.Content;
        }
        
        private void BindBindableView(object source, IMvxListItemView viewToUse)
        {
          viewToUse.DataContext = source;
        }
        
        private BaseListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            var dataContextViewType = ItemTemplateSelector.GetItemViewType(dataContext);
            BaseListItemView view = ItemTemplateSelector.GetViewCreator(dataContextViewType)(Context, BindingContext.LayoutInflaterHolder,
                dataContext, parent, templateId);
            view.Initialize();

            // Only view types the selector marks as clickable get the handler, so taps on other
            // rows never reach ItemIndexClicked.
            if (IsClickable(dataContextViewType))
            {
                view.Content.Click += new EventHandler(ItemOnClick).AsWeak();
            }
            
            return view;
        }
        
        private bool IsClickable(int viewType)
        {
            return ItemTemplateSelector == null || ItemTemplateSelector.IsClickable(viewType);
        }

        private void ItemOnClick(object sender, EventArgs e)
        {
            var view = (View)sender;
            // The position is read from the enclosing ListView at click time, so a recycled row
            // reports its current position; a view outside a ListView is ignored.
            if (view.Parent is not ListView parent)
                return;
            var position = parent.GetPositionForView(view);
            ItemIndexClicked.Raise(position);
        }

        /// <summary>
        /// Builds the view shown inside the combo box itself, and returns null when no selector is
        /// set.
        /// </summary>
        public BaseListItemView CreateSelectedItemView(object dataContext, ViewGroup parent, int templateId)
        {
            return ItemTemplateSelector?.CreateSelectedItem(Context, BindingContext.LayoutInflaterHolder, dataContext,
                parent);
        }
    }
}

/*
 * An MvxRecyclerAdapter that wraps the bound collection in a DecoratedCollectionAdapter, which
 * adds header and footer rows. The view type at each position selects the layout, the view holder
 * factory and whether clicks are wired. Header and footer data contexts are kept in fields so they
 * carry over whenever the items source is replaced. Activate and Deactivate set a flag, which
 * decides whether a newly created collection adapter is activated at once. Every created bindable
 * holder is recorded so its bindings can be cleared on detach and restored on reattach.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Android.Content;
using Android.Views;
using Mobile.Droid.Infrastructure.Services;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;
using MvvmCross.Platform.Core;
using JetBrains.Annotations;
using Mobile.ViewModels.Collections;
using System.Collections.Specialized;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
	public class DecoratedRecyclerViewAdapter : MvxRecyclerAdapter
	{
		/// <summary>
		/// Notified after each row is bound.
		/// </summary>
		private readonly IRecyclerViewAdapterEventsListener _listener;

		private readonly int _footerId;
		private readonly int _headerId;
		private readonly MvxSimpleLayoutInflaterHolder _layoutInflaterHolder;

		private bool _activated;

		private INotifyPropertyChanged _footerDataContext;
		private INotifyPropertyChanged _headerDataContext;

		private Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> _viewHolderCreator;
		private Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> _headerViewHolderCreator;
		private Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> _footerViewHolderCreator;

		private readonly List<IBindableViewHolder> _allCreatedViewHolders = new List<IBindableViewHolder>();

		public DecoratedRecyclerViewAdapter(
			Context context,
			int headerId,
			int footerId,
			[NotNull] IRecyclerViewAdapterEventsListener listener)
		{
			_headerId = headerId;
			_footerId = footerId;
			_listener = listener;

			_layoutInflaterHolder = new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context));
			// A zero id means no layout was configured. Only a configured header or footer gets a
			// placeholder MvxNullViewModel as its starting data context.
			if (_headerId != 0)
			{
				HeaderDataContext = new MvxNullViewModel();
			}

			if (_footerId != 0)
			{
				FooterDataContext = new MvxNullViewModel();
			}
		}

		public override IEnumerable ItemsSource => CollectionAdapter?.OriginalCollection;

		private DecoratedCollectionAdapter CollectionAdapter { get; set; }

		public bool IsHeaderVisible
		{
			// With no collection adapter this reports false, and the setter drops the value.
			// SetCollectionAdapter does not reapply it later.
			get => CollectionAdapter != null && CollectionAdapter.IsHeaderVisible;
			set
			{
				if (CollectionAdapter != null)
				{
					CollectionAdapter.IsHeaderVisible = value;
				}
			}
		}

		public INotifyPropertyChanged HeaderDataContext
		{
			get => _headerDataContext;
			set
			{
				// The value is kept in the field even without a collection adapter, so
				// SetCollectionAdapter copies it into the next one.
				_headerDataContext = value;
				if (CollectionAdapter != null)
				{
					CollectionAdapter.Header = value;
				}
			}
		}

		public bool IsFooterVisible
		{
			get => CollectionAdapter != null && CollectionAdapter.IsFooterVisible;
			set
			{
				if (CollectionAdapter != null)
				{
					CollectionAdapter.IsFooterVisible = value;
				}
			}
		}

		public INotifyPropertyChanged FooterDataContext
		{
			get => _footerDataContext;
			set
			{
				_footerDataContext = value;
				if (CollectionAdapter != null)
				{
					CollectionAdapter.Footer = value;
				}
			}
		}

		private IExtendedTemplateSelector ExtendedTemplateSelector => ItemTemplateSelector as IExtendedTemplateSelector;

		public void SetCollectionAdapter(IEnumerable itemsSource)
		{
			// The previous collection adapter is deactivated before it is replaced, whether or not
			// a new source follows.
			CollectionAdapter?.DeactivateIfNeeded();
			if (itemsSource != null)
			{
				CollectionAdapter = new DecoratedCollectionAdapter(itemsSource)
				{
					Header = HeaderDataContext,
					Footer = FooterDataContext
				};
				// Activates only if Activate has already been called. Otherwise the later Activate
				// call does it.
				if (_activated)
				{
					CollectionAdapter.TryToActivate();
				}
			}
			else
			{
				CollectionAdapter = null;
			}

			SetItemsSource(CollectionAdapter);
		}

		public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
		{
			ThreadAssert.IsUI();
			base.NotifyDataSetChanged(e);
			// Raised after the base has processed the change, and only on the UI thread, as the
			// assert requires.
			DataSetChanged.Raise();
		}

		public event Action DataSetChanged;

		protected override void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			ThreadAssert.IsUI();
			base.OnItemsSourceCollectionChanged(sender, e);
		}

		public override void OnBindViewHolder(global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
		{
			using (TestToolsPerformanceLog.Measure($"OnBindViewHolder for {holder.GetType().Name}"))
			{
				// Holders that support a preview receive the item before the regular binding runs.
				// A null item skips the preview.
				if (holder is IViewHolderWithPreview viewHolderPreview)
				{
					var item = GetItem(position);
					if (item != null)
					{
						viewHolderPreview.UpdatePreview(item);
					}
				}

				base.OnBindViewHolder(holder, position);
				// Called after the base binding, so the listener sees the position once the row is
				// bound.
				_listener.OnItemBound(position);
			}
		}

		protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
		{
			int layoutId;
			// Header and footer view types use the ids from XML. Any other type asks the item
			// template selector for its layout.
			switch ((DecoratedRecyclerViewType)viewType)
			{
				case DecoratedRecyclerViewType.Footer:
					layoutId = _footerId;
					break;

				case DecoratedRecyclerViewType.Header:
					layoutId = _headerId;
					break;

				default:
					layoutId = ItemTemplateSelector.GetItemLayoutId(viewType);
					break;
			}

			using (TestToolsPerformanceLog.Measure($"Recycler view inflate for viewType: {viewType}"))
			{
				// The view is not attached to the parent here, because the RecyclerView adds it
				// itself.
				return LayoutInflater.From(parent.Context).Inflate(layoutId, parent, false);
			}
		}

		public override global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var result = CreateNewViewHolder(parent, viewType);
			if (result is IBindableViewHolder viewHolder)
			{
				// Only holders implementing IBindableViewHolder are tracked for the clear and
				// restore of bindings on detach and attach.
				_allCreatedViewHolders.Add(viewHolder);
			}
			return result;
		}

		private global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder CreateNewViewHolder(ViewGroup parent, int viewType)
		{
			var bindingContext = new MvxAndroidBindingContext(parent.Context, _layoutInflaterHolder);

			var itemView = InflateViewForHolder(parent, viewType, bindingContext);

			var viewHolderFactory = GetViewHolderCreator(viewType);
			var result = viewHolderFactory != null
				? viewHolderFactory(itemView, bindingContext)
				: new MvxRecyclerViewHolder(itemView, bindingContext);

			if (IsClickable(viewType))
			{
				// Click and long click handlers are attached only to view types that IsClickable
				// allows.
				result.Click = ItemClick;
				result.LongClick = ItemLongClick;
			}

			return result;
		}

		public override void OnViewDetachedFromWindow(Java.Lang.Object holder)
		{
			(holder as BaseRecyclerViewHolder)?.ClearAnimation();

			base.OnViewDetachedFromWindow(holder);
		}

		private bool IsClickable(int viewType)
		{
			if (ExtendedTemplateSelector != null)
			{
				return ExtendedTemplateSelector.IsClickable(viewType);
			}

			// Without an extended selector, only plain item rows are clickable, and header and
			// footer rows are not.
			return viewType == (int)DecoratedRecyclerViewType.Item;
		}

		private Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
		{
			switch ((DecoratedRecyclerViewType)viewType)
			{
				case DecoratedRecyclerViewType.Footer:
					return _footerViewHolderCreator;

				case DecoratedRecyclerViewType.Header:
					return _headerViewHolderCreator;
			}

			// An item type uses the extended selector's creator if it returns one, and otherwise
			// the creator set through SetViewHolderCreator.
			return ExtendedTemplateSelector?.GetViewHolderCreator(viewType) ?? _viewHolderCreator;
		}

		/// <summary>
		/// Sealed so that every view type decision goes through the header and footer position
		/// checks.
		/// </summary>
		public sealed override int GetItemViewType(int position)
		{
			return GetItemViewTypeImplementation(position);
		}

		private int GetItemViewTypeImplementation(int position)
		{
			// Example: with a header and a footer and ItemCount of 5, position 0 is the header, 4
			// is the footer, and 1 to 3 are resolved from their items.
			if (position == 0 && CollectionAdapter?.HasHeader == true)
			{
				return (int)DecoratedRecyclerViewType.Header;
			}

			if (position == ItemCount - 1 && CollectionAdapter?.HasFooter == true)
			{
				return (int)DecoratedRecyclerViewType.Footer;
			}

			var item = GetItem(position);
			return OnGetItemViewType(item);
		}

		private int OnGetItemViewType(object item)
		{
			// The default selector always maps to the Item type, regardless of the item.
			if (ItemTemplateSelector is MvxDefaultTemplateSelector)
			{
				return (int)DecoratedRecyclerViewType.Item;
			}
			return ItemTemplateSelector.GetItemViewType(item);
		}

		public void SetViewHolderCreator(Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> creator)
		{
			_viewHolderCreator = creator;
		}

		public void SetHeaderViewHolderCreator(Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> creator)
		{
			_headerViewHolderCreator = creator;
		}

		public void SetFooterViewHolderCreator(Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> creator)
		{
			_footerViewHolderCreator = creator;
		}

		public void Activate()
		{
			_activated = true;
			CollectionAdapter?.TryToActivate();
		}

		public void Deactivate()
		{
			_activated = false;
			CollectionAdapter?.DeactivateIfNeeded();
		}

		public void OnRecyclerViewDetachedFromWindow()
		{
			// The list only holds holders created by this adapter, and the clear is undone by
			// OnRecyclerViewAttachedToWindow.
			_allCreatedViewHolders.ForEach(h => h.ClearBindings());
		}

		public void OnRecyclerViewAttachedToWindow()
		{
			_allCreatedViewHolders.ForEach(h => h.RestoreBindings());
		}
	}
}

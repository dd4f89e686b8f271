/*
 * Turns an items source into RecyclerView rows. ItemTemplateSelector gives each position its view
 * type, OnCreateViewHolder inflates that type's layout through a new binding context per holder,
 * and OnBindViewHolder hands the item at the position to the holder as its data context. Setting
 * ItemsSource replaces a weak subscription to the source's CollectionChanged, whose events become
 * ranged RecyclerView notifications. Attach, detach and recycle callbacks are passed on to holders
 * that implement IMvxRecyclerViewHolder.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Binding.ExtensionMethods;
using MvvmCross.Platform.WeakSubscription;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
	/// <summary>
	/// RecyclerView adapter over an items source: the template selector gives each item its view
	/// type and layout, each row is an MvxRecyclerViewHolder bound to its item, and a source that
	/// raises CollectionChanged is reported to the RecyclerView change by change.
	/// </summary>
	public class MvxRecyclerAdapter : global::AndroidX.RecyclerView.Widget.RecyclerView.Adapter, IMvxRecyclerAdapter, IMvxRecyclerAdapterBindableHolder
	{
		private IEnumerable _itemsSource;
		private IDisposable _subscription;
		private IMvxTemplateSelector _itemTemplateSelector;

		public MvxRecyclerAdapter()
		{
		}

		protected MvxRecyclerAdapter(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public event Action<int> ItemSelected;

		public event Action<MvxViewHolderBoundEventArgs> MvxViewHolderBound;

		public ICommand ItemClick { get; set; }

		public ICommand ItemLongClick { get; set; }

		[MvxSetToNullAfterBinding]
		public virtual IEnumerable ItemsSource
		{
			get => _itemsSource;
			set => SetItemsSource(value);
		}

		public IMvxTemplateSelector ItemTemplateSelector
		{
			get => _itemTemplateSelector;
			set
			{
				// Assigning the same selector again is ignored. A new selector redraws the list
				// only when a source exists, since otherwise there are no rows to rebuild.
				if (ReferenceEquals(_itemTemplateSelector, value))
				{
					return;
				}

				_itemTemplateSelector = value;
				if (_itemsSource != null)
				{
					NotifyDataSetChanged();
				}
			}
		}

		public int ItemTemplateId
		{
			// Only the default selector carries a single template id; with any other selector, or
			// none, the getter reports 0.
			get => (ItemTemplateSelector as MvxDefaultTemplateSelector)?.ItemTemplateId ?? 0;
			set
			{
				if (ItemTemplateSelector is MvxDefaultTemplateSelector defaultSelector)
				{
					defaultSelector.ItemTemplateId = value;
					if (_itemsSource != null)
					{
						NotifyDataSetChanged();
					}
				}
				else
				{
					// A non-default selector, or none, is replaced by a default selector for this
					// id; the assignment goes through the ItemTemplateSelector setter, which does
					// the redraw.
					ItemTemplateSelector = new MvxDefaultTemplateSelector(value);
				}
			}
		}

		public override int ItemCount => _itemsSource.Count();

		public virtual object GetItem(int viewPosition)
		{
			// A missing source, a negative position or one past the end yields null instead of
			// throwing; for example, with 3 items GetItem(3) returns null.
			return _itemsSource == null || viewPosition < 0 || viewPosition >= ItemCount ? null : _itemsSource.ElementAt(viewPosition);
		}

		public override int GetItemViewType(int position)
		{
			// Without a selector, every item shares view type 0.
			return ItemTemplateSelector?.GetItemViewType(GetItem(position)) ?? 0;
		}

		public override global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			// Each holder gets its own binding context and inflater from the parent's Context, so
			// the bindings of one row are never shared with another.
			var bindingContext = new MvxAndroidBindingContext(parent.Context, new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(parent.Context)));
			var itemView = InflateViewForHolder(parent, viewType, bindingContext);
			// ItemClick and ItemLongClick are copied at creation, so setting them later affects
			// only holders created afterwards.
			return new MvxRecyclerViewHolder(itemView, bindingContext)
			{
				Click = ItemClick,
				LongClick = ItemLongClick
			};
		}

		public override void OnBindViewHolder(global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
		{
			var dataContext = GetItem(position);
			if (holder is IMvxRecyclerViewHolder viewHolder)
			{
				viewHolder.DataContext = dataContext;
				// Removing before adding keeps one subscription when a recycled holder is bound
				// again, so ItemSelected fires once per selection.
				viewHolder.ItemSelected -= OnHolderItemSelected;
				viewHolder.ItemSelected += OnHolderItemSelected;
			}

			MvxViewHolderBound?.Invoke(new MvxViewHolderBoundEventArgs(position, dataContext, holder));
		}

		public override void OnViewAttachedToWindow(Java.Lang.Object holder)
		{
			// On attach the base runs first and the holder is told last.
			base.OnViewAttachedToWindow(holder);
			(holder as IMvxRecyclerViewHolder)?.OnAttachedToWindow();
		}

		public override void OnViewDetachedFromWindow(Java.Lang.Object holder)
		{
			(holder as IMvxRecyclerViewHolder)?.OnDetachedFromWindow();
			// On detach and recycle the holder is told before the base runs, the reverse of the
			// attach order.
			base.OnViewDetachedFromWindow(holder);
		}

		public override void OnViewRecycled(Java.Lang.Object holder)
		{
			(holder as IMvxRecyclerViewHolder)?.OnViewRecycled();
			base.OnViewRecycled(holder);
		}

		/// <summary>
		/// Reports one collection change to the RecyclerView; a change without positions, and a
		/// reset, redraw the whole list.
		/// </summary>
		public virtual void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
		{
			// For example, an Add of 2 items at index 5 becomes NotifyItemRangeInserted(5, 2). An
			// index of -1 means the event carries no position, and such events fall through to the
			// full redraw in the default branch.
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add when e.NewStartingIndex >= 0:
					NotifyItemRangeInserted(e.NewStartingIndex, e.NewItems.Count);
					break;
				case NotifyCollectionChangedAction.Remove when e.OldStartingIndex >= 0:
					NotifyItemRangeRemoved(e.OldStartingIndex, e.OldItems.Count);
					break;
				// Only single-item moves map to NotifyItemMoved; a move of several items redraws
				// the whole list.
				case NotifyCollectionChangedAction.Move when e.OldStartingIndex >= 0 && e.NewStartingIndex >= 0 && e.NewItems.Count == 1:
					NotifyItemMoved(e.OldStartingIndex, e.NewStartingIndex);
					break;
				// A replace is reported as NewItems.Count changed rows starting at
				// NewStartingIndex.
				case NotifyCollectionChangedAction.Replace when e.NewStartingIndex >= 0:
					NotifyItemRangeChanged(e.NewStartingIndex, e.NewItems.Count);
					break;
				default:
					NotifyDataSetChanged();
					break;
			}
		}

		protected virtual void SetItemsSource(IEnumerable value)
		{
			// Reassigning the same source does nothing: there is no resubscription and no redraw.
			if (ReferenceEquals(_itemsSource, value))
			{
				return;
			}

			// The old subscription is disposed before the new source is taken, so changes to the
			// previous source stop reaching this adapter.
			_subscription?.Dispose();
			_subscription = null;
			_itemsSource = value;
			if (value is INotifyCollectionChanged observable)
			{
				// Only sources that raise CollectionChanged are followed; edits to a plain
				// IEnumerable show only after some later full redraw.
				_subscription = observable.WeakSubscribe(OnItemsSourceCollectionChanged);
			}

			// Runs for every new source, null included, so rows built from the old source are
			// rebuilt.
			NotifyDataSetChanged();
		}

		protected virtual void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			NotifyDataSetChanged(e);
		}

		protected virtual View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
		{
			// viewType is the value GetItemViewType produced, and the selector maps it back to a
			// layout id, so a selector must be set by the time rows are created.
			return bindingContext.BindingInflate(ItemTemplateSelector.GetItemLayoutId(viewType), parent, false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Releases the source subscription so the source no longer calls into this
				// adapter.
				_subscription?.Dispose();
				_subscription = null;
			}

			base.Dispose(disposing);
		}

		private void OnHolderItemSelected(int position)
		{
			ItemSelected?.Invoke(position);
		}
	}
}

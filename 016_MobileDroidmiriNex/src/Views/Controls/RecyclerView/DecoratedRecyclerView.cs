/*
 * A RecyclerView for MvvmCross bindings that can show an optional header and footer around a bound
 * collection. It creates its DecoratedRecyclerViewAdapter lazily, the first time any bindable
 * property, creator setter or window attach needs it. Because of this, properties can be set in
 * any order. While attached, it listens to the view tree for scroll and layout changes and raises
 * ScrolledToBottom and ItemsSourceInflated from them. The adapter calls back through
 * IRecyclerViewAdapterEventsListener to report bound positions and selection.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.MvxConfiguration;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Domain.Application;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.ExtensionMethods;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
	[Register("ctrader.DecoratedRecyclerView")]
	public class DecoratedRecyclerView : MvxRecyclerView, ViewTreeObserver.IOnScrollChangedListener, ViewTreeObserver.IOnGlobalLayoutListener, IRecyclerViewAdapterEventsListener
	{
		/// <summary>
		/// Layout resource ids read from XML attributes in the constructor. They are passed to the
		/// adapter when it is created.
		/// </summary>
		private readonly int _footerId;
		private readonly int _headerId;
		private readonly int _listItemTemplateId;
		private readonly IRecyclerViewEvents _recyclerViewEvents;
		/// <summary>
		/// Updated from OnItemBound each time the adapter binds a row.
		/// </summary>
		private int _lastBoundItemPosition;
		/// <summary>
		/// Remembers whether the last item was not fully visible at the previous scroll event, so
		/// OnScrollChanged can detect the change to visible.
		/// </summary>
		private bool _lastItemWasHidden;
		private int _selectedIndex;

		/// <summary>
		/// Set once the global layout pass first sees a non-empty ItemsSource, and never reset in
		/// this class.
		/// </summary>
		public bool IsItemsSourceInflated;

		protected DecoratedRecyclerView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public DecoratedRecyclerView(Context context, IAttributeSet attributeSet)
			: base(context, attributeSet, 0, null)
		{
			// A layout manager assigned through the XML attributes is kept. Only when none exists
			// is the guarded linear one installed.
			if (IsLayoutManagerNull())
			{
				SetLayoutManager(new MvxGuardedLinearLayoutManager(context));
			}

			using (var typedArray = context.ObtainUnsortedStyledAttributes(attributeSet, new[]
			{
				Resource.Attribute.MvxFooterTemplate,
				Resource.Attribute.MvxHeaderTemplate
			}))
			{
				// The indexes follow the order of the attribute array: the footer is at 0 and the
				// header at 1. A missing attribute gives 0.
				_headerId = typedArray.GetResourceId(1, 0);
				_footerId = typedArray.GetResourceId(0, 0);
				// Read from the MvxListView styleable. It becomes ItemTemplateId only when
				// SetSelectorAndItemTemplateId runs on adapter creation.
				_listItemTemplateId = MvxAttributeHelpers.ReadAttributeValue(context, attributeSet, Resource.Styleable.MvxListView, 1);
				_recyclerViewEvents = RootResolver.Instance.Resolve<IRecyclerViewEvents>();
			}
		}

		public IMvxTemplateSelector ItemTemplateSelector
		{
			set
			{
				// The adapter must exist first, because creating it installs a default selector
				// that would otherwise replace the one assigned here.
				CreateAdapterIfNeeded();

				base.ItemTemplateSelector = value;
			}
		}

		public new bool? IsHeaderVisible
		{
			get => Adapter?.IsHeaderVisible;
			[UsedImplicitly]
			set
			{
				// A null from a binding is ignored, so the current visibility stays unchanged.
				if (!value.HasValue)
				{
					return;
				}

				CreateAdapterIfNeeded();
				Adapter.IsHeaderVisible = value.Value;
			}
		}

		public new bool? IsFooterVisible
		{
			get => Adapter?.IsFooterVisible;
			[UsedImplicitly]
			set
			{
				if (!value.HasValue)
				{
					return;
				}

				CreateAdapterIfNeeded();
				Adapter.IsFooterVisible = value.Value;
			}
		}

		[CanBeNull]
		public new INotifyPropertyChanged HeaderDataContext
		{
			get => Adapter?.HeaderDataContext;
			set
			{
				CreateAdapterIfNeeded();
				Adapter.HeaderDataContext = value;
			}
		}

		[CanBeNull]
		public new INotifyPropertyChanged FooterDataContext
		{
			get => Adapter?.FooterDataContext;
			[UsedImplicitly]
			set
			{
				CreateAdapterIfNeeded();
				Adapter.FooterDataContext = value;
			}
		}

		/// <summary>
		/// Set or Get ItemsSource
		/// </summary>
		[CanBeNull]
		public new IEnumerable ItemsSource
		{
			get => Adapter?.ItemsSource;
			[UsedImplicitly]
			set
			{
				CreateAdapterIfNeeded();
				Adapter.SetCollectionAdapter(value);
			}
		}

		private DecoratedRecyclerViewAdapter Adapter
		{
			// The cast yields null when the base holds an adapter of another type, and
			// CreateAdapterIfNeeded then replaces that adapter.
			get => base.Adapter as DecoratedRecyclerViewAdapter;
			set => base.Adapter = value;
		}

		public int LastBoundItemPosition
		{
			get => _lastBoundItemPosition;
			private set
			{
				// Raises the change event only when the value actually differs.
				if (_lastBoundItemPosition == value)
				{
					return;
				}

				_lastBoundItemPosition = value;

				LastBoundItemPositionChanged.Raise(null);
			}
		}

		public int SelectedIndex
		{
			get => _selectedIndex;
			private set
			{
				// Unlike LastBoundItemPosition, this raises on every assignment, even when the
				// index is unchanged.
				_selectedIndex = value;

				SelectedIndexChanged?.Raise(this);
			}
		}

		public void OnGlobalLayout()
		{
			// The listener stays registered until a layout pass sees at least one item. It then
			// removes itself, so ItemsSourceInflated fires once per attach.
			if (ItemsSource == null || ItemsSource.Count() == 0)
			{
				return;
			}

			ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
			IsItemsSourceInflated = true;
			ItemsSourceInflated.Raise();
		}

		public void OnScrollChanged()
		{
			_recyclerViewEvents.RaiseScrollChanged();

			if (ItemsSource == null)
			{
				return;
			}

			var itemsCount = ItemsSource.Count();

			int? lastVisibleItemPosition;

			switch (GetLayoutManager())
			{
				case LinearLayoutManager linearLayoutManager:
					lastVisibleItemPosition = linearLayoutManager.FindLastCompletelyVisibleItemPosition();
					break;

				case StaggeredGridLayoutManager staggeredGridLayoutManager:
					// A staggered grid returns one position per span, and the largest is taken as
					// the last visible item.
					lastVisibleItemPosition = staggeredGridLayoutManager.FindLastCompletelyVisibleItemPositions(null).Max();
					break;

				default:
					lastVisibleItemPosition = null;
					break;
			}

			if (!lastVisibleItemPosition.HasValue)
			{
				return;
			}

			// Example: with 20 items and position 15 the last fully visible, 16 < 20 marks the
			// last item hidden. A later scroll showing position 19 gives 20 < 20, which is false,
			// and the change from hidden to shown raises ScrolledToBottom once.
			var lastItemWasHidden = _lastItemWasHidden && itemsCount > 0;
			var newLastItemIsHidden = lastVisibleItemPosition + 1 < itemsCount && itemsCount > 0;

			_lastItemWasHidden = newLastItemIsHidden;

			if (lastItemWasHidden && !newLastItemIsHidden)
			{
				ScrolledToBottom.Raise();
			}
		}

		public void OnItemBound(int position)
		{
			LastBoundItemPosition = position;
		}

		private bool IsLayoutManagerNull()
		{
			return GetLayoutManager() == null;
		}

		public event Action ScrolledToBottom;

		public event Action ItemsSourceInflated;

		public DecoratedRecyclerView SetViewHolderCreator(Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> creator)
		{
			CreateAdapterIfNeeded();

			Adapter.SetViewHolderCreator(creator);

			return this;
		}

		public DecoratedRecyclerView SetHeaderViewHolderCreator(Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> creator)
		{
			CreateAdapterIfNeeded();

			Adapter.SetHeaderViewHolderCreator(creator);

			return this;
		}

		public DecoratedRecyclerView SetFooterViewHolderCreator(Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> creator)
		{
			CreateAdapterIfNeeded();

			Adapter.SetFooterViewHolderCreator(creator);

			return this;
		}

		/// <summary>
		/// Oppotunity to use custom adapter.
		/// It is called when adapter is null and a new instance of adapter is needed.
		/// </summary>
		/// <returns>The adapter.</returns>
		/// <param name="context">Context.</param>
		/// <param name="headerId">Header ID</param>
		/// <param name="footerId">Footer ID</param>
		protected virtual DecoratedRecyclerViewAdapter CreateAdapter(Context context, int headerId, int footerId)
		{
			// Passes this view as the listener so that binding a row updates
			// LastBoundItemPosition.
			return new DecoratedRecyclerViewAdapter(context, headerId, footerId, this);
		}

		private void CreateAdapterIfNeeded()
		{
			if (Adapter != null)
			{
				return;
			}

			Adapter = CreateAdapter(Context, _headerId, _footerId);

			SetSelectorAndItemTemplateId();
		}

		private void SetSelectorAndItemTemplateId()
		{
			// The parameterless constructor leaves the selector's template id at 0 until
			// ItemTemplateId is assigned on the next line.
			Adapter.ItemTemplateSelector = Activator.CreateInstance(typeof(MvxDefaultTemplateSelector)) as IMvxTemplateSelector;
			ItemTemplateId = _listItemTemplateId;
		}

		[UsedImplicitly]
		public event EventHandler LastBoundItemPositionChanged;

		[UsedImplicitly]
		public event EventHandler SelectedIndexChanged;

		protected override async void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			SetWillNotDraw(false);
			ViewTreeObserver.AddOnScrollChangedListener(this);
			ViewTreeObserver.AddOnGlobalLayoutListener(this);
			// Waits for app initialization before activating. Because the view may be detached
			// during the wait, creating and activating the adapter are gated on still being
			// attached.
			await RootResolver.Instance.Resolve<IMvxInitializationTask>().Instance;
			if (IsAttachedToWindow)
			{
				CreateAdapterIfNeeded();
				Adapter.Activate();
			}

			if (Adapter != null)
			{
				// Restores the bindings of previously created view holders and subscribes to
				// selection so SelectedIndex follows the adapter.
				Adapter.OnRecyclerViewAttachedToWindow();
				Adapter.ItemSelected += OnItemSelected;
			}
		}

		protected override void OnDetachedFromWindow()
		{
			ViewTreeObserver.RemoveOnScrollChangedListener(this);
			ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
			// Removes child views from the layout manager before the adapter is deactivated and
			// its holders' bindings are cleared.
			GetLayoutManager()?.RemoveAllViews();
			if (Adapter != null)
			{
				Adapter.ItemSelected -= OnItemSelected;
				Adapter?.Deactivate();
				Adapter?.OnRecyclerViewDetachedFromWindow();
			}
			base.OnDetachedFromWindow();
		}

		private void OnItemSelected(int itemIndex)
		{
			SelectedIndex = itemIndex;
		}
	}
}

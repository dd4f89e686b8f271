/*
 * Shows a button that opens a modal drop-down list of action menu entries when clicked. The bound
 * view models are filtered into a ComboBoxAdapter, whose row creator builds a header row for
 * follower view models and a multi-line row for menu items. A change to any item's IsVisible
 * re-runs the filter, and an open popup closes once no rows are left. IsMenuShown and its change
 * event mirror the popup state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.Droid.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems;
using Mobile.ViewModels.Controls.ActionMenu;

// ReSharper disable AccessToStaticMemberViaDerivedType

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("ctrader.ActionMenuButton")]
	public class ActionMenuButton : FrameLayout
	{
		public ActionMenuButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Inflate(context, Resource.Layout.view_action_menu_button, this);

			_adapter = new ComboBoxAdapter(context)
				.SetDropdownItemViewCreator(ActionMenuItemCreator);

			// Anchored to this button and modal, so a touch outside closes it; DpToPx converts the
			// width of 274 dp to pixels.
			_listPopupWindow = new ListPopupWindow(context, attrs)
			{
				AnchorView = this,
				Modal = true,
				PromptPosition = ListPopupWindow.PositionPromptAbove,
				Width = 274.DpToPx()
			};

			_listPopupWindow.SetBackgroundDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.Background_Event));
			_listPopupWindow.SetAdapter(_adapter);
		}

		[MvxSetToNullAfterBinding]
		public System.Collections.IEnumerable ItemsSource
		{
			get => _itemsSource;
			[UsedImplicitly]
			set
			{
				// Handlers come off the old items before the array is replaced, so a rebound or
				// null source stops driving the adapter. Cast throws if any element lacks
				// IViewModelWithRaisePropertyChanged, and ToArray snapshots the items so later
				// changes to the source collection are not seen.
				_itemsSource?.ForEach(i => i.PropertyChanged -= OnItemsAnyPropertyChanged);
				_itemsSource = value?.Cast<IViewModelWithRaisePropertyChanged>().ToArray();
				_itemsSource?.ForEach(i => i.PropertyChanged += OnItemsAnyPropertyChanged);
				SetVisibleItemsToAdapter();
			}
		}

		private void OnItemsAnyPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(IActionMenuItemViewModel.IsVisible))
			{
				SetVisibleItemsToAdapter();
			}
		}

		private void SetVisibleItemsToAdapter()
		{
			// Entries that are not action menu items, such as follower headers, are always kept;
			// menu items stay only while IsVisible is true. With one header and two hidden items,
			// the adapter gets a single row.
			_adapter.ItemsSource = _itemsSource?
				.Where(i => !(i is IActionMenuItemViewModel vm) || vm.IsVisible)
				.ToList();
			
			if (_listPopupWindow.IsShowing && _adapter.Count == 0)
			{
				TogglePopup(this, null);
			}
		}

		public bool IsMenuShown
		{
			get => _isMenuShown;
			private set
			{
				_isMenuShown = value;
				IsMenuShownChanged.Raise(this);
			}
		}

		[UsedImplicitly]
		public event EventHandler IsMenuShownChanged;

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			
			
			// Each subscription has a matching removal in OnDetachedFromWindow; without it, a
			// second attach would add TogglePopup twice, and one click would open and then close
			// the popup.
			Click += TogglePopup;
			_adapter.ItemIndexClicked += TryDismiss;
			_listPopupWindow.DismissEvent += OnDismiss;
		}

		/// <summary>
		/// Keeps IsMenuShown false when the popup closes without going through TogglePopup, for
		/// example after a touch outside it.
		/// </summary>
		private void OnDismiss(object sender, EventArgs e)
		{
			IsMenuShown = false;
		}

		private void TryDismiss(int index)
		{
			// Only menu item rows close the popup; clicking a header row leaves it open.
			if (_adapter.GetRawItem(index) is IActionMenuItemViewModel)
			{
				_listPopupWindow.Dismiss();
			}
		}

		private void TogglePopup(object sender, EventArgs eventArgs)
		{
			if (_listPopupWindow.IsShowing)
			{
				_listPopupWindow.Dismiss();
			}
			else
			{
				_listPopupWindow.Show();
			}

			IsMenuShown = _listPopupWindow.IsShowing;
		}

		protected override void OnDetachedFromWindow()
		{
			Click -= TogglePopup;
			_adapter.ItemIndexClicked -= TryDismiss;
			_listPopupWindow.DismissEvent -= OnDismiss;
			
			base.OnDetachedFromWindow();
		}

		private static BaseListItemView ActionMenuItemCreator(
			Context context,
			IMvxLayoutInflaterHolder holder,
			object dataContext,
			ViewGroup parent,
			int d)
			=> dataContext switch
			{
				IFollowerViewModel _ => ActionMenuHeaderHolder.CreateAndInitialize(
					context,
					holder,
					dataContext,
					parent,
					Resource.Layout.item_action_menu_header),
				IActionMenuItemViewModel _ => ActionMenuItemHolder.CreateAndInitialize(
					context,
					holder,
					dataContext,
					parent,
					Resource.Layout.item_action_menu_multiple_line),
				_ => throw new System.NotSupportedException(dataContext.GetType().FullName)
			};
		
		private readonly ListPopupWindow _listPopupWindow;
		private readonly ComboBoxAdapter _adapter;

		private bool _isMenuShown;
		private IViewModelWithRaisePropertyChanged[] _itemsSource;
	}
}

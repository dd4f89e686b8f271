/*
 * Maps drawing-settings list items to row layouts and view holders through integer view types.
 * GetItemViewType sorts a view model into one of seven types, and the list then passes that same
 * number to GetItemLayoutId and GetViewHolderCreator. A new item kind therefore needs a constant,
 * a type check and a case in both switches. For example, a ColorParameterViewModel yields 3, which
 * selects the color layout and a DrawingColorParameterItemView. Any number outside 1–7 throws in
 * both switches.
 */
using System;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Common.ViewModels.Collections;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
	public class DrawingItemTemplateSelector : IExtendedTemplateSelector
	{
		/// <summary>
		/// These type numbers are shared by all three lookups; they must stay distinct, since each
		/// one picks exactly one layout and one holder.
		/// </summary>
		private const int Drawing = 1;
		private const int DrawingParameterIntegerItem = 2;
		private const int DrawingParameterColorItem = 3;
		private const int DrawingParameterSwitchItem = 4;
		private const int DrawingParameterFibonacciLevelItem = 5;
		private const int DrawingParameterHeaderItem = 6;
		private const int DrawingParameterOpacityItem = 7;

		public int GetItemLayoutId(int viewType)
		{
			switch (viewType)
			{
				case Drawing:
					return Resource.Layout.item_drawing;
				case DrawingParameterIntegerItem:
					return Resource.Layout.item_drawing_paramater_integer;
				case DrawingParameterColorItem:
					return Resource.Layout.item_drawing_paramater_color;
				case DrawingParameterSwitchItem:
					return Resource.Layout.item_drawing_paramater_switch;
				case DrawingParameterFibonacciLevelItem:
					return Resource.Layout.item_drawing_paramater_fibonacci_level;
				case DrawingParameterHeaderItem:
					return Resource.Layout.item_drawing_paramater_header;
				// Opacity rows reuse the integer layout but get their own holder type,
				// DrawingSettingIntegerOpacityItemView.
				case DrawingParameterOpacityItem:
					return Resource.Layout.item_drawing_paramater_integer;
				default:
					throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
			}
		}

		public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
		{
			switch (viewType)
			{
				case Drawing:
					return DrawingViewHolderFactory;
				case DrawingParameterIntegerItem:
					return IntegerItemViewHolderFactory;
				case DrawingParameterColorItem:
					return ColorItemViewHolderFactory;
				case DrawingParameterSwitchItem:
					return SwitchItemViewHolderFactory;
				case DrawingParameterFibonacciLevelItem:
					return FibonacciLevelItemViewViewHolderFactory;
				case DrawingParameterHeaderItem:
					return HeaderItemViewHolderFactory;
				case DrawingParameterOpacityItem:
					return OpacityIntegerItemViewHolderFactory;
				default:
					throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
			}
		}

		/// <summary>
		/// Only integer rows (type 2) report as clickable; opacity rows (type 7) share their layout
		/// but return false here.
		/// </summary>
		public bool IsClickable(int viewType)
		{
			return viewType == DrawingParameterIntegerItem;
		}

		public int GetItemViewType(object viewModel)
		{
			// The checks run in order and the first match wins, so a view model matching more than
			// one type gets the type of the earliest check.
			if (viewModel is IExpandableGroup)
			{
				return Drawing;
			}

			if (viewModel is NumberParameterViewModel<int>)
			{
				return DrawingParameterIntegerItem;
			}

			if (viewModel is ColorParameterViewModel)
			{
				return DrawingParameterColorItem;
			}

			if (viewModel is SwitchBooleanParameterViewModel)
			{
				return DrawingParameterSwitchItem;
			}

			if (viewModel is FibonacciLevelDrawingParameterViewModel)
			{
				return DrawingParameterFibonacciLevelItem;
			}

			if (viewModel is HeaderDrawingParameterViewModel)
			{
				return DrawingParameterHeaderItem;
			}

			if (viewModel is IntegerOpacityDrawingParameterViewModel)
			{
				return DrawingParameterOpacityItem;
			}

			// A null view model fails every check and ends here, with no type name in the message.
			throw new ArgumentOutOfRangeException(nameof(viewModel), "Unknown view model type: " + viewModel?.GetType().Name);
		}

		/// <summary>
		/// Each factory builds the holder for one view type around the row view that has already
		/// been inflated.
		/// </summary>
		private static MvxRecyclerViewHolder DrawingViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
		{
			return new DrawingView(itemView, context);
		}

		private static MvxRecyclerViewHolder IntegerItemViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
		{
			return new DrawingSettingIntegerItemView(itemView, context);
		}

		private static MvxRecyclerViewHolder OpacityIntegerItemViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
		{
			return new DrawingSettingIntegerOpacityItemView(itemView, context);
		}

		private static MvxRecyclerViewHolder ColorItemViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
		{
			return new DrawingColorParameterItemView(itemView, context);
		}

		private static MvxRecyclerViewHolder SwitchItemViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
		{
			return new DrawingParameterSwitchItemView(itemView, context);
		}

		private static MvxRecyclerViewHolder FibonacciLevelItemViewViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
		{
			return new DrawingParameterFibonacciLevelItemView(itemView, context);
		}

		private static MvxRecyclerViewHolder HeaderItemViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
		{
			return new DrawingParameterHeaderItemView(itemView, context);
		}
	}
}

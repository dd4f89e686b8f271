/*
 * Maps position list entries to two view types, each with its own layout, view holder factory and
 * clickability. Entries that implement IExpandableGroup<T> become Group rows and all others become
 * Item rows. Any other view type number makes the layout and factory lookups throw
 * ArgumentOutOfRangeException.
 */
using System;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
	public class PositionItemTemplateSelector<T> : IExtendedTemplateSelector
	{
		/// <summary>
		/// These values are the view type ids returned by GetItemViewType and read back by the
		/// other methods.
		/// </summary>
		private const int Item = 1;
		private const int Group = 2;

		public int GetItemLayoutId(int viewType)
		{
			switch (viewType)
			{
				case Item:
					return Resource.Layout.positions_recycler_view_item;
				case Group:
					return Resource.Layout.position_recycler_view_group_collapsed_item;
				default:
					throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
			}
		}

		public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
		{
			switch (viewType)
			{
				case Item:
					return ItemViewHolderFactory;
				case Group:
					return GroupViewHolderFactory;
				default:
					throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
			}
		}
		
		/// <summary>
		/// Group rows report false here, because their holder binds its own row click to
		/// ToggleIsExpandedCommand.
		/// </summary>
		public bool IsClickable(int viewType)
		{
			return viewType == Item;
		}
		
		/// <summary>
		/// Item rows also pass the position_item_background color resource id to their holder.
		/// </summary>
		private static MvxRecyclerViewHolder ItemViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
			=> new PositionsRecyclerViewHolder(itemView, context, Resource.Color.position_item_background);

		private static MvxRecyclerViewHolder GroupViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
			=> new PositionsGroupRecyclerViewHolder(itemView, context);


		/// <summary>
		/// For example, a group entry yields 2, which gives the collapsed group layout and a
		/// PositionsGroupRecyclerViewHolder. Any other object, including null, yields 1.
		/// </summary>
		public int GetItemViewType(object item) => item is Common.ViewModels.Collections.IExpandableGroup<T> ? Group : Item;
	}
}

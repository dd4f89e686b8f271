/*
 * Maps each tree entry to a view type, then maps each view type to a row layout and a view-holder
 * factory, so the expandable list can build both indicator rows and group header rows.
 * GetItemViewType classifies an entry, and the returned number is then passed to GetItemLayoutId
 * and GetViewHolderCreator. All three switches must stay in step, because any number other than 1
 * or 2 throws.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.AddIndicator
{
	public class AddIndicatorTreeItemTemplateSelector : IExtendedTemplateSelector
	{
		private const int Item = 1;
		private const int Group = 2;

		public int GetItemLayoutId(int viewType)
		{
			switch (viewType)
			{
				case Item:
					{
						return Resource.Layout.item_add_indicator_tree_item;
					}
				case Group:
					{
						return Resource.Layout.item_add_indicator_group;
					}
				default:
					throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
			}
		}

		public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
		{
			switch (viewType)
			{
				case Item:
					{
						return ItemVewHolderFactory;
					}
				case Group:
					{
						return GroupViewHolderFactory;
					}
				default:
					throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
			}
		}

		/// <summary>
		/// Both row kinds report clickable; what a tap does comes from each holder's own click
		/// binding.
		/// </summary>
		public bool IsClickable(int viewType)
		{
			return true;
		}

		public int GetItemViewType(object item)
		{
			if (item == null)
			{
				throw new ArgumentNullException(nameof(item));
			}

			// This check runs before the group check, so an object that implements both interfaces
			// is treated as an indicator row.
			if (item is IIndicatorItemViewModelBase)
			{
				return Item;
			}

			if (item is IAddIndicatorGroupViewModel)
			{
				return Group;
			}

			throw new ArgumentOutOfRangeException(nameof(item), $"Unsupported item: {item} of type {item.GetType().Name}");
		}

		private static MvxRecyclerViewHolder ItemVewHolderFactory(View itemView, IMvxAndroidBindingContext context)
		{
			return new AddIndicatorItemViewHolder(itemView, context);
		}

		private static MvxRecyclerViewHolder GroupViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
		{
			return new AddIndicatorGroupViewHolder(itemView, context);
		}
	}
}

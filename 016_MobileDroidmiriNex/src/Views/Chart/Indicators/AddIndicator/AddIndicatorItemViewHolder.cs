/*
 * Binds one indicator row inside the expandable tree: its text shows Name and a tap on the row
 * runs SelectCommand. It matches the filtered-list holder except for the text view id.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.AddIndicator
{
	public class AddIndicatorItemViewHolder : BaseRecyclerViewHolder<IIndicatorItemViewModelBase>
	{
		public AddIndicatorItemViewHolder(View itemView,
		                                  IMvxAndroidBindingContext context)
			: base(itemView, context)
		{
		}

		protected override void CreateBindings(View view,
		                                       MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IIndicatorItemViewModelBase>, IIndicatorItemViewModelBase> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet.BindText(NameTextView, vm => vm.Name)
			          .BindClick(ItemView, vm => vm.SelectCommand);
		}

		private TextView NameTextView
		{
			// This lookup runs on every read, and the id must exist in the
			// item_add_indicator_tree_item layout that the tree selector pairs with this holder.
			get { return FindViewById<TextView>(Resource.Id.itemNameTextView); }
		}
	}
}

/*
 * Binds one row of the search-results list: the row's text shows the indicator view model's Name,
 * and a tap anywhere on the row runs its SelectCommand.
 */
#region usings

using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;

#endregion

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.AddIndicator
{
	public class AddIndicatorFilteredItemViewHolder : BaseRecyclerViewHolder<IIndicatorItemViewModelBase>
	{
		public AddIndicatorFilteredItemViewHolder(View itemView,
		                                          IMvxAndroidBindingContext context)
			: base(itemView, context)
		{
		}

		protected override void CreateBindings(View view,
		                                       MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IIndicatorItemViewModelBase>, IIndicatorItemViewModelBase> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The text view is looked up by the filteredNameTextView id, not the itemNameTextView
			// id used by tree rows, so each holder must be paired with a layout that contains its
			// own id.
			bindingSet.BindText(NameTextView, vm => vm.Name)
			          .BindClick(ItemView, vm => vm.SelectCommand);
		}

		private TextView NameTextView
		{
			get { return FindViewById<TextView>(Resource.Id.filteredNameTextView); }
		}
	}
}

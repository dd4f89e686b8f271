/*
 * Shows the position's details as a scrolling list. The recycler view is bound to the view model's
 * DetailsItems, and InfoItemTemplateSelector picks the layout for each row.
 */
using Android.OS;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Details;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify
{
	public class ModifyPositionDetailsTabView : TabFragment<ModifyPositionDetailsTabViewModel>
	{
		protected override int LayoutId => Droid.Resource.Layout.view_modify_position_details_tab;

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ModifyPositionDetailsTabViewModel>, ModifyPositionDetailsTabViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The selector is assigned before the items source binding is declared, so it is in
			// place when rows for DetailsItems are created.
			DecoratedRecyclerView.ItemTemplateSelector = new InfoItemTemplateSelector();
			bindingSet
				.BindItemsSource(DecoratedRecyclerView, model => model.DetailsItems);
		}

		/// <summary>
		/// Each access looks the recycler view up again by id.
		/// </summary>
		DecoratedRecyclerView DecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.decoratedRecyclerView);
	}
}

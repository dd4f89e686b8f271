/*
 * Hosts a period-selector tab whose list lives in a decorated recycler view from the
 * period_selector_tab layout. When bindings are created, the view-holder factory is set first,
 * then the view model's Items and IndexToScroll are bound to the list. Rows are therefore built as
 * PeriodSelectorRecyclerViewHolder, and the list scrolls to whatever index the view model
 * publishes.
 */
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.Settings.Period;

namespace Mobile.Droid.miriNex.Views.Chart.Settings.Period
{
	public abstract class PeriodSelectorTabViewBase : TabFragment<PeriodSelectorTabViewModelBase>
	{
		protected override int LayoutId => Resource.Layout.period_selector_tab;

		/// <summary>
		/// The recycler view is looked up on every access, so it is usable only once View exists,
		/// as it does in CreateBindings.
		/// </summary>
		private DecoratedRecyclerView DecoratedRecyclerView => View.FindViewById<DecoratedRecyclerView>(Resource.Id.decorated_recycler_view);

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<PeriodSelectorTabViewModelBase>, PeriodSelectorTabViewModelBase> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			DecoratedRecyclerView.SetViewHolderCreator((itemView, context) => new PeriodSelectorRecyclerViewHolder(itemView, context));

			bindingSet.BindItemsSource(DecoratedRecyclerView, vm => vm.Items).BindIndexToScroll(DecoratedRecyclerView, vm => vm.IndexToScroll);
		}
	}
}

/*
 * Shared base for the fragments of the positions tabs. It inflates positions_tab_view and wires
 * two recycler lists: a flat list fed by Positions and an expandable list fed by
 * AggregatedPositions. Each list gets header and footer holders whose binding context is the whole
 * tab view model. Each list's visibility follows its own view-model flag. Subclasses only fix the
 * concrete view model type.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Target;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.Positions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
    public abstract class PositionsTabViewBase<TViewModel> : TabFragment<TViewModel>
        where TViewModel : class, IPositionsTabViewModel
    {
        public override InflatePriority InflatePriority => InflatePriority.Low;
        protected override int LayoutId => Resource.Layout.positions_tab_view;

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            // Calls the base first so bindings created by the fragment base stay in place
            // alongside the ones added here.
            base.CreateBindings(view, bindingSet);

            var listView = view.FindViewById<DecoratedRecyclerView>(Resource.Id.list_view);
            // The flat list's rows are built without a background colour id, so they keep the
            // background from their item layout.
            listView.SetViewHolderCreator((itemView, context) => new PositionsRecyclerViewHolder(itemView, context));
            listView.SetHeaderViewHolderCreator((itemView, context) => new PositionsHeaderRecyclerViewHolder(itemView, context));
            listView.SetFooterViewHolderCreator((itemView, context) => new PositionsFooterRecyclerViewHolder(itemView, context));
            
            // Header and footer receive the view model itself (vm => vm) rather than an item, so
            // they can show tab-level state, while rows come from Positions.
            bindingSet.BindHeaderContext(listView, vm => vm)
                .BindItemsSource(listView, vm => vm.Positions)
                .BindFooterContext(listView, vm => vm);
            
            // When the flag is false the converter yields Gone, so the hidden list takes no layout
            // space.
            bindingSet.Bind(listView)
                .ForTargetBindingFactory(v => new ViewVisibilityBinding(v))
                .To(vm => vm.IsShowingPositionsTableView)
                .WithConversion(VisibilityConverter.TrueToVisibleFalseToGoneConverter, null);

            // Expandable list view
            var expandableListView = view.FindViewById<Controls.RecyclerView.DecoratedExpandableRecyclerView>(Resource.Id.expandable_list_view);

            expandableListView.SetHeaderViewHolderCreator((itemView, context) =>
                new PositionsHeaderRecyclerViewHolder(itemView, context));
            expandableListView.SetFooterViewHolderCreator((itemView, context) =>
                new PositionsFooterRecyclerViewHolder(itemView, context));
            // Unlike the flat list, this one gets no item holder creator; its item templates are
            // chosen by this selector instead.
            expandableListView.ItemTemplateSelector = new PositionItemTemplateSelector<object>();
            
            bindingSet.BindHeaderContext(expandableListView, vm => vm)
                .BindExpandableItemsSource(expandableListView, vm => vm.AggregatedPositions)
                .BindFooterContext(expandableListView, vm => vm);
            
            // The two lists are shown by separate flags, so the view model decides whether one,
            // both or neither is visible.
            bindingSet.Bind(expandableListView)
                .ForTargetBindingFactory(v => new ViewVisibilityBinding(v))
                .To(vm => vm.IsShowingAggregatedPositions)
                .WithConversion(VisibilityConverter.TrueToVisibleFalseToGoneConverter, null);
            
            // The placeholder's visibility is bound through the BindVisibility extension to
            // LoadingStatusViewModel.IsLoading.
            bindingSet.BindVisibility(view.FindViewById(Resource.Id.no_positions_placeholder_text_view),
                vm => vm.LoadingStatusViewModel.IsLoading);
        }
    }
}

/*
 * Binds one symbol row in the find-and-add list. It shows the symbol's name and description and a
 * checkbox read from the nested IncludableSymbolViewModel.IsIncluded. Two separate click areas
 * split the actions: one runs ToggleIsIncludedCommand to change inclusion and the other runs
 * SelectCommand to open the symbol.
 */
using Android.Views;
using Android.Widget;
using JetBrains.Annotations;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree
{
    public class LightSymbolViewHolder : BaseRecyclerViewHolder<ILightSymbolViewModel>
    {
        public LightSymbolViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context) {}

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ILightSymbolViewModel>, ILightSymbolViewModel> bindingSet)
        {
            // Here the base bindings are created before this holder's bindings, which is the
            // reverse of the group holder's order.
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(SymbolNameTextView, model => model.Name)
                .BindText(SymbolDescriptionTextView, model => model.Description);
            // The checkbox only shows IsIncluded, while changes go through the click area's toggle
            // command on the same nested view model.
            bindingSet.BindChecked(AddSymbolToCurrentWatchListCheckBox, vm => vm.IncludableSymbolViewModel.IsIncluded)
                .BindClick(CheckBoxClickArea, vm => vm.IncludableSymbolViewModel.ToggleIsIncludedCommand);
            bindingSet.BindClick(NavigateToSymbolClickArea, vm => vm.SelectCommand);
        }

        /// <summary>
        /// Each of these properties calls FindViewById again on every access, and NotNull records
        /// that the row layout is expected to contain every one of these ids.
        /// </summary>
        [NotNull]
        private View NavigateToSymbolClickArea => FindViewById<View>(Resource.Id.navigate_click_area);

        [NotNull]
        private View CheckBoxClickArea => FindViewById<View>(Resource.Id.check_box_click_area);

        [NotNull]
        private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.symbol_item_name);
        [NotNull]
        private TextView SymbolDescriptionTextView => FindViewById<TextView>(Resource.Id.symbol_item_desc);
        
        [NotNull]
        private CheckBox AddSymbolToCurrentWatchListCheckBox => FindViewById<CheckBox>(Resource.Id.img_btn);
    }
}

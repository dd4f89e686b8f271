/*
 * Wires up the watchlist header row. Two image buttons run the add-symbols and edit-symbols
 * commands. A combo box with a footer is bound to the list of watchlists, the selected watchlist,
 * the view model as footer context, the create command and a readiness flag. The spinner's adapter
 * is then given the CreateAndInitialize factories of the three selector views in this folder, one
 * each for the footer, the dropdown rows and the selected item.
 */
using global::Android.Content;
using global::Android.Views;
using global::Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
    public class WatchlistHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IWatchlistHeaderViewModel>
    {
        public WatchlistHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IWatchlistHeaderViewModel>, IWatchlistHeaderViewModel> bindingSet)
        {
            // The spinner is looked up once, because it is used both in the binding and for
            // configuring the adapter.
            var spinner = view.FindViewById<ComboBoxWithFooter>(Resource.Id.spinner);
            bindingSet
                .BindClick(view.FindViewById<ImageButton>(Resource.Id.addSymbolsButton), vm => vm.AddSymbolsCommand)
                .BindClick(view.FindViewById<ImageButton>(Resource.Id.editWatchlistButton), vm => vm.EditSymbolsCommand)
                .BindComboBoxWithFooter(spinner, vm => vm.Watchlists, vm => vm.SelectedWatchlist, vm => vm, vm => vm.CreateWatchlistCommand, vm => vm.WatchlistsAreReady)
            ;
            
            // The creators are set after the binding. Each factory runs Initialize before it
            // returns its view.
            spinner.Adapter
                .SetFooterViewCreator(WatchlistSelectorFooterView.CreateAndInitialize)
                .SetDropdownItemViewCreator(WatchlistSelectorDropDownItemView.CreateAndInitialize)
                .SetSelectedItemViewCreator(WatchlistSelectorSelectedItemView.CreateAndInitialize)
            ;
        }
    }
}

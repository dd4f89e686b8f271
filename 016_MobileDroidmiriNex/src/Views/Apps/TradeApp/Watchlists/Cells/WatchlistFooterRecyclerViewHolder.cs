/*
 * Wires the watchlist footer row to the same IWatchlistHeaderViewModel type the header uses. A
 * click on the add-symbols button runs AddSymbolsCommand. Localize sets the button's caption from
 * whichever IBrokerSpecificStringsProvider the root resolver returns at that moment, so the
 * wording can differ per broker.
 */
using Android.Views;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Localization;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists.Cells
{
    /// <summary>
    /// Footer row of the watchlist: the add-symbols button, bound to the same header view model as
    /// the header row.
    /// </summary>
    public class WatchlistFooterRecyclerViewHolder : BaseRecyclerViewHolder<IWatchlistHeaderViewModel>
    {
        public WatchlistFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IWatchlistHeaderViewModel>, IWatchlistHeaderViewModel> bindingSet)
        {
            // Resource.Id.AddSymbolsToWatchlistButton must exist in the footer layout, since
            // FindViewById returns null for an id it cannot find.
            bindingSet.BindClick(view.FindViewById<ImageTextButton>(Resource.Id.AddSymbolsToWatchlistButton), vm => vm.AddSymbolsCommand);
        }

        protected override void Localize(View view)
        {
            // The base localization runs before this button's caption is written.
            base.Localize(view);
            // The provider is resolved on every Localize call and is not held in a field.
            var brokerSpecificStringsProvider = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>();
            view.FindViewById<ImageTextButton>(Resource.Id.AddSymbolsToWatchlistButton).Text = brokerSpecificStringsProvider.AddSymbols;
        }
    }
}

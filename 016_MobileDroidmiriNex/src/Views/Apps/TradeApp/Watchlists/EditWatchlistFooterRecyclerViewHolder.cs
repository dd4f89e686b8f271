/*
 * Holds the footer row of the watchlist edit list. It binds the row's add-symbol button to the
 * view model's AddSymbolsCommand, and labels the button with text taken from a broker-specific
 * strings provider.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Domain.Application;
using Android.Runtime;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Extensions;
namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
	public class EditWatchlistFooterRecyclerViewHolder : BaseRecyclerViewHolder<IEditWatchlistViewModel>
	{
		public EditWatchlistFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IEditWatchlistViewModel>, IEditWatchlistViewModel> bindingSet)
		{
			var addSymbolButton = view.FindViewById<ImageTextButton>(Resource.Id.editWatchlistAddSymbolBtn);

			// Tapping the button runs AddSymbolsCommand on the view model bound to this footer.
			bindingSet.BindClick(addSymbolButton, model => model.AddSymbolsCommand);

		}

		protected override void Localize(View view)
		{
			base.Localize (view);
			// The provider is resolved from the root container on each Localize call instead of
			// being kept in a field.
			var brokerSpecificStringsProvider = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>();
			view.FindViewById<ImageTextButton>(Resource.Id.editWatchlistAddSymbolBtn).Text = brokerSpecificStringsProvider.AddSymbols;
		}
	}
}

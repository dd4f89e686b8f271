/*
 * Binds the shared cards of the symbol overview main tab for any view model derived from
 * SymbolOverviewMainTabViewModelBase. CreateBindings first adds the base bindings, then points
 * each card view at its card view model through BindCard. It then binds visibility, through
 * BindCardVisibility, for the cards that carry it. Card views are fetched by resource id through
 * private properties, and both helpers do nothing when the lookup gives null.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Android.Views;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab
{
    /// <summary>
    /// Main tab of the symbol overview: the cards every trading mode shows (chart, sentiments,
    /// market depth, news, description, autochartists, details, trade statistics, market hours,
    /// leverage) each get their card view model, and those that may have nothing to show their
    /// visibility; the derived tab adds its own main card.
    /// </summary>
    public abstract class SymbolOverviewMainTabViewBase<TViewModel> : TabFragment<TViewModel>
        where TViewModel : SymbolOverviewMainTabViewModelBase
    {
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // A card missing from the layout is skipped; the same sentiments view model feeds the
            // top and the bottom sentiments card.
            BindCard(bindingSet, ChartCardView, vm => vm.SymbolOverviewChartCardViewModel);
            BindCard(bindingSet, TopSentimentsCardView, vm => vm.SymbolOverviewSentimentsCardViewModel);
            BindCard(bindingSet, BottomSentimentsCardView, vm => vm.SymbolOverviewSentimentsCardViewModel);
            BindCard(bindingSet, MarketDepthCardView, vm => vm.SymbolOverviewMarketDepthCardViewModel);
            BindCard(bindingSet, NewsCardView, vm => vm.SymbolOverviewNewsCardViewModel);
            BindCard(bindingSet, SymbolDescriptionCardView, vm => vm.SymbolOverviewSymbolDescriptionCardViewModel);
            BindCard(bindingSet, AutochartistsCardView, vm => vm.SymbolOverviewAutochartistsCardViewModel);
            BindCard(bindingSet, DetailsCardView, vm => vm.SymbolOverviewDetailsCardViewModel);
            BindCard(bindingSet, TradeStatisticsCardView, vm => vm.SymbolOverviewTradeStatisticsCardViewModel);
            BindCard(bindingSet, MarketHoursCardView, vm => vm.SymbolOverviewMarketHoursCardViewModel);
            BindCard(bindingSet, LeverageCardView, vm => vm.SymbolOverviewLeverageCardViewModel);

            // The cards whose view model says whether it has anything to show; the sentiments one
            // shows at most one of its two places.
            BindCardVisibility(bindingSet, TopSentimentsCardView, vm => vm.SymbolOverviewSentimentsCardViewModel.Visibility, SymbolInfoTopSentimentsCardViewVisibilityConverter.Instance);
            // Both sentiments places read the same Visibility value; the top and bottom converters
            // decide which place shows.
            BindCardVisibility(bindingSet, BottomSentimentsCardView, vm => vm.SymbolOverviewSentimentsCardViewModel.Visibility, SymbolInfoBottomSentimentsCardViewVisibilityConverter.Instance);
            // News, description and autochartists use the default converter on a bool IsVisible.
            // The chart, market depth, details, trade statistics, market hours and leverage cards
            // get no visibility binding here and keep the layout's.
            BindCardVisibility(bindingSet, NewsCardView, vm => vm.SymbolOverviewNewsCardViewModel.IsVisible);
            BindCardVisibility(bindingSet, SymbolDescriptionCardView, vm => vm.SymbolOverviewSymbolDescriptionCardViewModel.IsVisible);
            BindCardVisibility(bindingSet, AutochartistsCardView, vm => vm.SymbolOverviewAutochartistsCardViewModel.IsVisible);
        }

        /// <summary>
        /// The source is typed object so both a bool IsVisible and the sentiments Visibility value
        /// fit one signature; when no converter is passed,
        /// VisibilityConverter.TrueToVisibleFalseToGoneConverter is used.
        /// </summary>
        private static void BindCardVisibility(MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet, View cardView,
            Expression<Func<TViewModel, object>> source, IMvxValueConverter converter = null)
        {
            // A null card view means the lookup found nothing, and no binding is added.
            if (cardView != null)
                bindingSet.BindVisibility(cardView, source, converter ?? VisibilityConverter.TrueToVisibleFalseToGoneConverter);
        }

        /// <summary>
        /// The constraints tie each card view to the card view model type its source yields, so
        /// binding a card to the wrong view model fails at compile time rather than at run time.
        /// </summary>
        private static void BindCard<TCardView, TCardViewModel>(MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet,
            TCardView cardView, Expression<Func<TViewModel, TCardViewModel>> source)
            where TCardView : View, IBindable<TCardViewModel>
            where TCardViewModel : class, INotifyPropertyChanged
        {
            if (cardView != null)
                bindingSet.BindDataContext<BaseFragment<TViewModel>, TViewModel, TCardViewModel, TCardViewModel>(cardView, source);
        }

        #region Private members
        /// <summary>
        /// Each property calls FindViewById on every read and caches nothing, so a card with a
        /// visibility binding is looked up twice during CreateBindings.
        /// </summary>
        private SymbolInfoChartCardView ChartCardView => FindViewById<SymbolInfoChartCardView>(Resource.Id.SymbolOverviewMainTab_SymbolInfoChartCardView);

        /// <summary>
        /// The two sentiments card views share one type and differ only by resource id.
        /// </summary>
        private SymbolInfoSentimentsCardView TopSentimentsCardView => FindViewById<SymbolInfoSentimentsCardView>(Resource.Id.SymbolOverviewMainTab_SymbolInfoTopSentimentsCardView);

        private SymbolInfoSentimentsCardView BottomSentimentsCardView => FindViewById<SymbolInfoSentimentsCardView>(Resource.Id.SymbolOverviewMainTab_SymbolInfoBottomSentimentsCardView);

        private SymbolInfoMarketDepthCardView MarketDepthCardView => FindViewById<SymbolInfoMarketDepthCardView>(Resource.Id.SymbolOverviewMainTab_SymbolInfoMarketDepthCardView);

        private SymbolInfoNewsCardView NewsCardView => FindViewById<SymbolInfoNewsCardView>(Resource.Id.SymbolOverviewMainTab_SymbolInfoNewsCardView);

        private SymbolOverviewSymbolDescriptionCardView SymbolDescriptionCardView => FindViewById<SymbolOverviewSymbolDescriptionCardView>(Resource.Id.SymbolOverviewMainTab_SymbolOverviewSymbolDescriptionCardView);

        private SymbolInfoAutochartistsCardView AutochartistsCardView => FindViewById<SymbolInfoAutochartistsCardView>(Resource.Id.SymbolOverviewMainTab_SymbolInfoAutochartistsCardView);

        private SymbolInfoDetailsCardView DetailsCardView => FindViewById<SymbolInfoDetailsCardView>(Resource.Id.SymbolOverviewMainTab_SymbolInfoDetailsCardView);

        private SymbolInfoTradeStatisticsCardView TradeStatisticsCardView => FindViewById<SymbolInfoTradeStatisticsCardView>(Resource.Id.SymbolOverviewMainTab_SymbolInfoTradeStatisticsCardView);

        private SymbolInfoMarketHoursCardView MarketHoursCardView => FindViewById<SymbolInfoMarketHoursCardView>(Resource.Id.SymbolOverviewMainTab_SymbolInfoMarketHoursCardView);

        /// <summary>
        /// As with the others, this id must be in the derived tab's layout for the card to be
        /// bound.
        /// </summary>
        private SymbolInfoLeverageCardView LeverageCardView => FindViewById<SymbolInfoLeverageCardView>(Resource.Id.SymbolOverviewMainTab_SymbolInfoLeverageCardView);
        #endregion
    }
}

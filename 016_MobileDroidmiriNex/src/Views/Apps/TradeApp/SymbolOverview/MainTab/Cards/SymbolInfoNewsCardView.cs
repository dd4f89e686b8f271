/*
 * Shows an economic-calendar news card. It hands the main news item to an embedded news view as
 * that view's data context, wires a "more events" button and a whole-card tap to two commands, and
 * shows a loading label. The card's visible texts come from localized strings set in Localize
 * rather than from bindings.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using MvvmCross.Binding.BindingContext;
using Strings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// Register gives this view the Java class name used when a layout refers to it.
    /// </summary>
    [Register("ctrader.SymbolInfoNewsCardView")]
    public class SymbolInfoNewsCardView : BindableView<SymbolInfoNewsCardView, ISymbolOverviewNewsCardViewModel>
    {
        public SymbolInfoNewsCardView(Context context) : base(context) {}
        public SymbolInfoNewsCardView(Context context, IAttributeSet attrs) : base(context, attrs) {}
        protected override int LayoutId => Resource.Layout.symbol_info_news_card_view;

        /// <summary>
        /// The card's bindings connect the embedded news view, both commands and the loading label
        /// to the card's view model.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolInfoNewsCardView, ISymbolOverviewNewsCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The news info view gets its own data context, so its inner bindings resolve against
            // the main news view model rather than this card; the loading text shows until it has
            // loaded.
            bindingSet.BindDataContext(NewsInfoView, vm => vm.MainNewsInfoViewModel)
                .BindClick(SeeMoreButton, vm => vm.MoreEventsCommand)
                .BindClickWithoutCanExecuteSubscription(ClickableConstraintLayout, vm => vm.ShowDetailsCommand)
                .BindInvertedVisibility(LoadingTextView, vm => vm.IsVisible);
        }

        /// <summary>
        /// Sets fixed texts once from the localized string table after the base class has done its
        /// own localization.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            CardTitleTextView.Text = Strings.EconomicCalendar;
            SeeMoreButton.Text = Strings.MoreEvents;
            LoadingTextView.Text = Strings.Loading;
        }

        /// <summary>
        /// Each of these properties runs FindViewById on every access, so each use searches the
        /// inflated layout again.
        /// </summary>
        private NewsInfoView NewsInfoView => FindViewById<NewsInfoView>(Resource.Id.newsInfoView);
        private TextView CardTitleTextView => FindViewById<TextView>(Resource.Id.cardTitleTextView);
        private Button SeeMoreButton => FindViewById<Button>(Resource.Id.seeMoreButton);
        private TextView LoadingTextView => FindViewById<TextView>(Resource.Id.loadingTextView);
        /// <summary>
        /// This layout is the tappable area that runs ShowDetailsCommand.
        /// </summary>
        private ConstraintLayout ClickableConstraintLayout => FindViewById<ConstraintLayout>(Resource.Id.clickConstraintLayout);
    }
}

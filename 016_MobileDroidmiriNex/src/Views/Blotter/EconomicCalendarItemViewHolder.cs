/*
 * Shows an economic calendar entry in the blotter list, with the news details drawn by an embedded
 * NewsInfoView. The constructor sets that view's display flags. UpdatePreview, from
 * IViewHolderWithPreview, writes the title directly. CreateBindings binds the time, currency and
 * flag, passes NewsInfoViewModel to the news view, and attaches two commands: one for the
 * affected-symbols button and one for a tap on the whole row.
 */
using Android.Widget;
using cTrader;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.Items;
using Mobile.ViewModels.Blotter.Items.EconomicCalendar;
using Android.Views;
using Mobile.Droid.miriNex.Converters;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    public class EconomicCalendarItemViewHolder : BaseRecyclerViewHolder<IEconomicCalendarItemViewModel>, IViewHolderWithPreview
    {
        #region Constructors

        /// <summary>
        /// The six flags are set once, at construction. The news view shows its description (not
        /// the full one) and the full name, but hides time, name, flag and currency, which this row
        /// shows through its own widgets.
        /// </summary>
        public EconomicCalendarItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
            NewsInfoView.ShowDescription = true;
            NewsInfoView.ShowFullDescription = false;
            NewsInfoView.ShowFullName = true;
            NewsInfoView.ShowTime = false;
            NewsInfoView.ShowName = false;
            NewsInfoView.ShowFlagAndCurrency = false;
        }

        #endregion

        #region Methods

        public void UpdatePreview(object viewModelObject)
        {
            // A direct cast throws InvalidCastException for any other type. A null passes the
            // cast, then fails on reading Title.
            var viewModel = (IEconomicCalendarItemViewModel)viewModelObject;

            // Title has no binding, so it changes only when UpdatePreview is called again.
            TitleTextView.Text = viewModel.Title;
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IEconomicCalendarItemViewModel>, IEconomicCalendarItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // BindClick on view puts ShowDetailsCommand on the whole row. The button gets its own
            // ShowAffectedSymbolsCommand.
            bindingSet
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindDataContext(NewsInfoView, vm => vm.NewsInfoViewModel)

                .BindText(CurrencyTextView, vm => vm.Currency)
                .BindImageResourceFromId(CountryImageView, vm => vm.CountryCode, CountryCodeToFlagImageIdConverter.Instance)

                .BindClick(ViewAffectedSymbolsButton, vm => vm.ShowAffectedSymbolsCommand)

                .BindClick(view, vm => vm.ShowDetailsCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // Only the button caption is localized here. All other text comes from bindings or
            // UpdatePreview.
            ViewAffectedSymbolsButton.Text = MobileStrings.ViewAffectedSymbols;
        }

        #endregion

        #region Widgets

        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.text_economic_calendar_item_time);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.text_economic_calendar_item_title);
        private Button ViewAffectedSymbolsButton => FindViewById<Button>(Resource.Id.button_news_info_view_symbols);

        private TextView CurrencyTextView => FindViewById<TextView>(Resource.Id.text_blotter_node_currency);
        private ImageView CountryImageView => FindViewById<ImageView>(Resource.Id.image_blotter_node_country);

        /// <summary>
        /// Found again on each read, so each of the constructor's six flag settings does its own
        /// lookup.
        /// </summary>
        private NewsInfoView NewsInfoView => FindViewById<NewsInfoView>(Resource.Id.view_news_info);

        #endregion
    }
}

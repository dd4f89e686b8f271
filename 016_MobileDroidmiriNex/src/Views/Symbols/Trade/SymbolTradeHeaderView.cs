/*
 * Renders a trading header for one symbol: status icon, watchlist star, name, daily change in
 * percent and pips, high, low and spread. Prebind fills every control once, straight from the view
 * model's current values, by calling each converter's static Convert. CreateBindings then wires
 * the same properties through those converters' Instance objects so the controls follow later
 * changes. The two methods share the format constants and the view lookups at the bottom, so a
 * control or converter added to one usually needs the same change in the other.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using JetBrains.Annotations;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Converters.Symbols;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
    /// <summary>
    /// The registered Java name lets Android layout XML refer to this view by that name.
    /// </summary>
    [Register("mirinex.SymbolTradeHeaderView")]
    public class SymbolTradeHeaderView : BindableConstraintView<SymbolTradeHeaderView, ISymbolTradeHeaderViewModel>
    {
        /// <summary>
        /// These are format strings for StringFormatConverter, used both in Prebind and as the
        /// binding parameter so both paths produce the same prefix, such as "H:" before the high
        /// value.
        /// </summary>
        private const string HighFormat = "H:{0}";
        private const string LowFormat = "L:{0}";
        private const string SpreadFormat = "S:{0}";

        /// <summary>
        /// Marked as used implicitly, because this constructor is called by the runtime and not
        /// from code.
        /// </summary>
        [UsedImplicitly]
        public SymbolTradeHeaderView(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Android calls this constructor when it inflates the view from XML with attributes.
        /// </summary>
        public SymbolTradeHeaderView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.symbolTradeHeaderLayout;

        /// <summary>
        /// Sets each control directly from the current view model and returns true; Spread is the
        /// only value guarded by a null check.
        /// </summary>
        public override bool Prebind(ISymbolTradeHeaderViewModel viewModel)
        {
            base.Prebind(viewModel);

            int statusDrawableId = SymbolStatusIconToLargeImageIdConverter.Convert(viewModel.InfoViewModel.Status.SymbolStatusIcon);
            StatusImageView.SetImageResource(statusDrawableId);
            // A Disabled status uses Gone, which also removes the icon's space from the layout;
            // any other status shows it. The binding later keeps this up to date through
            // StatusButtonStatusToVisibleConverter.
            StatusImageView.Visibility = viewModel.StatusButtonStatus == StatusButtonStatus.Disabled ? ViewStates.Gone : ViewStates.Visible;

            int favoriteDrawableId = BelongsToCurrentWatchlistToStarImageConverter.Convert(viewModel.InfoViewModel.IsBelongsToCurrentWatchlist);
            FavoriteImageView.SetImageResource(favoriteDrawableId);
            FavoriteImageView.Visibility = viewModel.FavoriteButtonStatus == FavoriteButtonStatus.Disabled ? ViewStates.Gone : ViewStates.Visible;

            SymbolNameTextView.Text = viewModel.InfoViewModel.Name;
            // The name colour is converted with a null parameter. The next line converts the same
            // state with textColorSecondary as the parameter, and that second colour is used for
            // High, Low and Spread.
            var nameColorResourceId = SymbolStateToTextColorConverter.Convert(viewModel.InfoViewModel.Status.SymbolState, null);
            var nameColor = ColorExtensions.ColorFromResourceId(nameColorResourceId);
            var colorSymbolName = ColorExtensions.ColorFromResourceId(SymbolStateToTextColorConverter.Convert(viewModel.InfoViewModel.Status.SymbolState, Resource.Color.textColorSecondary));

            SymbolNameTextView.SetTextColor(nameColor);

            // The colour comes from SymbolPriceDeviationInPercentage, while the text comes from
            // the separate PriceDeviationInPercentage property; the pips block below pairs its two
            // properties the same way.
            var percentColorResourceId = DailyChangeToColorConverter.Convert(viewModel.InfoViewModel.SymbolPriceDeviationInPercentage);
            var percentColor = ColorExtensions.ColorFromResourceId(percentColorResourceId);
            PriceDeviationInPercentageTextView.Text = DailyChangePercentConverter.Convert(viewModel.InfoViewModel.PriceDeviationInPercentage);
            PriceDeviationInPercentageTextView.SetTextColor(percentColor);

            var pipsColorResourceId = DailyChangeToColorConverter.Convert(viewModel.InfoViewModel.SymbolPriceDeviationInPips);
            var pipsColor = ColorExtensions.ColorFromResourceId(pipsColorResourceId);
            PriceDeviationInPipsTextView.Text = DailyChangePipsConverter.Convert(viewModel.InfoViewModel.PriceDeviationInPips);
            PriceDeviationInPipsTextView.SetTextColor(pipsColor);

            HighTextView.Text = StringFormatConverter.Convert(HighFormat, viewModel.InfoViewModel.High);
            HighTextView.SetTextColor(colorSymbolName);

            LowTextView.Text = StringFormatConverter.Convert(LowFormat, viewModel.InfoViewModel.Low);
            LowTextView.SetTextColor(colorSymbolName);

            // With no QuotesViewModel, the spread text and colour are left untouched.
            if (viewModel.QuotesViewModel != null)
            {
                SpreadTextView.Text = StringFormatConverter.Convert(SpreadFormat, viewModel.QuotesViewModel.Spread);
                SpreadTextView.SetTextColor(colorSymbolName);
            }

            return true;
        }

        /// <summary>
        /// Each control is bound once for content and, where relevant, once for colour, visibility
        /// or image, and both image views also get click commands.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolTradeHeaderView, ISymbolTradeHeaderViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            bindingSet.BindClick(FavoriteImageView, vm => vm.InfoViewModel.ManageSymbolInWatchlistsCommand)
                .BindVisibility(FavoriteImageView, vm => vm.FavoriteButtonStatus, converter: FavoriteButtonStatusToVisibleConverter.Instance)
                .BindDrawableId(FavoriteImageView, vm => vm.InfoViewModel.IsBelongsToCurrentWatchlist, converter: BelongsToCurrentWatchlistToStarImageConverter.Instance);
            bindingSet.BindClick(StatusImageView, vm => vm.InfoViewModel.DescribeSymbolStateCommand)
                .BindVisibility(StatusImageView, vm => vm.StatusButtonStatus, converter: StatusButtonStatusToVisibleConverter.Instance)
                .BindImageResourceFromId(StatusImageView, vm => vm.InfoViewModel.Status.SymbolStatusIcon, converter: SymbolStatusIconToLargeImageIdConverter.Instance);
            bindingSet.BindText(SymbolNameTextView, vm => vm.InfoViewModel.Name);
            bindingSet.BindTextColorResourceId(SymbolNameTextView, vm => vm.InfoViewModel.Status.SymbolState, SymbolStateToTextColorConverter.Instance);
            bindingSet.BindText(PriceDeviationInPercentageTextView, vm => vm.InfoViewModel.PriceDeviationInPercentage, DailyChangePercentConverter.Instance);
            bindingSet.BindTextColorResourceId(PriceDeviationInPercentageTextView, vm => vm.InfoViewModel.SymbolPriceDeviationInPercentage, DailyChangeToColorConverter.Instance);
            bindingSet.BindText(PriceDeviationInPipsTextView, vm => vm.InfoViewModel.PriceDeviationInPips, DailyChangePipsConverter.Instance);
            bindingSet.BindTextColorResourceId(PriceDeviationInPipsTextView, vm => vm.InfoViewModel.SymbolPriceDeviationInPips, DailyChangeToColorConverter.Instance);
            bindingSet.BindText(HighTextView, vm => vm.InfoViewModel.High, StringFormatConverter.Instance, HighFormat);
            bindingSet.BindTextColorResourceId(HighTextView, vm => vm.InfoViewModel.Status.SymbolState, SymbolStateToTextColorConverter.Instance);
            bindingSet.BindText(LowTextView, vm => vm.InfoViewModel.Low, StringFormatConverter.Instance, LowFormat);
            bindingSet.BindTextColorResourceId(LowTextView, vm => vm.InfoViewModel.Status.SymbolState, SymbolStateToTextColorConverter.Instance);
            // The Spread path goes through QuotesViewModel, the one value that Prebind checks for
            // null before reading it.
            bindingSet.BindText(SpreadTextView, vm => vm.QuotesViewModel.Spread, StringFormatConverter.Instance, SpreadFormat);
            bindingSet.BindTextColorResourceId(SpreadTextView, vm => vm.InfoViewModel.Status.SymbolState, SymbolStateToTextColorConverter.Instance);
        }

        /// <summary>
        /// All eight lookups run FindViewById on each access rather than storing the view.
        /// </summary>
        TextView SpreadTextView => FindViewById<TextView>(Resource.Id.spreadTextView);
        TextView LowTextView => FindViewById<TextView>(Resource.Id.lowTextView);
        TextView HighTextView => FindViewById<TextView>(Resource.Id.highTextView);
        TextView PriceDeviationInPipsTextView => FindViewById<TextView>(Resource.Id.priceDeviationInPipsTextView);
        TextView PriceDeviationInPercentageTextView => FindViewById<TextView>(Resource.Id.priceDeviationInPercentageTextView);
        TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.symbolNameTextView);
        ImageView StatusImageView => FindViewById<ImageView>(Resource.Id.statusImageView);
        ImageView FavoriteImageView => FindViewById<ImageView>(Resource.Id.favoriteImageView);
    }
}

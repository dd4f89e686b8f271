/*
 * Card that shows one Autochartist pattern at a time. It binds its arrow buttons, time-frame label
 * and image taps to view-model commands, and the pattern fields and chart image to view-model
 * properties. The static titles are set in Localize.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// The registered Java name lets layout XML refer to this view.
    /// </summary>
    [Register("ctrader.SymbolInfoAutochartistsCardView")]
    public class SymbolInfoAutochartistsCardView : BindableView<SymbolInfoAutochartistsCardView, ISymbolOverviewAutochartistsCardViewModel>
    {
        protected override int LayoutId => Resource.Layout.symbol_info_autochartists_card_view;
        
        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.imageView);
        private TextView CardTitleTextView => FindViewById<TextView>(Resource.Id.cardTitleTextView);
        private TextView PatternTextView => FindViewById<TextView>(Resource.Id.patternTextView);
        private TextView DirectionTextView => FindViewById<TextView>(Resource.Id.directionTextView);
        private TextView DirectionTitleTextView => FindViewById<TextView>(Resource.Id.directionTitleTextView);
        private TextView LengthTitleTextView => FindViewById<TextView>(Resource.Id.lengthTitleTextView);
        private TextView ForecastTitleTextView => FindViewById<TextView>(Resource.Id.forecastTitleTextView);
        private ImageView DirectionImageView => FindViewById<ImageView>(Resource.Id.directionImageView);
        private TextView LengthTextView => FindViewById<TextView>(Resource.Id.lengthTextView);
        private TextView ForecastTextView => FindViewById<TextView>(Resource.Id.forecastTextView);
        private ImageButton LeftImageButton => FindViewById<ImageButton>(Resource.Id.leftImageButton);
        private ImageButton RightImageButton => FindViewById<ImageButton>(Resource.Id.rightImageButton);
        private TextView SelectedAutochartistAndCountTextView => FindViewById<TextView>(Resource.Id.selectedAutochartistAndCountTextView);
        private TextView TimeFrameTextView => FindViewById<TextView>(Resource.Id.timeFrameTextView);
        private FrameLayout ShowDetailsFrameLayout => FindViewById<FrameLayout>(Resource.Id.showDetailsFrameLayout);
        private ImageView ShowDetailsImageView => FindViewById<ImageView>(Resource.Id.showDetailsImageView);
        private ProgressBar ImageProgressBar => FindViewById<ProgressBar>(Resource.Id.imageProgressBar);

        public SymbolInfoAutochartistsCardView(Context context) : base(context)
        {
        }

        public SymbolInfoAutochartistsCardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolInfoAutochartistsCardView, ISymbolOverviewAutochartistsCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // The arrows step through the patterns, and the count label bound below shows which
            // one is selected.
            bindingSet.BindClick(LeftImageButton, vm => vm.PreviousAutochartistCommand);
            bindingSet.BindClick(RightImageButton, vm => vm.NextAutochartistCommand);
            bindingSet.BindClick(TimeFrameTextView, vm => vm.SwitchTimeFrameCommand);
            // The details icon and the chart image both open the same details command.
            bindingSet.BindClick(ShowDetailsImageView, vm => vm.ShowDetailsCommand);
            bindingSet.BindClick(ImageView, vm => vm.ShowDetailsCommand);

            // The direction icon is Gone while Direction is null; otherwise
            // DirectionToImageConverter picks its drawable from the same value.
            bindingSet.BindVisibility(DirectionImageView, vm => vm.AutochartistViewModel.Direction, NullToGoneNotNullToVisibleConverter.Instance);
            bindingSet.BindDrawableId(DirectionImageView, vm => vm.AutochartistViewModel.Direction, DirectionToImageConverter.Instance);
            
            // The progress bar shows while a pattern image loads.
            bindingSet.BindVisibility(ImageProgressBar, vm => vm.IsLoadingAutochartistImage);
            
            // The image reads LastFullyLoadedAutochartistViewModel, while the text fields read
            // AutochartistViewModel. During a load, the last complete picture stays on screen,
            // with its alpha set from the loading flag through BoolToHalfOpacityConverter.
            bindingSet.BindImageFromByteArray(ImageView, vm => vm.LastFullyLoadedAutochartistViewModel.ImageViewModel.Image);
            bindingSet.BindProperty(ImageView, v => v.Alpha, vm => vm.IsLoadingAutochartistImage,
                BoolToHalfOpacityConverter.Instance);
            
            bindingSet.BindText(DirectionTextView, vm => vm.AutochartistViewModel.DirectionString);
            bindingSet.BindText(LengthTextView, vm => vm.AutochartistViewModel.LengthString);
            bindingSet.BindText(ForecastTextView, vm => vm.AutochartistViewModel.PredictionPriceFromString);
            bindingSet.BindText(SelectedAutochartistAndCountTextView, vm => vm.SelectedAutochartistAndCountString);
            bindingSet.BindText(PatternTextView, vm => vm.AutochartistViewModel.PatternString);
            
            // The label both shows the time frame and, through the click binding above, switches
            // it.
            bindingSet.BindText(TimeFrameTextView, vm => vm.TimeFrame, TimeFrameToStringConverter.Instance);
        }

        /// <summary>
        /// Titles do not depend on the selected pattern, so they are set here directly instead of
        /// being bound.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            CardTitleTextView.Text = MobileStrings.TechnicalAnalysisByAutochartist;
            DirectionTitleTextView.Text = MobileStrings.Direction;
            LengthTitleTextView.Text = MobileStrings.Length;
            ForecastTitleTextView.Text = MobileStrings.Forecast;
        }
    }
}

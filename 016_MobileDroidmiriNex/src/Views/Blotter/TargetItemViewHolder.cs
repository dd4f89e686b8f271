/*
 * Shows a target blotter item. It fills the base holder's stub content by binding text, images,
 * visibility and clicks to the item view model and its ContentViewModel. It also pushes the
 * holder's attached state back into the view model as IsInVisibleArea. Localization sets fixed
 * captions from MobileStrings. The enqueue order in the base class runs this before binding. Every
 * view property performs a lookup in ItemView on each access.
 */
using Android.Widget;
using Core.Framework.Extension.Extensions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Targets.ActionSheet;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.Items.Target;
using global::Android.Views;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    /// <summary>
    /// Represents the view holder of the target blotter item.
    /// </summary>
    public class TargetItemViewHolder : RecyclerViewHolderWithViewStub<ITargetBlotterItemViewModel>
    {
        /// <inheritdoc />
        protected override int ViewStubResourceId { get; } = Resource.Id.viewStub;

        /// <summary>
        /// Initializes a new instance of a <see cref="TargetItemViewHolder"/>.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="context">The context.</param>
        public TargetItemViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        /// <inheritdoc />
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ITargetBlotterItemViewModel>, ITargetBlotterItemViewModel> bindingSet)
        {
            // The base implementation adds no bindings, but calling it keeps any future base
            // bindings.
            base.CreateBindings(bindingSet);

            // The two visibility bindings on TradeViewModel are complementary: a non-null trade
            // model shows the trade view, and null shows the not-applicable text. The progress bar
            // stays visible while Image is null or empty. The last binding flows from the view to
            // the view model (OneWayToSource).
            bindingSet
                .BindText(TimeTextView, x => x.TimeViewModel.Value)
                .BindText(TitleTextView, x => x.Title)
                .BindText(StoryTitleTextView, x => x.ContentViewModel.StoryTitle)
                .BindText(StorySummaryTextView, x => x.ContentViewModel.StorySummary)
                .BindDataContext(TargetTradeView, x => x.ContentViewModel.TradeViewModel)
                .BindVisibility(TargetTradeView!, x => x.ContentViewModel.TradeViewModel, vm => vm != null)
                .BindVisibility(SymbolIsNotApplicableTextView, x => x.ContentViewModel.TradeViewModel, vm => vm == null)
                .BindImageFromByteArray(ImageView, x => x.ContentViewModel.ImageViewModel.Image)
                .BindVisibility(ImageProgressBar, x => x.ContentViewModel.ImageViewModel.Image, image => image.IsNullOrEmpty())
                .BindText(TermTextView, x => x.ContentViewModel.Term)
                .BindClick(ItemView, x => x.ContentViewModel.ShowDetailsCommand)
                .BindClick(SettingsButton, x => x.ContentViewModel.ShowSettingsCommand)
                .BindProperty(this, v => v.IsAttachedToWindow, x => x.ContentViewModel.IsInVisibleArea, bindMode: MvvmCross.Binding.MvxBindingMode.OneWayToSource);

            // Copies the current attach state at once, so IsInVisibleArea matches
            // IsAttachedToWindow before the flag next changes. Note that Bind applies the set only
            // after this method returns.
            if (DataContext is ITargetBlotterItemViewModel viewModel)
            {
                viewModel.ContentViewModel.IsInVisibleArea = IsAttachedToWindow;
            }
        }

        /// <inheritdoc />
        protected override void OnUpdatePreview(ITargetBlotterItemViewModel viewModel)
        {
            // Do nothing because there is no preview logic for target blotter item.
        }

        /// <inheritdoc />
        protected override void Localize()
        {
            base.Localize();

            // Captions come from localized resources rather than bindings, because they do not
            // depend on the item.
            TradingCentralTitleTextView.Text = MobileStrings.TradingCentral;
            SymbolIsNotApplicableTextView.Text = MobileStrings.SymbolIsNotApplicableForTheCurrentTradingAccount;
        }

        /// <summary>
        /// None of these properties caches its view; each access calls FindViewById again.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);

        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.timeTextView);

        private TextView TradingCentralTitleTextView => FindViewById<TextView>(Resource.Id.tradingCentralTitleTextView);

        private TextView TermTextView => FindViewById<TextView>(Resource.Id.termTextView);

        private TextView StoryTitleTextView => FindViewById<TextView>(Resource.Id.storyTitleTextView);

        private TextView StorySummaryTextView => FindViewById<TextView>(Resource.Id.storySummaryTextView);

        private TextView SymbolIsNotApplicableTextView => FindViewById<TextView>(Resource.Id.symbolIsNotApplicableForTheCurrentTradingAccountTextView);

        /// <summary>
        /// Declared nullable, unlike the text views above. The binding call for TargetTradeView
        /// suppresses nullability with the ! operator.
        /// </summary>
        private AndroidX.AppCompat.Widget.AppCompatImageButton? SettingsButton => FindViewById<AndroidX.AppCompat.Widget.AppCompatImageButton>(Resource.Id.settingsButton);

        private TargetTradeView? TargetTradeView => FindViewById<TargetTradeView>(Resource.Id.targetTradeView);

        private ImageView? ImageView => FindViewById<ImageView>(Resource.Id.imageView);

        private ProgressBar? ImageProgressBar => FindViewById<ProgressBar>(Resource.Id.imageProgressBar);
    }
}

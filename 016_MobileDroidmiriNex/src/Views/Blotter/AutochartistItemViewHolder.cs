/*
 * Binds one Autochartist row of a recycler list to its view model through MvvmCross fluent
 * bindings, and sets the row's fixed labels from localized strings. Each view is looked up by id
 * through a property, so the lookups happen only when CreateBindings or Localize runs.
 * CreateBindings lets the base class add its bindings first. It then binds the clicks, text,
 * image, visibility and nested data context, and finally reports whether the row is attached to
 * the window back to the view model. No preview content is set for this row.
 */
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Framework.Extension.Extensions;
using Common.ViewModels.ValueSources;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Autochartists;
using Mobile.LocalizedStrings;
using Mobile.ViewModels;
using Mobile.ViewModels.Blotter.Items.Autochartist;
using System.Linq.Expressions;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    /// <summary>
    /// *** It's important that all bindings to the stub views are done when the stub is inflated, OnViewStubInflated method.
    /// </summary>
    public class AutochartistItemViewHolder : RecyclerViewHolderWithViewStub<IAutochartistItemViewModel>
    {
        /// <summary>
        /// Each accessor calls FindViewById again on every read, so no view reference is cached in
        /// a field and each read sees the hierarchy as it is at that moment.
        /// </summary>
        private ConstraintLayout Layout => FindViewById<ConstraintLayout>(Resource.Id.layout);
        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.timeTextView);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);
        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.imageView);
        private ProgressBar ImageProgressBar => FindViewById<ProgressBar>(Resource.Id.imageProgressBar);
        private TextView DirectionTitleTextView => FindViewById<TextView>(Resource.Id.directionTitleTextView);
        private ImageView DirectionImageView => FindViewById<ImageView>(Resource.Id.directionImageView);
        private TextView DirectionTextView => FindViewById<TextView>(Resource.Id.directionTextView);
        private TextView LengthTitleTextView => FindViewById<TextView>(Resource.Id.lengthTitleTextView);
        private TextView LengthTextView => FindViewById<TextView>(Resource.Id.lengthTextView);
        private TextView QualityTitleTextView => FindViewById<TextView>(Resource.Id.qualityTitleTextView);
        private TextView QualityNaTextView => FindViewById<TextView>(Resource.Id.qualityNaTextView);
        private AppCompatImageButton SettingsButton => FindViewById<AppCompatImageButton>(Resource.Id.settingsButton);
        private ProgressBarCanvasView QualityCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.qualityCanvasView);
        private TextView SymbolIsNotApplicableTextView => FindViewById<TextView>(Resource.Id.symbolIsNotApplicableTextView);
        private AutochartistTradeView AutochartistTradeView => FindViewById<AutochartistTradeView>(Resource.Id.autochartistTradeView);

        /// <summary>
        /// Get-only auto-property, initialized once per instance with the layout id of the stub
        /// this holder works with.
        /// </summary>
        protected override int ViewStubResourceId { get; } = Resource.Id.stub;

        public AutochartistItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context) { }

        /// <summary>
        /// Intentionally empty, so nothing is filled in before the full bindings exist; the login
        /// row, by contrast, sets its title and time here.
        /// </summary>
        protected override void OnUpdatePreview(IAutochartistItemViewModel viewModel) { }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<IAutochartistItemViewModel>, IAutochartistItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Several views are bound in pairs that complement each other. The progress bar shows
            // only while the image bytes are null or empty. The quality canvas and the NA text
            // swap on whether Quality is null. The not-applicable text and the trade view swap on
            // IsSymbolApplicable. The last binding is one-way-to-source, so IsAttachedToWindow
            // flows into IsInVisibleArea and never the other way.
            bindingSet
                .BindClick(Layout, vm => vm.ShowDetailsCommand)
                .BindClick(SettingsButton, vm => vm.ShowSettingsCommand)
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindImageFromByteArray(ImageView, vm => vm.AutochartistViewModel.ImageViewModel.Image)
                .BindVisibility(ImageProgressBar, vm => vm.AutochartistViewModel.ImageViewModel.Image, image => image.IsNullOrEmpty())
                .BindText(DirectionTextView, vm => vm.AutochartistViewModel.DirectionString)
                .BindVisibility(DirectionImageView, vm => vm.AutochartistViewModel.Direction, NullToGoneNotNullToVisibleConverter.Instance)
                .BindDrawableId(DirectionImageView, vm => vm.AutochartistViewModel.Direction, DirectionToImageConverter.Instance)
                .BindText(LengthTextView, vm => vm.AutochartistViewModel.LengthString)
                .BindVisibility(QualityCanvasView, vm => vm.AutochartistViewModel.Quality, NullToGoneNotNullToVisibleConverter.Instance)
                .BindVisibility(QualityNaTextView, vm => vm.AutochartistViewModel.Quality, NullToVisibleNotNullToGoneConverter.Instance)
                .BindProgressBarValue(QualityCanvasView, vm => vm.AutochartistViewModel.Quality)
                .BindInvertedVisibility(SymbolIsNotApplicableTextView, vm => vm.IsSymbolApplicable)
                .BindDataContext(AutochartistTradeView, vm => vm.TradeViewModel)
                .BindVisibility(AutochartistTradeView, vm => vm.IsSymbolApplicable)
                .BindProperty(this, v => v.IsAttachedToWindow, vm => vm.IsInVisibleArea, null, null, null, MvxBindingMode.OneWayToSource);

            // Writes the attach state directly as soon as the bindings exist, so the view model
            // has a value without waiting on the binding alone. The write is skipped when no data
            // context is set yet.
            var viewModel = (IAutochartistItemViewModel)DataContext;
            if (viewModel != null)
            {
                viewModel.IsInVisibleArea = IsAttachedToWindow;
            }
        }

        protected override void Localize()
        {
            base.Localize();

            // Each title is formed by placing its label into the shared format string, so all
            // three titles have the same shape.
            DirectionTitleTextView.Text = string.Format(MobileStrings._0_WithColon, MobileStrings.Direction);
            LengthTitleTextView.Text = string.Format(MobileStrings._0_WithColon, MobileStrings.Length);
            QualityTitleTextView.Text = string.Format(MobileStrings._0_WithColon, MobileStrings.Quality);
            QualityNaTextView.Text = MobileStrings.NA;
            SymbolIsNotApplicableTextView.Text = MobileStrings.SymbolIsNotApplicableForTheCurrentTradingAccount;
        }
    }
}

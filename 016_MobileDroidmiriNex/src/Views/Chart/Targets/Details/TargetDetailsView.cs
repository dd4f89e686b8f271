/*
 * A full-screen fragment that shows one target's details. It uses the layout named by LayoutId and
 * binds the text views, the image and the embedded trade view to properties of
 * TargetDetailsViewModel. The view lookups below feed CreateBindings.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Targets.ActionSheet;
using Mobile.ViewModels;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Chart.Targets.Details;
using Mobile.ViewModels.Targets.Trade;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.Details
{
    public class TargetDetailsView : BaseFullScreenFragment<TargetDetailsViewModel>
    {
        protected override int LayoutId => Resource.Layout.AutochartistsTargetDetailsFragment;

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<TargetDetailsViewModel>, TargetDetailsViewModel> bindingSet)
        {
            // Calls the base first so the bindings it sets up are kept alongside those added here.
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(SymbolNameAndTargetPriceTextView, vm => vm.SymbolNameAndTargetPrice);
            bindingSet.BindText(UserDateTimeTextView, vm => vm.UserDateTimeString);
            bindingSet.BindText(TargetTitleTextView, vm => vm.TargetTitle);
            // The image is hidden whenever ImageViewModel is null, so a target with no image
            // leaves no empty space.
            bindingSet.BindVisibility(ImageView, vm => vm.ImageViewModel, vm => vm != null);
            bindingSet.BindImageFromByteArray(ImageView, vm => vm.ImageViewModel.Image, null);
            bindingSet.BindText(SummaryTextView, vm => vm.Summary);
            bindingSet.BindText(DetailsTextView, vm => vm.Details);
            // Gives the embedded trade view TradeViewModel as its own data context, so its inner
            // bindings resolve against ITargetTradeViewModel rather than this view model.
            bindingSet.BindDataContext<BaseFragment<TargetDetailsViewModel>, TargetDetailsViewModel, ITargetTradeViewModel, ITargetTradeViewModel>(TargetTradeView, vm => vm.TradeViewModel);
            // Hides the trade section when there is no trade view model to show.
            bindingSet.BindVisibility(TargetTradeView, vm => vm.TradeViewModel, vm => vm != null);
            bindingSet.BindText(DisclaimerTextView, vm => vm.Disclaimer);
        }

        /// <summary>
        /// These properties call FindViewById on every access instead of keeping the result in a
        /// field.
        /// </summary>
        private TextView SymbolNameAndTargetPriceTextView => FindViewById<TextView>(Resource.Id.target_symbol_n_limit_id);
        private TextView UserDateTimeTextView => FindViewById<TextView>(Resource.Id.target_date_time_id);
        private TextView TargetTitleTextView => FindViewById<TextView>(Resource.Id.target_title_id);
        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.target_image_id);
        private TextView SummaryTextView => FindViewById<TextView>(Resource.Id.target_summary_id);
        private TextView DetailsTextView => FindViewById<TextView>(Resource.Id.target_details_id);
        private TargetTradeView TargetTradeView => FindViewById<TargetTradeView>(Resource.Id.target_trade_id);
        private TextView DisclaimerTextView => FindViewById<TextView>(Resource.Id.target_disclaimer_id);
    }
}

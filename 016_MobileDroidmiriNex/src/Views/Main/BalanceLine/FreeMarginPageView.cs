/*
 * Shows the free margin page: free margin, margin used, margin level and stop-out level are bound
 * as text from the view model. Each value sits under a header whose text comes from MobileStrings.
 * Unlike the balance page, it derives from BindableView and sets no colours.
 */
using Android.Content;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Main.BalanceLine;

namespace Mobile.Droid.miriNex.Views.Main.BalanceLine
{
    [Android.Runtime.Register("mirinex.FreeMarginPageView")]
    public class FreeMarginPageView :
        BindableView<FreeMarginPageView, IFreeMarginPageViewModel>
    {
        public FreeMarginPageView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.currencyView_freeMargin;

        /// <summary>
        /// Each value view has a matching header view; every read of these properties repeats the
        /// FindViewById lookup.
        /// </summary>
        private Android.Widget.TextView StopoutMarginLevelTextView => FindViewById<Android.Widget.TextView>(Resource.Id.stopoutMarginLevelTextView);
        private Android.Widget.TextView MarginLevelTextView => FindViewById<Android.Widget.TextView>(Resource.Id.marginLevelTextView);
        private Android.Widget.TextView MarginTextView => FindViewById<Android.Widget.TextView>(Resource.Id.marginTextView);
        private Android.Widget.TextView FreeMarginTextView => FindViewById<Android.Widget.TextView>(Resource.Id.freeMarginTextView);
        private Android.Widget.TextView StopoutMarginLevelHeaderTextView => FindViewById<Android.Widget.TextView>(Resource.Id.stopoutMarginLevelHeaderTextView);
        private Android.Widget.TextView MarginLevelHeaderTextView => FindViewById<Android.Widget.TextView>(Resource.Id.marginLevelHeaderTextView);
        private Android.Widget.TextView MarginHeaderTextView => FindViewById<Android.Widget.TextView>(Resource.Id.marginHeaderTextView);
        private Android.Widget.TextView FreeMarginHeaderTextView => FindViewById<Android.Widget.TextView>(Resource.Id.freeMarginHeaderTextView);

        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<FreeMarginPageView, IFreeMarginPageViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // No converter is passed, so each view shows the bound property as the view model
            // supplies it.
            bindingSet
                .BindText(FreeMarginTextView, vm => vm.FreeMargin)
                .BindText(MarginTextView, vm => vm.MarginUsed)
                .BindText(MarginLevelTextView, vm => vm.MarginLevel)
                .BindText(StopoutMarginLevelTextView, vm => vm.MarginStopoutLevel)
                .BindCurrentCulture(this, vm => vm.CurrentCulture);
        }

        /// <summary>
        /// Headers are set here rather than bound, using whichever strings MobileStrings yields
        /// when Localize runs.
        /// </summary>
        protected override void Localize()
        {
            FreeMarginHeaderTextView.Text = Mobile.LocalizedStrings.MobileStrings.FreeMargin;
            MarginHeaderTextView.Text = Mobile.LocalizedStrings.MobileStrings.MarginUsed;
            MarginLevelHeaderTextView.Text = Mobile.LocalizedStrings.MobileStrings.MarginLevel;
            StopoutMarginLevelHeaderTextView.Text = Mobile.LocalizedStrings.MobileStrings.StopOut;
        }
    }
}

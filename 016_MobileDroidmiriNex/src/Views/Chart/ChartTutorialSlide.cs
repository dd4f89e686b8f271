/*
 * A single tutorial slide fragment that shows a title, a subtitle and a Lottie animation from its
 * slide view model. The controls are read through View, so they are only available once the
 * fragment's view exists, which is when the bindings are made. The adapter sets the view model as
 * DataContext when it creates each slide.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using JetBrains.Annotations;
using Mobile.ViewModels.Chart.FullScreenChart;
using MvvmCross.Binding;

namespace Mobile.Droid.miriNex.Views.Chart
{
    [Android.Runtime.Register("ctrader.ChartTutorialSlide")]
    public sealed class ChartTutorialSlide : BaseFragment<IChartTutorialSlideViewModel>
    {
        private Com.Airbnb.Lottie.LottieAnimationView LottieAnimationView => View.FindViewById<Com.Airbnb.Lottie.LottieAnimationView>(Resource.Id.ChartTutorialSlideFragmentLottieAnimationView);

        private Android.Widget.TextView TitleTextView => View.FindViewById<Android.Widget.TextView>(Resource.Id.ChartTutorialSlideFragmentTitleTextView);

        private Android.Widget.TextView SubtitleTextView => View.FindViewById<Android.Widget.TextView>(Resource.Id.ChartTutorialSlideFragmentSubTitleTextView);

        protected override int LayoutId => Resource.Layout.Chart_ChartTutorialSlide;

        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<IChartTutorialSlideViewModel>, IChartTutorialSlideViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Title and subtitle bind one way, since slides only display data, and the animation
            // is chosen by the view model's Lottie file name.
            bindingSet.BindText(TitleTextView, vm => vm.Title, null, null, MvxBindingMode.OneWay)
                .BindText(SubtitleTextView, vm => vm.Subtitle, null, null, MvxBindingMode.OneWay)
                .BindAnimation(LottieAnimationView, vm => vm.LottieFileName);
        }
    }
}

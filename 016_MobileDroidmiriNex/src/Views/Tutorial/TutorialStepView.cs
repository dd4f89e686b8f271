/*
 * Android view for a single tutorial step. It binds an ITutorialStepViewModel to a text, an
 * optional next button, an optional progress bar and an optional Lottie animation. The view
 * model's LottieFileName drives three things at once: the animation that plays, whether the
 * animation view is shown, and the guideline handled by GuidelineBinding.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Airbnb.Lottie;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Tutorial.StepViewModels;

namespace Mobile.Droid.miriNex.Views.Tutorial
{
    [Register("mirinex.TutorialStepView")]
    public class TutorialStepView : BindableConstraintView<TutorialStepView, ITutorialStepViewModel>, ITutorialCustomView
    {
        public TutorialStepView(Context context)
            : base(context)
        {
        }

        public TutorialStepView(Context context, IAttributeSet attrs) 
            : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.layout_tutorial_step_view;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<TutorialStepView, ITutorialStepViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // HasButton and HasProgressBar only toggle visibility. While hidden, the button keeps
            // its caption and NextCommand bindings and the bar keeps receiving ProgressBarValue.
            bindingSet.BindText(TextView, vm => vm.Text, bindMode: MvvmCross.Binding.MvxBindingMode.OneWay)
                .BindText(NextButton, vm => vm.ButtonName)
                .BindProgressBarValue(ProgressBar, vm => vm.ProgressBarValue)
                .BindVisibility(NextButton, vm => vm.HasButton)
                .BindVisibility(ProgressBar, vm => vm.HasProgressBar)
                .BindClick(NextButton, vm => vm.NextCommand)
                .BindAnimation(AnimationView, vm => vm.LottieFileName)
                .BindVisibility(AnimationView, vm => vm.LottieFileName, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance)
                .Bind(Guideline).ForTargetBindingFactory(v => new GuidelineBinding(v)).To(vm => vm.LottieFileName);
        }

        #region Private members
        /// <summary>
        /// Views are looked up on each access rather than stored, so they always refer to the
        /// currently inflated layout.
        /// </summary>
        private TextView TextView => FindViewById<TextView>(Resource.Id.textView);

        private Button NextButton => FindViewById<Button>(Resource.Id.btnNext);

        private LottieAnimationView AnimationView => FindViewById<LottieAnimationView>(Resource.Id.lavImage);

        private ProgressBar ProgressBar => FindViewById<ProgressBar>(Resource.Id.progressBar);

        private Guideline Guideline => FindViewById<Guideline>(Resource.Id.guideline);
        #endregion
    }
}

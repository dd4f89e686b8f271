/*
 * Android view for the tutorial's opening step. It inflates its own layout, overwrites the two
 * button captions with localized strings, and binds its controls to an IStartStepViewModel. The
 * text button and the Lottie arrow both run StartCommand, and the second button runs
 * NotNowCommand. The arrow's animation and the view's culture follow the view model.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Com.Airbnb.Lottie;
using miriNex;
using Mobile.LocalizedStrings;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Tutorial.StepViewModels;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Tutorial
{
    [Register("mirinex.TutorialStartStepView")]
    public class TutorialStartStepView : BindableConstraintView<TutorialStartStepView, IStartStepViewModel>, ITutorialCustomView
    {
        public TutorialStartStepView(Context context)
            : base(context)
        {
        }

        public TutorialStartStepView(Context context, IAttributeSet attrs) 
            : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.layout_tutorial_start_step_view;
        
        /// <summary>
        /// Base localization runs first, so these two captions win over anything it sets on the
        /// same buttons.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            StartTutorialButton.Text = MobileStrings.StartTutorial;
            NotNowButton.Text = MobileStrings.NotNow;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<TutorialStartStepView, IStartStepViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Two controls bind to StartCommand, so tapping either the button or the animated
            // arrow starts the tutorial. The text binding is one-way, so the view never writes
            // back into vm.Text.
            bindingSet.BindClick(StartTutorialButton, vm => vm.StartCommand)
                .BindClick(StartArrowButton, vm => vm.StartCommand)
                .BindClick(NotNowButton, vm => vm.NotNowCommand)
                .BindText(TextView, vm => vm.Text, bindMode: MvxBindingMode.OneWay)
                .BindAnimation(StartArrowButton, vm => vm.LottieFileName)
                .BindCurrentCulture(this, vm => vm.CurrentCulture);
        }

        #region Private members
        /// <summary>
        /// Each accessor calls FindViewById on every read instead of caching, so it returns null
        /// until a layout containing that id is in place.
        /// </summary>
        private Button StartTutorialButton => FindViewById<Button>(Resource.Id.btnStartTutorial);

        private LottieAnimationView StartArrowButton => FindViewById<LottieAnimationView>(Resource.Id.btnStartArrow);
        
        private Button NotNowButton => FindViewById<Button>(Resource.Id.btnNotNow);

        private TextView TextView => FindViewById<TextView>(Resource.Id.textViewStartTutorial);
        #endregion
    }
}

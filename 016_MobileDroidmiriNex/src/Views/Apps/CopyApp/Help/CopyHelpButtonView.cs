/*
 * Inflates a help button layout and drives a Lottie animation on it while the view is attached. On
 * attach it first resets the animation: it hides the click area, cancels playback and rewinds to
 * progress 0. It then plays the animation again, so each attach starts from the beginning.
 * Touching the activation view replays the animation, and each time StartHelpAnimation plays it
 * unsubscribes that touch handler once. Detaching unsubscribes it once more.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using Google.Android.Material.FloatingActionButton;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Help
{
    [Register("mirinex.CopyHelpButtonView")]
    public class CopyHelpButtonView : ConstraintLayout
    {
        public CopyHelpButtonView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            // Inflates with attachToRoot true, so the child ids looked up below are found inside
            // this view.
            LayoutInflater.From(context).Inflate(LayoutId, this, true);
        }

        private static int LayoutId => Resource.Layout.copy_help_button_view;

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            ResetHelpAnimation();
            StartHelpAnimation();
            HelpActivationView.Touch += OnHelpActivationViewTouch;
        }

        private void ResetHelpAnimation()
        {
            ClickArea.Visibility = ViewStates.Gone;
            HelpAnimationView.CancelAnimation();
            HelpAnimationView.Progress = 0;
            
            HelpActivationView.Touch += OnHelpActivationViewTouch;
        }

        private void OnHelpActivationViewTouch(object sender, TouchEventArgs e)
        {
            StartHelpAnimation();
        }

        private void StartHelpAnimation()
        {
            // If any of the three child views is missing, nothing is shown or played and the touch
            // handler stays as it was.
            if (HelpAnimationView == null || HelpActivationView == null || ClickArea == null)
            {
                return;
            }
            ClickArea.Visibility = ViewStates.Visible;
            HelpAnimationView.PlayAnimation();
            HelpActivationView.Touch -= OnHelpActivationViewTouch;
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            HelpActivationView.Touch -= OnHelpActivationViewTouch;
        }

        private View HelpActivationView => FindViewById<View>(Resource.Id.helpActivationView);
        private Com.Airbnb.Lottie.LottieAnimationView HelpAnimationView => FindViewById<Com.Airbnb.Lottie.LottieAnimationView>(Resource.Id.helpAnimationView);
        public View ClickArea => FindViewById<View>(Resource.Id.helpClickView);
    }
}

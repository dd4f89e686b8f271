/*
 * A bindable loading indicator with a logo and a progress bar. The binding maps the view model's
 * IsInProgress to Visible or Gone through LoaderVisibility. That setter applies the state to the
 * control and to both children. The logo rotates while visible and its animation is cleared
 * otherwise. A build configuration flag chooses both the layout and which progress bar ID is used.
 */
using Android.Content;
using Android.Util;
using Android.Runtime;
using Android.Views.Animations;
using Android.Views;
using Core.Framework.Extension.Application.Instrumentation.Log;
using JetBrains.Annotations;
using Mobile.Droid.Infrastructure;
using Mobile.Droid.ViewModels.Main.Progress;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader." + nameof(NavigationProgressCircle))]
    public class NavigationProgressCircle : BindableView<NavigationProgressCircle, INavigationProgressViewModel>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(NavigationProgressCircle));

        /// <summary>
        /// Set only after the animation is loaded, so AnimateLogo does nothing if it is reached
        /// before the constructor body finishes.
        /// </summary>
        private readonly bool _isInitialized;
        private readonly Animation _logoAnimation;

        private ViewStates _loaderVisibility;

        public NavigationProgressCircle(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _logoAnimation = AnimationUtils.LoadAnimation(context, Resource.Animation.logo_rotation);

            _isInitialized = true;
            // The field still holds its default, ViewStates.Visible, so the children start visible
            // and the logo starts rotating until a binding changes the value.
            UpdateChildrenVisibility(LoaderVisibility);
        }

        /// <summary>
        /// The logo is looked up on every access. It is null when the layout has no view with this
        /// ID, and both UpdateChildrenVisibility and AnimateLogo stop in that case.
        /// </summary>
        private View Logo => FindViewById(Resource.Id.Logo);

        private View ProgressBar => FindViewById(IsElronexBroker ? Resource.Id.ElronexProgressBar : Resource.Id.ProgressBar);

        [UsedImplicitly]
        public ViewStates LoaderVisibility
        {
            get => _loaderVisibility;
            set
            {
                // Repeating the current value returns early, so the visibility isn't reapplied and
                // the animation isn't restarted.
                if (_loaderVisibility == value)
                {
                    return;
                }

                _loaderVisibility = value;

                // The control's own visibility is set as well as its children's, so Gone also
                // removes the control from layout.
                Visibility = value;

                UpdateChildrenVisibility(value);
            }
        }

        private static bool IsElronexBroker => MobileBuildConfiguration.Instance.IsElronexBroker;

        protected override int LayoutId => IsElronexBroker ? Resource.Layout.pending_navigation_progress_circle
            : Resource.Layout.navigation_progress_circle;

        private void UpdateChildrenVisibility(ViewStates value)
        {
            if (Logo == null)
            {
                return;
            }

            _logger.Info($"{nameof(NavigationProgressCircle)} visibility set to {value}");

            Logo.Visibility = value;
            ProgressBar.Visibility = value;

            AnimateLogo();
        }

        protected override void CreateBindings(
            MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<NavigationProgressCircle, INavigationProgressViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // True maps to Visible and false to Gone, so the control takes no space while idle.
            bindingSet.BindProperty(this, nameof(LoaderVisibility),
                vm => vm.IsInProgress, VisibilityConverter.TrueToVisibleFalseToGoneConverter);
        }

        private void AnimateLogo()
        {
            if (!_isInitialized || Logo == null)
            {
                return;
            }

            // The animation follows the logo's actual visibility, which UpdateChildrenVisibility
            // has just set.
            if (Logo.Visibility == ViewStates.Visible)
            {
                Logo.StartAnimation(_logoAnimation);
            }
            else
            {
                Logo.ClearAnimation();
            }
        }
    }
}

/*
 * A full-screen progress view bound to IFullScreenProgressViewModel. The shade flag controls this
 * whole view's visibility. The loader flag goes through LoaderVisibility, which sets the logo and
 * progress bar visibility and starts or clears the flip animation on the logo. A
 * build-configuration flag chooses which of two layouts is used.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using JetBrains.Annotations;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Main.Progress;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class ProgressCircle : BindableView<ProgressCircle, IFullScreenProgressViewModel>
    {
        /// <summary>
        /// Set only as the last field assignment in the constructor. AnimateLogo does nothing while
        /// it is false, which covers any call made before the logo and animation fields are
        /// assigned.
        /// </summary>
        private readonly bool _isInitialized;
        private readonly View _logo;
        private readonly Animation _logoAnimation;
        private readonly View _progressBar;

        private ViewStates _loaderVisibility;

        #region Constructors

        public ProgressCircle(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _logo = FindViewById(Resource.Id.ImageViewLogo);
            _progressBar = FindViewById(Resource.Id.ProgressBar);
            _logoAnimation = AnimationUtils.LoadAnimation(context, Resource.Animation.flip_animation);

            _isInitialized = true;

            // The backing field starts at the enum default, ViewStates.Visible, so assigning Gone
            // gets past the equality check and hides both children at construction.
            LoaderVisibility = ViewStates.Gone;
        }

        #endregion

        public ViewStates LoaderVisibility
        {
            [UsedImplicitly]
            get => _loaderVisibility;
            set
            {
                // An unchanged value returns early, so a binding that repeats the same value does
                // not restart the logo animation.
                if (_loaderVisibility == value)
                {
                    return;
                }

                _loaderVisibility = value;
                UpdateChildrenVisibility(value);
            }
        }

        #region Properties

        private static bool IsElronexBroker => MobileBuildConfiguration.Instance.IsElronexBroker;
        /// <summary>
        /// The build-configuration flag selects between two layout resources. Both are read through
        /// the same logo and progress bar ids.
        /// </summary>
        protected override int LayoutId => IsElronexBroker ? Resource.Layout.control_progress_circle_elronex : Resource.Layout.control_progress_circle;

        #endregion

        #region Methods

        private void UpdateChildrenVisibility(ViewStates value)
        {
            // If the logo id is missing from the layout, the whole visibility update is skipped.
            if (_logo == null)
            {
                return;
            }

            _logo.Visibility = value;
            _progressBar.Visibility = value;

            AnimateLogo();
        }

        #endregion

        #region Binding

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ProgressCircle, IFullScreenProgressViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The shade flag drives this view's own visibility, while the loader flag below drives
            // only the inner children.
            bindingSet.BindVisibility(this, vm => vm.IsShadeVisible, ViewStates.Invisible);
            // The converter maps true to Visible and false to Gone. ViewStates.Gone is also passed
            // as the final argument.
            bindingSet.BindProperty(this, nameof(LoaderVisibility), vm => vm.IsLoaderVisible, VisibilityConverter.TrueToVisibleFalseToGoneConverter, null, ViewStates.Gone);
        }

        #endregion

        private void AnimateLogo()
        {
            if (!_isInitialized || _logo == null)
            {
                return;
            }

            // The animation runs only while the logo is visible. Otherwise it is cleared so it
            // does not keep running on a hidden view.
            if (_logo.Visibility == ViewStates.Visible)
            {
                _logo.StartAnimation(_logoAnimation);
                return;
            }

            _logo.ClearAnimation();
        }
    }
}

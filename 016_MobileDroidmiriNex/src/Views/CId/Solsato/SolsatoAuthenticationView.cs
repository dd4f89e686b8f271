/*
 * Runs a splash-to-authentication screen. On the first layout resume it waits 2 seconds, fades out
 * the splash text and bottom block, slides the current form (login or sign-up) in from the right,
 * moves the logo up and fades in three subtitle lines one after another. A static flag records
 * that this intro has run, so later layouts replay the same steps with zero duration and no delay.
 * After the intro, changes to the bound IsLoginView cross-switch the two forms. Every animator
 * started here is kept in a list, cancelled on pause and disposed when the view is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Android.Animation;
using Android.Content.PM;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.Core.View.Animation;
using AndroidX.Core.Widget;
using Core.Framework.Extension;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.CId.Solsato;
using Mobile.ViewModels.Extensions;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.CId.Solsato
{
    [Register("ctrader.SolsatoAuthenticationView")]
    public class SolsatoAuthenticationView: BaseFullScreenFragment<SolsatoAuthenticationViewModel>
    {
        /// <summary>
        /// Collects each started ViewPropertyAnimator so OnPause can cancel them and OnDestroyView
        /// can dispose them. AddToAnimators keeps duplicates out.
        /// </summary>
        private readonly List<ViewPropertyAnimator> _animators = new List<ViewPropertyAnimator>();
        /// <summary>
        /// Supplies the screen width in pixels, which SetupCurrentFormLayoutVisible uses as the
        /// off-screen starting offset of the incoming form.
        /// </summary>
        private readonly Lazy<IDeviceMetricsProvider> _deviceMetricsLazy = new Lazy<IDeviceMetricsProvider>(Resolver.Instance.Resolve<IDeviceMetricsProvider>());
        /// <summary>
        /// Static, so it is shared by every instance of this fragment for the life of the process.
        /// It is set only after the delayed intro completes, and from then on every resume uses
        /// zero-duration animations.
        /// </summary>
        private static bool _isAnimatedAlready;
        private bool _isLoginView;

        public override InflatePriority InflatePriority => InflatePriority.Low;
        protected override ScreenOrientation RequestedScreenOrientation { get; } = ScreenOrientation.SensorPortrait;
        protected override bool IsActionBarVisible => false;
        protected override int LayoutId => Resource.Layout.solsato_authentication_view;

        [UsedImplicitly]
        public bool IsLoginView
        {
            get => _isLoginView;
            // Unchanged values are ignored. Before the intro has run, the value is only stored, so
            // that ShowContentWithAnimation later slides in the matching form through
            // CurrentFormLayout. After the intro, the change triggers a form switch.
            set
            {
                if (_isLoginView == value)
                {
                    return;
                }

                _isLoginView = value;

                if (!_isAnimatedAlready)
                {
                    return;
                }

                SwitchForms();
            }
        }

        /// <summary>
        /// These two always name opposite forms, picked by IsLoginView, so SwitchForms hides one
        /// and shows the other.
        /// </summary>
        private View CurrentFormLayout => IsLoginView ? LoginFormLayout : (View)SignUpFormLayout;
        private View FormLayoutToHide => IsLoginView ? (View)SignUpFormLayout : LoginFormLayout;

        /// <summary>
        /// Copies the initial login/sign-up choice before bindings exist. It also gives each form
        /// its own child view model as DataContext, so the forms bind independently of this
        /// fragment's view model.
        /// </summary>
        public override bool Prebind(SolsatoAuthenticationViewModel viewModel)
        {
            IsLoginView = viewModel.IsLoginView;
            SignUpFormLayout.DataContext = viewModel.SolsatoCIdCreateAccountViewModel;
            LoginFormLayout.DataContext = viewModel.SolsatoCIdLoginViewModel;

            return true;
        }

        /// <summary>
        /// The getter always returns 0; only the setter matters. The binding to the view model's
        /// CurrentCulture reruns Localize on the root view whenever the culture changes, skipping
        /// the call if the view does not exist yet.
        /// </summary>
        [UsedImplicitly]
        public int CurrentCulture
        {
            get => 0;
            set
            {
                if (View != null)
                {
                    Localize(View);
                }
            }
        }

        private void SwitchForms()
        {
            ChangeVisibilityWithAnimation(FormLayoutToHide, ViewStates.Gone);
            ChangeVisibilityWithAnimation(CurrentFormLayout, ViewStates.Visible);
        }

        /// <summary>
        /// Null forms are ignored. The visibility is applied in the start action, and the alpha
        /// then animates over 100 ms: to 1 when viewStates.ToBoolean() is true, otherwise to 0.
        /// </summary>
        private void ChangeVisibilityWithAnimation(View form, ViewStates viewStates)
        {
            if (form == null)
            {
                return;
            }

            AddToAnimators(form
                .Animate()
                .SetDuration(100)
                .Alpha(viewStates.ToBoolean() ? 1 : 0)
                .WithStartAction(() => form.Visibility = viewStates));
        }

        /// <summary>
        /// Places the form one screen width to the right before showing it, so the later
        /// TranslationX(0) slides it in from the right edge.
        /// </summary>
        private void SetupCurrentFormLayoutVisible()
        {
            CurrentFormLayout.TranslationX = _deviceMetricsLazy.Value.WidthPixels;
            CurrentFormLayout.Visibility = ViewStates.Visible;
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<SolsatoAuthenticationViewModel>, SolsatoAuthenticationViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindDataContext(SelectLanguageControl, vm => vm.SolsatoCIdCreateAccountViewModel.SelectLanguageControlViewModel);
            bindingSet.BindProperty(this, v => v.IsLoginView, vm => vm.IsLoginView);

            bindingSet.BindClick(LogoImage, vm => vm.SolsatoCIdLoginViewModel.TroubleshootingClickCommand);

            bindingSet.BindProperty(this, v => v.CurrentCulture, vm => vm.CurrentCulture);
        }

        /// <summary>
        /// This is async void, so any exception is not returned to the caller. The layout may have
        /// been torn down during the 2000 ms wait, so the IsLayoutInflated check stops animations
        /// on a dead layout. In that case the flag stays false and the next resume waits again.
        /// </summary>
        protected override async void OnLayoutResume()
        {
            base.OnLayoutResume();

            if (_isAnimatedAlready)
            {
                HideSplashScreenContentWithAnimation(0);
                ShowContentWithAnimation(0);
                return;
            }

            await Task.Delay(2000);

            if (!IsLayoutInflated)
            {
                return;
            }

            HideSplashScreenContentWithAnimation(300);
            ShowContentWithAnimation(400);
            _isAnimatedAlready = true;
        }

        /// <summary>
        /// A zero duration also zeroes the subtitle delay, so everything jumps to its final state
        /// at once. With 400, the form and language control slide and fade over 400 ms, and each
        /// subtitle waits 150 ms before its own 400 ms fade.
        /// </summary>
        private void ShowContentWithAnimation(int duration)
        {
            SetupCurrentFormLayoutVisible();
            StartLogoAnimation(duration, duration == 0 ? 0 : 150);

            AddToAnimators(CurrentFormLayout
                .Animate()
                .TranslationX(0)
                .SetDuration(duration)
                .SetInterpolator(new AccelerateDecelerateInterpolator()));

            AddToAnimators(SelectLanguageControl
                .Animate()
                .Alpha(1)
                .SetDuration(duration)
                .SetInterpolator(new AccelerateDecelerateInterpolator()));
        }

        private void HideSplashScreenContentWithAnimation(int duration)
        {
            AddToAnimators(TextUnderLogo
                .Animate()
                .Alpha(0)
                .SetDuration(duration));
            AddToAnimators(SplashBottomBlock
                .Animate()
                .Alpha(0)
                .SetDuration(duration));
        }

        /// <summary>
        /// Moves the logo to Y = 78 converted to pixels, then chains the subtitles through end
        /// actions so each one starts only after the previous one finishes. With the 400/150
        /// values, the last subtitle ends about 400 + 3 × 550 = 2050 ms after the start. The guards
        /// stop the chain once the view is gone.
        /// </summary>
        private void StartLogoAnimation(int duration = 400, int delay = 150)
        {
            var logoSubtitleAnimator = CreateLogoSubtitleAnimator(duration, delay);

            AddToAnimators(LogoImage
                .Animate()
                .SetDuration(duration)
                .Y(78.ToPixels().ToFloat())
                .SetInterpolator(new AccelerateDecelerateInterpolator())
                .WithEndAction(() =>
                {
                    if (IsViewDestroyed || !IsLayoutInflated || View == null)
                    {
                        return;
                    }

                    logoSubtitleAnimator(BestPlatformTextView, new AccelerateDecelerateInterpolator(), () =>
                    {
                        if (IsViewDestroyed)
                        {
                            return;
                        }

                        logoSubtitleAnimator(LowestCommissionsTextView, new AccelerateDecelerateInterpolator(), () =>
                        {
                            if (IsViewDestroyed)
                            {
                                return;
                            }

                            // Control points (0,0) and (1,1) make this curve linear. The null end
                            // action ends the chain.
                            logoSubtitleAnimator(TightestSpreadsTextView, PathInterpolatorCompat.Create(0, 0, 1, 1), null);
                        });
                    });
                }));
        }

        /// <summary>
        /// Returns a closure that captures duration and delay. Each call fades the given view to
        /// 0.56 alpha using the supplied interpolator and end action, and records the animator.
        /// </summary>
        private Action<View, IInterpolator, Action> CreateLogoSubtitleAnimator(int duration, int delay)
        {
            return (view, interpolator, endAction) => AddToAnimators(view
                .Animate()
                .SetInterpolator(interpolator)
                .SetStartDelay(delay)
                .SetDuration(duration)
                .Alpha(0.56f)
                .WithEndAction(endAction));
        }

        /// <summary>
        /// Skips null animators and skips any already in the list, so each entry is cancelled and
        /// disposed only once.
        /// </summary>
        private void AddToAnimators(ViewPropertyAnimator viewPropertyAnimator)
        {
            if (viewPropertyAnimator == null)
            {
                return;
            }

            if (_animators.Contains(viewPropertyAnimator))
            {
                return;
            }

            _animators.Add(viewPropertyAnimator);
        }

        /// <summary>
        /// Cancels the running animations on pause. The list is kept so that OnDestroyView can
        /// still dispose the same animators.
        /// </summary>
        public override void OnPause()
        {
            _animators.ForEach(animator => animator.Cancel());

            base.OnPause();
        }

        /// <summary>
        /// Disposes and clears the animators, because a re-inflated layout starts new ones.
        /// </summary>
        public override void OnDestroyView()
        {
            _animators.ForEach(animator => animator.Dispose());
            _animators.Clear();

            base.OnDestroyView();
        }

        /// <summary>
        /// Each of these properties calls FindViewById on every access; none of them caches the
        /// result.
        /// </summary>
        private ImageView LogoImage => FindViewById<ImageView>(Resource.Id.logoImageView);
        private FrameLayout SplashBottomBlock => FindViewById<FrameLayout>(Resource.Id.splashBottomBlock);
        private ImageView TextUnderLogo => FindViewById<ImageView>(Resource.Id.textUnderLogo);
        private TextView BestPlatformTextView => FindViewById<TextView>(Resource.Id.bestPlatformTextView);
        private TextView LowestCommissionsTextView => FindViewById<TextView>(Resource.Id.lowestCommissionsTextView);
        private TextView TightestSpreadsTextView => FindViewById<TextView>(Resource.Id.tightestSpreadsTextView);
        private SolsatoCIdCreateAccountView SignUpFormLayout => FindViewById<SolsatoCIdCreateAccountView>(Resource.Id.signUpFormLayout);
        private SolsatoCIdLoginView LoginFormLayout => FindViewById<SolsatoCIdLoginView>(Resource.Id.loginFormLayout);
        private SelectLanguageControl SelectLanguageControl => FindViewById<SelectLanguageControl>(Resource.Id.selectLanguageControl);
    }
}

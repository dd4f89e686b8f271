/*
 * Shows a single onboarding item whose title is bound to the view model and whose background
 * follows the view model's Color after conversion by FluidOnBoardingColorConverter. Tapping
 * anywhere on the view runs TryToExecuteOnBoardingCommand, while the cancel image button runs
 * HideOnBoardingCommand.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Main.FluidOnBoardingItems
{
    public class FluidOnBoardingView : BindableView<FluidOnBoardingView, IFluidOnBoardingItemViewModel>
    {
        /// <summary>
        /// Backing field for Color, so the getter returns the last colour that was set.
        /// </summary>
        private Color _color;

        public FluidOnBoardingView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public FluidOnBoardingView(Context context) : base(context)
        {
        }

        private TextView TextView => FindViewById<TextView>(Resource.Id.view_elronex_fluid_support_onboarding_item_title_text);

        protected override int LayoutId => Resource.Layout.view_elronex_fluid_support_onboarding_item;

        /// <summary>
        /// The binding writes this property through the converter. Each set both stores the colour
        /// and repaints the view's background immediately.
        /// </summary>
        [UsedImplicitly]
        public Color Color
        {
            get => _color;
            set
            {
                _color = value;
                SetBackgroundColor(value);
            }
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<FluidOnBoardingView, IFluidOnBoardingItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The cancel button is looked up once here and only receives a click binding.
            var deleteOnboardingButton = FindViewById<ImageButton>(Resource.Id.view_elronex_fluid_support_onboarding_item_cancel_image_btn);

            bindingSet
                .BindClick(this, vm => vm.TryToExecuteOnBoardingCommand)
                .BindClick(deleteOnboardingButton, vm => vm.HideOnBoardingCommand)
                .BindText(TextView, vm => vm.Title)
                .BindProperty(this, v => v.Color, vm => vm.Color, FluidOnBoardingColorConverter.Instance);
        }
    }
}

/*
 * Binds a ribbon view to a view model exposing CurrentViewModel and shows one child view built for
 * that item. Prebind copies the current item once, and the binding created in CreateBindings keeps
 * ContentDataContext in step afterwards. Each new non-null item builds a FluidOnBoardingView with
 * that item as its data context. SetContentView then puts it in place of the previous child, so
 * the ribbon holds at most one content view.
 */
using System;

using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

using JetBrains.Annotations;

using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main.FluidOnBoardingItems;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;

namespace Mobile.Droid.miriNex.Views.Main
{
    [Register("ctrader.FluidOnBoardingRibbonView")]
    public class FluidOnBoardingRibbonView : BindableView<FluidOnBoardingRibbonView, IFluidOnBoardingRibbonViewModel>
    {
        /// <summary>
        /// Last item applied. It is compared by reference so that setting the same item again
        /// rebuilds nothing.
        /// </summary>
        private IFluidOnBoardingItemViewModel _contentDataContext;

        public FluidOnBoardingRibbonView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            
        }

        protected override int LayoutId => Resource.Layout.X_FluidOnBoardingRibbon;

        [UsedImplicitly]
        public IFluidOnBoardingItemViewModel ContentDataContext
        {
            get => _contentDataContext;
            set
            {
                if (_contentDataContext == value)
                    return;

                _contentDataContext = value;

                // A null item is stored, but the view already shown is kept rather than removed.
                if (value == null)
                    return;

                var view = CreateViewAndSetDataContext(value);

                SetContentView(view);
            }
        }

        private View CreateViewAndSetDataContext(IFluidOnBoardingItemViewModel fluidOnBoardingItemViewModel)
        {
            // Every listed state uses the same view type. A state not listed throws
            // ArgumentOutOfRangeException, so new enum values must be added here.
            switch (fluidOnBoardingItemViewModel.State)
            {
                case FluidOnboardingRibbonState.None: 
                case FluidOnboardingRibbonState.SwitchToLiveAccount:
                case FluidOnboardingRibbonState.ActivateAccount:
                case FluidOnboardingRibbonState.ActivateAccountKycAttention:
                case FluidOnboardingRibbonState.OpenFeaturedBrokerLiveAccount:
                case FluidOnboardingRibbonState.CloseAccount:
                case FluidOnboardingRibbonState.DepositNow:
                case FluidOnboardingRibbonState.EmailValidation:
                case FluidOnboardingRibbonState.Spread:
                    var onBoardingView = new FluidOnBoardingView(Context);
                    onBoardingView.DataContext = fluidOnBoardingItemViewModel;

                    // Only these two states get the fixed view id, so only they can be found by
                    // fluid_onboarding_ribbon_inner_view.
                    if (fluidOnBoardingItemViewModel.State == FluidOnboardingRibbonState.EmailValidation
                        || fluidOnBoardingItemViewModel.State == FluidOnboardingRibbonState.Spread)
                    {
                        onBoardingView.Id = Resource.Id.fluid_onboarding_ribbon_inner_view;
                    }

                    return onBoardingView;
                default: 
                    throw new ArgumentOutOfRangeException();
            }
        }

        public override bool Prebind(IFluidOnBoardingRibbonViewModel viewModel)
        {
            base.Prebind(viewModel);

            // Applies the current item at once instead of waiting for the binding to deliver it.
            ContentDataContext = DataContext.CurrentViewModel;
            return true;
        }

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<FluidOnBoardingRibbonView, IFluidOnBoardingRibbonViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindProperty(this, v => v.ContentDataContext, vm => vm.CurrentViewModel);
        }

        private void SetContentView(View view)
        {
            // GetChildAt returns null when the ribbon has no child yet. Otherwise the old view is
            // removed and disposed before the new one is added.
            var contentView = GetChildAt(0);

            if (contentView != null)
            {
                RemoveView(contentView);
                contentView.Dispose();
            }

            AddView(view);
        }
    }
}

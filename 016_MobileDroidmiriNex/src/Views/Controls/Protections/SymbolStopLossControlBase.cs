/*
 * Stop loss version of the symbol protection control. It shows the extra properties container and
 * adds a trigger method spinner, a trailing stop checkbox and a guaranteed stop checkbox. The
 * access state values on the view model decide whether each checkbox is enabled or visible.
 * Prebind applies the same state rules at once, so the controls look right before the bindings
 * first fire. Localize sets the labels for the added controls.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using MvvmCross.Binding.BindingContext;
using Mobile.LocalizedStrings;
using Common.Domain.Protection.StopLoss;
using Common.ViewModels.Protection.StopLoss;
using Common.ViewModels.ValueSources;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Converters;
using Mobile.Droid.miriNex.Converters;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    public class SymbolStopLossControlBase<TView, TViewModel> : SymbolProtectionControl<TView, TViewModel>
        where TView : SymbolStopLossControlBase<TView, TViewModel>
        where TViewModel : class, ISymbolStopLossViewModel
    {
        public SymbolStopLossControlBase(
            Context context,
            IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Expression bodied, so the string is read from MobileStrings on every access. The take
        /// profit bases read theirs only once, at construction.
        /// </summary>
        protected override string Header => MobileStrings.StopLoss;

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            // The container is shown only after the base has finished its layout step, because its
            // views come from the inflated layout.
            AdditionalPropertiesContainer.Visibility = Android.Views.ViewStates.Visible;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The item view is set before the spinner is bound, so each bound trigger method
            // option shows its Title text.
            TriggerSidesSpinner.Adapter.SetPlainTextItemView<IListOptionViewModelWithValue<global::Common.Domain.Trading.Protection.OrderTriggerMethod>>(
                wrapper => wrapper.Title);
            
            // The spinner is enabled only while IsOrderTriggerMethodEnabled is true.
            // IsEnabledCheckBox is declared in a base class, and it becomes enabled only when the
            // stop loss state equals FullAccess; any other state leaves it disabled.
            bindingSet
                .BindSpinner(
                    TriggerSidesSpinner,
                    vm => vm.TriggerMethods,
                    vm => vm.SelectedTriggerMethod,
                    vm => vm.IsOrderTriggerMethodEnabled)
                .BindChecked(
                    TrailingStopLossCheckBox,
                    vm => vm.IsTrailingStopLoss)
                .BindEnability(
                    IsEnabledCheckBox,
                    model => model.StopLossStateViewModel.Value,
                    EqualsToBooleanConverter.Instance,
                    StopLossState.FullAccess);

            // The guaranteed stop checkbox has three bindings, all driven by the same state value.
            // A state of None sets it to Gone. FullAccess makes it visible and enabled. Any other
            // value leaves it visible but disabled.
            bindingSet
                .BindChecked(
                    GuaranteedStopLossCheckBox,
                    model => model.IsGuaranteedStopLoss)
                .BindVisibility(
                    GuaranteedStopLossCheckBox,
                    model => model.GuaranteedStopLossStateViewModel.Value,
                    EqualToGoneConverter.Instance,
                    GuaranteedStopLossState.None)
                .BindEnability(
                    GuaranteedStopLossCheckBox,
                    model => model.GuaranteedStopLossStateViewModel.Value,
                    EqualsToBooleanConverter.Instance,
                    GuaranteedStopLossState.FullAccess);
        }

        protected override void Localize()
        {
            base.Localize();
            GuaranteedStopLossCheckBox.Text = MobileStrings.GuaranteedStopLoss;
            TrailingStopLossCheckBox.Text = MobileStrings.TrailingStopLoss;
            TriggerSideHint.Text = MobileStrings.TriggerSide;
        }

        /// <summary>
        /// Each line repeats a binding rule as a direct assignment. Unlike the base Prebind, this
        /// one reads the state values without null checks.
        /// </summary>
        public override bool Prebind(TViewModel viewModel)
        {
            base.Prebind(viewModel);
            IsEnabledCheckBox.Enabled = viewModel.StopLossStateViewModel.Value == StopLossState.FullAccess;
            TrailingStopLossCheckBox.Checked = viewModel.IsTrailingStopLoss;
            GuaranteedStopLossCheckBox.Checked = viewModel.IsGuaranteedStopLoss;
            GuaranteedStopLossCheckBox.Enabled = viewModel.GuaranteedStopLossStateViewModel.Value == GuaranteedStopLossState.FullAccess;
            // The boolean, true for any state but None, is mapped through ToViewState.
            GuaranteedStopLossCheckBox.Visibility
                = (viewModel.GuaranteedStopLossStateViewModel.Value != GuaranteedStopLossState.None)
                    .ToViewState();
            return true;
        }

        #region View Injections

        private View AdditionalPropertiesContainer => FindViewById<View>(Resource.Id.vAdditionalPropertiesContainer);

        private CheckBox TrailingStopLossCheckBox => FindViewById<CheckBox>(Resource.Id.cbTrailingStopLoss);

        private CheckBox GuaranteedStopLossCheckBox => FindViewById<CheckBox>(Resource.Id.cbGuaranteedStopLoss);

        private TextView TriggerSideHint => FindViewById<TextView>(Resource.Id.tvTriggerSideHint);

        /// <summary>
        /// Its resource id is trigger_sides_btn, although the view is a BindableSpinner.
        /// </summary>
        private Controls.Spinner.BindableSpinner TriggerSidesSpinner => FindViewById<Controls.Spinner.BindableSpinner>(Resource.Id.trigger_sides_btn);

        #endregion
    }
}

/*
 * Android view for changing a position's stop loss, built on the shared protection control base.
 * After the base layout inflates, it inflates an extra footer from a ViewStub. It binds a
 * trigger-side spinner, a trailing stop loss checkbox and a guaranteed stop loss checkbox to the
 * view model. Enablement and visibility follow the stop loss and guaranteed stop loss state
 * values, and all labels come from localized strings.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protections;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Common.Domain.Protection.StopLoss;
using Common.Domain.Trading.Protection;
using Common.ViewModels.Protection.StopLoss;
using Mobile.ViewModels.Converters;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Controls.Protections;

[Register("ctrader.ModifyPositionStopLossControl")]
public class ModifyPositionStopLossControl : ModifyPositionProtectionControlBase<ModifyPositionStopLossControl, IModifyPositionStopLossViewModel>
{
    #region Constructors

    public ModifyPositionStopLossControl(Context context, IAttributeSet? attrs) : base(context, attrs)
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Each of these properties searches the view tree anew on every access; nothing is cached.
    /// </summary>
    private ViewStub StopLossFooterViewStub => FindViewById<ViewStub>(Resource.Id.stopLossFooterViewStub);
    private TextView TriggerSideTextView => FindViewById<TextView>(Resource.Id.triggerSideTextView);
    private CheckBox GuaranteedStopLossCheckBox => FindViewById<CheckBox>(Resource.Id.guaranteedStopLossCheckBox);
    private BindableSpinner TriggerSideSpinner => FindViewById<BindableSpinner>(Resource.Id.triggerSideSpinner);
    private CheckBox TrailingStopLossCheckBox => FindViewById<CheckBox>(Resource.Id.trailingStopLossCheckBox);

    protected override string Title => MobileStrings.StopLoss;

    #endregion

    #region Protected Methods

    protected override void OnAfterInflate()
    {
        base.OnAfterInflate();
        // The null check skips inflation when the stub is not found.
        StopLossFooterViewStub?.Inflate();
    }


    protected override void CreateBindings(MvxFluentBindingDescriptionSet<ModifyPositionStopLossControl, IModifyPositionStopLossViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);
        // Each spinner row shows only the option's Title as plain text.
        TriggerSideSpinner?.Adapter.SetPlainTextItemView<IListOptionViewModelWithValue<OrderTriggerMethod>>(wrapper => wrapper.Title);

        // The spinner takes its items from TriggerMethods and its selection from
        // SelectedTriggerMethod, and is enabled by IsOrderTriggerMethodEnabled.
        bindingSet.BindSpinner(TriggerSideSpinner, vm => vm.TriggerMethods, vm => vm.SelectedTriggerMethod, vm => vm.IsOrderTriggerMethodEnabled).BindChecked(TrailingStopLossCheckBox, vm => vm.IsTrailingStopLoss);

        // The converter compares the state with its parameter, so the base class's enable checkbox
        // is enabled only when the stop loss state is FullAccess.
        bindingSet.BindEnability(IsEnabledCheckBox, model => model.StopLossStateViewModel.Value, EqualsToBooleanConverter.Instance, StopLossState.FullAccess);
        bindingSet.BindChecked(GuaranteedStopLossCheckBox, model => model.IsGuaranteedStopLoss);
        // Together with the next binding, this yields three cases: Disabled hides the checkbox,
        // FullAccess shows and enables it, and any other state shows it disabled.
        bindingSet.BindVisibility(GuaranteedStopLossCheckBox, model => model.GuaranteedStopLossStateViewModel.Value, converter: EqualToGoneConverter.Instance, converterParameter: GuaranteedStopLossState.Disabled);
        bindingSet.BindEnability(GuaranteedStopLossCheckBox, model => model.GuaranteedStopLossStateViewModel.Value, EqualsToBooleanConverter.Instance, GuaranteedStopLossState.FullAccess);
    }


    protected override void Localize()
    {
        base.Localize();
        GuaranteedStopLossCheckBox.Text = MobileStrings.GuaranteedStopLoss;
        TriggerSideTextView.Text = MobileStrings.TriggerSide;
        TrailingStopLossCheckBox.Text = MobileStrings.TrailingStopLoss;
    }
    #endregion
}

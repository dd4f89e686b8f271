/*
 * Full-screen settings fragment for targets with a single switch that controls whether all support
 * and resistance levels are shown. Localization fills the switch's label text, and a binding keeps
 * the switch's checked state in step with the view model flag.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Targets.Settings;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.Settings;

public class TargetSettingsView : BaseFullScreenFragment<TargetSettingsViewModel>
{
    protected override void Localize(View view)
    {
        base.Localize(view);

        // The label text comes from the localized string table, not from the layout.
        DisplayAllSupportResistancesTextView.Text = MobileStrings.DisplayAllSupportResistances;
    }

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TargetSettingsViewModel>, TargetSettingsViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        // Base bindings run first. After that, the switch's checked state tracks
        // DisplayAllSupportResistances on the view model.
        bindingSet.BindChecked(DisplayAllSupportResistancesSwitch, vm => vm.DisplayAllSupportResistances);
    }

    #region Fields

    protected override int LayoutId { get; } = Resource.Layout.view_target_settings;

    #endregion

    /// <summary>
    /// Both controls are found by id on each access, so they are valid only once the fragment's
    /// layout has been inflated.
    /// </summary>
    SwitchCompat DisplayAllSupportResistancesSwitch => FindViewById<SwitchCompat>(Resource.Id.view_target_settings_displayAll_switch);
    TextView DisplayAllSupportResistancesTextView => FindViewById<TextView>(Resource.Id.view_target_settings_displayAll_text);
}

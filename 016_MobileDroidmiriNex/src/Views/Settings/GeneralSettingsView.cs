/*
 * Binds the general settings screen to GeneralSettingsTabViewModel. The screen has three spinners
 * (time zone offset, language and spark chart period), a clock text, a status panel switch and a
 * version text. CreateBindings looks up each widget by id in the inflated layout and sets how its
 * items are drawn as plain text. It then binds the items and the selected item to view model
 * properties. Localize fills the static title labels with localized strings.
 */
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Settings;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Converters;
using TextView = Android.Widget.TextView;

namespace Mobile.Droid.miriNex.Views.Settings
{
  [RootView(Title = nameof(MobileStrings.Settings_GeneralTitle))]
  public class GeneralSettingsView: TabFragment<GeneralSettingsTabViewModel>
  {
    protected override int LayoutId => Resource.Layout.GeneralSettingsView;

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<GeneralSettingsTabViewModel>, GeneralSettingsTabViewModel> bindingSet)
    {
      base.CreateBindings(view, bindingSet);

      var timezonesSpinner = view.FindViewById<BindableSpinner>(Resource.Id.GeneralSettingsView_TimezoneSpinner);

      // Items are offset values, so the converter turns each one into its display text before the
      // spinner shows it.
      timezonesSpinner.Adapter.SetPlainTextItemView(UtcTimeOffsetConverter.Instance);

      bindingSet.BindItemsSource(timezonesSpinner, vm => vm.TimezoneOffsets);
      bindingSet.BindSelectedItem(timezonesSpinner, vm => vm.TimezoneOffset);

      var userTimeTextView = view.FindViewById<TextView>(Resource.Id.GeneralSettingsView_UserTimeTextView);

      // UserTime goes through the format string: 24-hour hours and minutes, then day, month and
      // four-digit year separated by dots.
      bindingSet.BindText(userTimeTextView, vm => vm.UserTime, StringFormatConverter.Instance, "{0:HH:mm dd.MM.yyyy}");

      var languagesSpinner = view.FindViewById<BindableSpinner>(Resource.Id.GeneralSettingsView_LanguageSpinner);

      // Languages are shown by their DisplayName, not by the default string form of
      // LanguageViewModel.
      languagesSpinner.Adapter.SetPlainTextItemView<LanguageViewModel>(language => language.DisplayName);

      bindingSet.BindItemsSource(languagesSpinner, vm => vm.Languages);
      bindingSet.BindSelectedItem(languagesSpinner, vm => vm.SelectedLanguage);

      var showStatusPanelSwitch = view.FindViewById<SwitchCompat>(Resource.Id.GeneralSettingsView_StatusPanelSwitch);

      // TwoWay means that toggling the switch writes ShowStatusPanel back to the view model, not
      // only reflects it.
      bindingSet
        .BindChecked(showStatusPanelSwitch, vm => vm.ShowStatusPanel, MvxBindingMode.TwoWay);

      var versionInfoTextView = view.FindViewById<TextView>(Resource.Id.GeneralSettingsView_VersionTextView);

      bindingSet.BindText(versionInfoTextView, vm => vm.Version);

      var sparkChartPeriodSpinner = view.FindViewById<BindableSpinner>(Resource.Id.GeneralSettingsView_SparkChartPeriodSpinner);

      // Each option wraps a SparkChartPeriod and shows its Title. The list and the selection are
      // both reached through the nested SparkChartSettingsViewModel.
      sparkChartPeriodSpinner.Adapter.SetPlainTextItemView<IListOptionViewModelWithValue<SparkChartPeriod>>(wrapper => wrapper.Title);

      bindingSet.BindItemsSource(sparkChartPeriodSpinner, vm => vm.SparkChartSettingsViewModel.Options);
      bindingSet.BindSelectedItem(sparkChartPeriodSpinner, vm => vm.SparkChartSettingsViewModel.SelectedSparkChartPeriod);
    }

    protected override void Localize(View view)
    {
      // These title labels are not bound, so they get their text only here, when Localize runs.
      base.Localize(view);

      view.FindViewById<TextView>(Resource.Id.GeneralSettingsView_LanguageSpinnerTitleTextView).Text = MobileStrings.Language;
      view.FindViewById<TextView>(Resource.Id.GeneralSettingsView_TimezoneSpinnerTitleTextView).Text = MobileStrings.Settings_TimezoneOffset;
      view.FindViewById<TextView>(Resource.Id.GeneralSettingsView_StatusPanelTitleTextView).Text = MobileStrings.Settings_ShowStatusPanel;
      view.FindViewById<TextView>(Resource.Id.GeneralSettingsView_VersionTitleTextView).Text = MobileStrings.Settings_Version;
      view.FindViewById<TextView>(Resource.Id.GeneralSettingsView_SparkChartPeriodTextView).Text = MobileStrings.Settings_TimeframeForSparkCharts;
    }
  }
}

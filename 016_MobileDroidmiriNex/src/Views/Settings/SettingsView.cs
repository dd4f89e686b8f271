/*
 * Declares the root settings screen as a full-screen tabbed fragment over SettingsViewModel,
 * titled by SettingsTab, whose toolbar scrolls.
 */
using Android.Content;
using Android.Views;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.Infrastructure.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels;
using Mobile.ViewModels.Settings;

namespace Mobile.Droid.miriNex.Views.Settings
{
  [RootView(Title = nameof(MobileStrings.SettingsTab))]
  public class SettingsView : BaseFullScreenTabbedFragment<SettingsViewModel>
  {
    protected override bool IsToolBarScrollable => true;
  }
}

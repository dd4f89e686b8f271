/*
 * An ITabViewModel with no added members; only its type distinguishes it.
 */
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
    public interface IAssetsSettingsTabViewModel : ITabViewModel
    {
    }
}

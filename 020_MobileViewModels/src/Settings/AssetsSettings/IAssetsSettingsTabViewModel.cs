namespace Mobile.ViewModels.Settings.AssetsSettings
{
    public interface IAssetsSettingsTabViewModel
    {
    }
}

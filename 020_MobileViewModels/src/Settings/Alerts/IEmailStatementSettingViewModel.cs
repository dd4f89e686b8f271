namespace Mobile.ViewModels.Settings.Alerts
{
    /// <summary>
    /// Email statement row of the alert settings.
    /// </summary>
    public interface IEmailStatementSettingViewModel : IAlertViewModel
    {
    }
}

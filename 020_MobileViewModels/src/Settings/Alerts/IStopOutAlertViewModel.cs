namespace Mobile.ViewModels.Settings.Alerts
{
    /// <summary>
    /// Stop out alert row.
    /// </summary>
    public interface IStopOutAlertViewModel : IAlertViewModel
    {
    }
}

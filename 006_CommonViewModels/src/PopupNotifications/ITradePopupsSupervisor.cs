namespace Common.ViewModels.PopupNotifications
{
    /// <summary>
    /// Shows the trading popups (commands, fills, expiries, triggered protections) while it lives.
    /// </summary>
    public interface ITradePopupsSupervisor
    {
    }
}

namespace Common.ViewModels.Notifications
{
    /// <summary>
    /// Popup following the request that emails the bank details.
    /// </summary>
    public interface ISendBankDetailsByEmailNotification : ITwoStatePopupNotification
    {
    }
}

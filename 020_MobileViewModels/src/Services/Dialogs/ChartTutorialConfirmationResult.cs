/*
 * Lists the three answers a user can give to the chart tutorial prompt.
 */
namespace Mobile.ViewModels.Services.Dialogs
{
    public enum ChartTutorialConfirmationResult
    {
        NoThanks,
        Later,
        Start
    }
}

/*
 * Identifies the positive, negative and neutral dialog buttons.
 */
namespace Mobile.ViewModels.Services.Dialogs
{
    public enum DialogButton
    {
        Positive,
        Negative,
        Neutral
    }
}

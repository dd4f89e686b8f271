/*
 * Lists three confirmation outcomes: hide, more info or no action.
 */
namespace Mobile.ViewModels.Services.Dialogs
{
    public enum Confirmation
    {
        Hide,
        MoreInfo,
        NoAction
    }
}

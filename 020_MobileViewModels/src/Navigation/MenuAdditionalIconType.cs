/*
 * Secondary icons a menu item may show: open in external browser, or refresh.
 */
namespace Mobile.ViewModels.Navigation
{
    public enum MenuAdditionalIconType
    {
        OpenInExternalBrowser,
        Refresh,
    }
}

/*
 * Two pending order modes; Visible is 0, the enum default.
 */
namespace Mobile.ViewModels.Chart
{
    public enum PendingOrdersVisibilityMode
    {
        Visible,
        Invisible
    }
}

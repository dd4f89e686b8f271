namespace Mobile.ViewModels
{
    /// <summary>
    /// Marks a screen that is shown without the trade tabs below it.
    /// </summary>
    public interface IPageViewModelWithoutTradeTabsBelow
    {
    }
}

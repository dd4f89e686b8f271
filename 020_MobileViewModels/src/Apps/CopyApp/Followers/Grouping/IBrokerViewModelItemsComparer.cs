namespace Mobile.ViewModels.Apps.CopyApp.Followers.Grouping
{
    public interface IBrokerViewModelItemsComparer
    {
    }
}

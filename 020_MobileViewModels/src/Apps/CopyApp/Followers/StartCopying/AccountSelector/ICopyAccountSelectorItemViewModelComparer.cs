namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector
{
    public interface ICopyAccountSelectorItemViewModelComparer
    {
    }
}

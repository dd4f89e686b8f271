namespace Mobile.ViewModels.ActionBar
{
    /// <summary>
    /// Marks a screen whose action bar shows the account selector.
    /// </summary>
    public interface IAccountSelectorProvider
    {
    }
}

/*
 * Supplies the url strings for creating a first demo account or a first live account.
 */
namespace Mobile.ViewModels.Dialogs
{
    public interface IUrlForFirstAccountProvider
    {
        string CreateFirstDemoAccountUrl { get; }

        string CreateFirstLiveAccountUrl { get; }
    }
}

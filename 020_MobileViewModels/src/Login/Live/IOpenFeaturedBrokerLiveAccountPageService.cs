/*
 * Opens a featured broker's live account page and reports whether that option is configured.
 */
namespace Mobile.ViewModels.Login.Live
{
    public interface IOpenFeaturedBrokerLiveAccountPageService
    {
        void OpenFeaturedBrokerLiveAccountPage();
        bool IsConfigured { get; }
    }
}

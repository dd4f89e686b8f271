/*
 * Contract for reading string configuration values by key and for requesting a fetch.
 */
namespace Mobile.ViewModels.AbTesting
{
    public interface IFirebaseRemoteConfigService
    {
        string GetStringValue(string key);
        void FetchConfigAsync();
    }
}

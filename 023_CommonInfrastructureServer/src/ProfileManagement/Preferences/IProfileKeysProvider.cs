/*
 * Returns string keys that depend only on the type argument, because none of the four methods
 * takes parameters.
 */
namespace Common.Infrastructure.Server.ProfileManagement.Preferences
{
    public interface IProfileKeysProvider
    {
        string GetDocumentKey<T>();

        string GetClientMessagesKey<T>();

        string GetBrokerMessagesKey<T>();

        string GetNewClientMessagesFlagKey<T>();
    }
}

/*
 * Exposes the preferred language string for hub requests.
 */
namespace Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf;

public interface IHubPreferedLangaugeProvider
{
    string PreferedLanguage { get; }
}

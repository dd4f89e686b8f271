/*
 * Exposes the server session identifier as an integer.
 */
namespace Common.Infrastructure.Server.Translators;

public interface IServerSessionIdProvider
{
    int SessionId { get; }
}

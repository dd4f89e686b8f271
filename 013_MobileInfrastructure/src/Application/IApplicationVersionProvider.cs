/*
 * Contract exposing the application version as a read-only string.
 */
namespace Mobile.Infrastructure.Application
{
  public interface IApplicationVersionProvider
  {
    string Version { get; }
  }
}

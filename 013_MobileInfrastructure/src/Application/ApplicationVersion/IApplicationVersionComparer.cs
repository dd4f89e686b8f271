/*
 * Contract that checks an application version string against an API version string and returns a
 * bool.
 */
namespace Mobile.Infrastructure.Application.ApplicationVersion
{
  public interface IApplicationVersionComparer
  {
    bool CheckApplicationVersion(string applicationVersion, string apiVersion);
  }
}

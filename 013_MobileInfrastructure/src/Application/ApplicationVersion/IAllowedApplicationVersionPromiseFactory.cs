/*
 * Factory contract that creates an allowed-application-version promise for a given CId connection
 * and cancellation token.
 */
using System.Threading;
using Common.Domain.CId;

namespace Mobile.Infrastructure.Application.ApplicationVersion
{
  public interface IAllowedApplicationVersionPromiseFactory
  {
    IAllowedApplicationVersionPromise Create(ICIdConnection connection, CancellationToken token);
  }
}

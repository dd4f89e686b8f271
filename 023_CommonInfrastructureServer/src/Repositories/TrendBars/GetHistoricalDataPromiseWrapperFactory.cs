/*
 * Creates a new GetHistoricalDataPromiseWrapper for each promise and token; the factory itself
 * keeps no state.
 */
using System.Threading;
using Common.Domain.Promises;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Repositories.TrendBars
{
  [Export(InstanceKind.Single, typeof(IGetHistoricalDataPromiseWrapperFactory))]
  public class GetHistoricalDataPromiseWrapperFactory : IGetHistoricalDataPromiseWrapperFactory
  {
    public IGetHistoricalDataPromiseWrapper Create(IGetHistoricalDataFromServerPromise<PromiseResult> promise, CancellationToken cancellationToken)
    {
      return new GetHistoricalDataPromiseWrapper(promise, cancellationToken);
    }
  }
}

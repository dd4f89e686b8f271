/*
 * Has a Start call and a Finished event that passes the wrapper itself back.
 */
using System;

namespace Common.Infrastructure.Server.Repositories.TrendBars
{
    public interface IGetHistoricalDataPromiseWrapper
    {
        void Start();

        event Action<IGetHistoricalDataPromiseWrapper> Finished;
    }
}

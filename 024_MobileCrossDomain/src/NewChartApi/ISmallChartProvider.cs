using System;
using dorlaTor.API.Internals;

namespace Mobile.CrossDomain.NewChartApi
{
    /// <summary>
    /// Chart access given to an algo; disposed with the algo.
    /// </summary>
    public interface ISmallChartProvider : IChartProvider, IDisposable
    {
    }
}

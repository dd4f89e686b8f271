/*
 * Disposable controller exposing the positions collection through a read-only property.
 */
using System;
using Mobile.CrossDomain.Positions;

namespace Mobile.CrossDomain.Repositories
{
    public interface ISmallPositionsController:IDisposable
    {
        Positions.Positions Positions { get; }
    }
}

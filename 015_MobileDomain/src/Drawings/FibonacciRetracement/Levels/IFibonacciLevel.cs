/*
 * One retracement level: a display toggle, a double percentage, a Guid identity, and an event that
 * passes the changed level.
 */
using Common.Domain.Equality;
using System;

namespace Mobile.Domain.Drawings.FibonacciRetracement.Levels
{
    public interface IFibonacciLevel : INotifyUpdated
    {
        bool IsDisplayed { get; set; }
        double Percentage { get; set; }
        Guid InstanceId { get; }
        event Action<IFibonacciLevel> LevelUpdated;
    }
}

/*
 * Creates a new retracement memento whose levels copy the last-edited Fibonacci levels, timing the
 * work as an important startup performance event. The last-edited levels are reached through Lazy,
 * so they are resolved on the first Create call rather than at construction.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.Domain.Drawings.FibonacciRetracement.Levels;

namespace Mobile.Infrastructure.Drawings.FibonacciRetracement
{
    [Export(InstanceKind.Single, typeof(IFibonacciRetracementMementoFactory))]
    public class FibonacciRetracementMementoFactory : IFibonacciRetracementMementoFactory
    {
        private readonly Lazy<ILastEditedFibonacciLevels> _lastEditedFibonacciLevels;

        public FibonacciRetracementMementoFactory(Lazy<ILastEditedFibonacciLevels> lastEditedFibonacciLevels)
        {
            _lastEditedFibonacciLevels = lastEditedFibonacciLevels;
        }

        public FibonacciRetracementMemento Create()
        {
            using (StartupPerformanceService.Instance.Measure($"Create {nameof(FibonacciRetracementMemento)}", PerformanceEventLevel.Important))
            {
                // Only Percentage and IsDisplayed of each level are copied into a new
                // FibonacciLevelMemento, keeping the levels in the same order.
                return new FibonacciRetracementMemento
                {
                    Levels = _lastEditedFibonacciLevels.Value.Levels.SelectArray(level => new FibonacciLevelMemento
                    {
                        Percentage = level.Percentage,
                        IsDisplayed = level.IsDisplayed
                    })
                };
            }
        }
    }
}

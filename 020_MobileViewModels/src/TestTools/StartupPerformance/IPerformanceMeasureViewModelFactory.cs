/*
 * Wraps an IPerformanceMeasure from the instrumentation framework in a disposable display view
 * model.
 */
using Core.Framework.Extension.Application.Instrumentation.Performance;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    public interface IPerformanceMeasureViewModelFactory
    {
        IPerformanceMeasureViewModel Create(IPerformanceMeasure performanceMeasure);
    }
}

/*
 * Base for a startup-performance tab that lists a fixed set of measures. The constructor stores
 * the measures and sums their elapsed seconds at once. Row view models are only built in
 * Initialize, through the factory, and are announced with a property change. Until then the list
 * is empty, and Dispose releases whatever rows exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    public class StartupPerformanceTestToolTabViewModelBase : TabOrScreenViewModel, IStartupPerformanceTestToolTabViewModel
    {
        private readonly IReadOnlyCollection<IPerformanceMeasure> _performanceMeasures;
        private readonly IPerformanceMeasureViewModelFactory _performanceMeasureViewModelFactory;
        
        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = new List<IToolbarItemViewModel>();

        public StartupPerformanceTestToolTabViewModelBase(
            string title,
            string analyticScreenId,
            IReadOnlyCollection<IPerformanceMeasure> performanceMeasures,
            IPerformanceMeasureViewModelFactory performanceMeasureViewModelFactory)
        {
            _performanceMeasures = performanceMeasures;
            _performanceMeasureViewModelFactory = performanceMeasureViewModelFactory;
            AnalyticScreenId = analyticScreenId;
            Title = title;
            
            // Empty rather than null, so bindings and Dispose work before Initialize runs.
            ContainerMeasures = Array.Empty<IPerformanceMeasureViewModel>();
            // Sum over the given measures; an empty collection gives 0.
            TotalElapsedSeconds = _performanceMeasures.Sum(measure => measure.TotalElapsedSeconds);
        }

        public string AnalyticScreenId { get; }

        public string Title { get; }

        public string TabInfoMessage { get; }

        public override System.Threading.Tasks.Task Initialize()
        {
            // The setter raises no notification, so the explicit RaisePropertyChanged is what
            // makes bindings pick up the new rows.
            ContainerMeasures = _performanceMeasures.Select(_performanceMeasureViewModelFactory.Create).ToArray();
            RaisePropertyChanged(nameof(ContainerMeasures));
            return base.Initialize();
        }

        public double TotalElapsedSeconds { get; private set; }

	        public IEnumerable<IPerformanceMeasureViewModel> ContainerMeasures { get; private set; }

        public void Dispose()
        {
            ContainerMeasures.DisposeAll();
        }
    }
}

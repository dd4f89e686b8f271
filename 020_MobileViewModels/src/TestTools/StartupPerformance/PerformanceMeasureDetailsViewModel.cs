/*
 * Builds the detail screen for one performance measure: a row view model for the measure itself,
 * its formatted backtrace, and rows for its inner measures sorted slowest first. The constructor
 * also splits the measure's total time into two millisecond strings: the part spent in inner
 * measures and the part left as its own. Row view models come from the shared factory. Dispose
 * releases the header row and every inner row.
 */
using System;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
	[Export(InstanceKind.PerDependency, typeof(IPerformanceMeasureDetailsViewModel))]
	public class PerformanceMeasureDetailsViewModel : TabOrScreenViewModel, IPerformanceMeasureDetailsViewModel
	{
	    public PerformanceMeasureDetailsViewModel(
	        IPerformanceMeasure performanceMeasure,
	        IPerformanceMeasuresFormattingService performanceMeasuresFormattingService,
	        IPerformanceMeasureViewModelFactory performanceMeasureViewModelFactory)
	    {
	        MeasureViewModel = performanceMeasureViewModelFactory.Create(performanceMeasure);
	        Backtrace = performanceMeasuresFormattingService.FormatBacktrace(performanceMeasure);
	        
	        var innerMeasuresTime = 0d;
	        
	        HasInnerMeasures = performanceMeasure.InnerMeasures.Count > 0;
	        if (HasInnerMeasures)
	        {
	            InnerMeasureViewModels = performanceMeasure.InnerMeasures
	                .OrderByDescending(measure => measure.TotalElapsedSeconds)
	                .Select(performanceMeasureViewModelFactory.Create)
	                .ToArray();

	            // Seconds are summed and then scaled to milliseconds, so inner measures of 0.2 s
	            // and 0.1 s give 300 and "300 ms".
	            innerMeasuresTime = performanceMeasure.InnerMeasures.Sum(measure => measure.TotalElapsedSeconds) * 1000;
	            InnerMeasuresTimeFormatted = $"{innerMeasuresTime:0.#} ms";
	        }
	        else
	        {
	            InnerMeasureViewModels = Array.Empty<IPerformanceMeasureViewModel>();
	            InnerMeasuresTimeFormatted = string.Empty;
	        }

	        // Own time is the total minus the inner time, both in ms: a 0.5 s measure with 300 ms
	        // inside gives "200 ms". With no inner measures it is the whole total.
	        var ownTimeFormatted = performanceMeasure.TotalElapsedSeconds * 1000 - innerMeasuresTime;
	        OwnTimeFormatted = $"{ownTimeFormatted:0.#} ms";
	    }


		public string InnerMeasuresTimeFormatted { get; }
		
		public bool HasInnerMeasures { get; }

		public string OwnTimeFormatted { get; }
		
		public string Backtrace { get; }

		public string AnalyticScreenId => nameof(PerformanceMeasureDetailsViewModel);

		public string Title => MeasureViewModel.Title;

		public IPerformanceMeasureViewModel MeasureViewModel { get; }
		
		public IPerformanceMeasureViewModel[] InnerMeasureViewModels { get; }

		public void Dispose()
		{
			MeasureViewModel.Dispose();
			InnerMeasureViewModels.DisposeAll();
		}
	}
}

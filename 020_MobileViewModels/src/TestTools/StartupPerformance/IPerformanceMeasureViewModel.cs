/*
 * Display form of one performance measure, with nullable percent, total seconds, kind, title,
 * thread, formatted time and a details command. It also gives levels for the measure alone and for
 * the measure with its children.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    public interface IPerformanceMeasureViewModel : IDisposable
    {
        double? Percents { get; }
        double TotalElapsedSeconds { get; }
        PerformanceEventKind Kind { get; }
        string Title { get; }
        string Thread { get; }
        string TotalElapsedTimeFormatted { get; }
        IMobileCommand ShowDetailsCommand { get; }
        PerformanceEventLevel LevelWithChildren { get; }
        PerformanceEventLevel OwnLevel { get; }
    }
}

/*
 * Creates a per-dependency color value source for one bar component in the given chart context.
 */
using Common.Domain.ValueSources;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Title.CurrentBar
{
	public interface IMarketSnapshotColorUIThreadValueSourceFactory
	{
		IValueSourcePerDependency<Color> Create(BarComponent barComponent, IChartContext chartContext);
	}
}

/*
 * Persists one flag, whether the chart tutorial has been shown, as a root memento whose class map
 * reads and writes it under its property name.
 */
using Common.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Mobile.Domain.Persistence
{
	public class ChartTutorialMemento : IRootMemento
	{
		public bool IsShown { get; set; }
	}

	public class ChartTutorialMementoMap : ClassMap<ChartTutorialMemento>
	{
		public ChartTutorialMementoMap()
		{
			Map(
				nameof(ChartTutorialMemento.IsShown),
				memento => memento.IsShown,
				(memento, value) => memento.IsShown = value
			);
		}
	}
}

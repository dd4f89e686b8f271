/*
 * Persisted layout choice for the strategy provider list, plus the mapper class that lets the
 * mapper read and write it.
 */
using Common.Domain.Persistence;
using Core.Framework.Extension;
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.ViewModels
{
	public class StrategyProvidersViewModeMemento : IRootMemento
	{
		/// <summary>
		/// Starts as true, so before any switch the layout is the card layout.
		/// </summary>
		public bool UseCard { get; set; } = true;
	}

	public class StrategyProvidersViewModeMementoMap : ClassMap<StrategyProvidersViewModeMemento>
	{
		public StrategyProvidersViewModeMementoMap()
		{
			// Registers UseCard under its property name with a getter and setter so the mapper can
			// read and write it.
			Map
			(
				nameof(StrategyProvidersViewModeMemento.UseCard),
				memento => memento.UseCard,
				(memento, value) => memento.UseCard = value
			);
		}
	}
}

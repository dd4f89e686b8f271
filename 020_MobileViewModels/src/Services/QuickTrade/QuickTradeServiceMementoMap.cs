/*
 * Maps the enabled flag to the persisted key QuickTradeModeEnabled, with a getter for saving and a
 * setter for loading.
 */
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Services.QuickTrade
{
	public class QuickTradeServiceMementoMap : ClassMap<QuickTradeServiceMemento>
	{
		public QuickTradeServiceMementoMap()
		{
			Map("QuickTradeModeEnabled", t => t.QuickTradeModeEnabled,
				(memento, newValue) => memento.QuickTradeModeEnabled = newValue);
		}
	}
}

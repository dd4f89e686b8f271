/*
 * Maps each stop-loss memento property to a persisted key. The enabled flag uses the key IsEnable
 * rather than the property name, and the trigger method is stored as an integer through an enum
 * converter.
 */
using Common.Domain.Trading.Protection;
using Core.Mapper.Configuration;
using Core.Mapper.Converters;

namespace Mobile.ViewModels.Services.QuickTrade
{
	public class QuickTradeStopLossMementoMap : ClassMap<QuickTradeStopLossMemento>
	{
		public QuickTradeStopLossMementoMap()
		{
			Map("IsEnable", t => t.IsEnabled,
				(t, value) => t.IsEnabled = value);

			Map("IsTrailingStopLoss", t => t.IsTrailingStopLoss,
				(t, value) => t.IsTrailingStopLoss = value);

			Map("TriggerMethod", t => t.TriggerMethod,
					(t, value) => t.TriggerMethod = value)
				.UseTypeConverter<EnumToIntConverter<OrderTriggerMethod>>();

			Map("Pips", t => t.Pips,
				(t, value) => t.Pips = value);
		}
	}
}

/*
 * Maps both take-profit settings, IsEnabled and the decimal Pips, under their property names.
 * Neither has a type converter.
 */
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Persistence
{
    public class QuickTradeTakeProfitMementoMap : ClassMap<QuickTradeTakeProfitMemento>
    {
        public QuickTradeTakeProfitMementoMap()
        {
            Map(nameof(QuickTradeTakeProfitMemento.IsEnabled), t => t.IsEnabled, (t, value) => t.IsEnabled = value);
            Map(nameof(QuickTradeTakeProfitMemento.Pips), t => t.Pips, (t, value) => t.Pips = value);
        }
    }
}

/*
 * A persisted setting for whether new price alerts show a popup, true by default, with a ClassMap
 * that maps ShowPopup by name for storage.
 */
using Core.Mapper.Configuration;

using Common.Domain.Persistence;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    public class CreateNewPriceAlertMemento : IRootMemento
    {
        public CreateNewPriceAlertMemento()
        {
            this.ShowPopup = true;
        }

        public bool ShowPopup { get; set; }
    }

    public class CreateNewPriceAlertMementoMap : ClassMap<CreateNewPriceAlertMemento>
    {
        public CreateNewPriceAlertMementoMap()
        {
            this.Map(nameof(CreateNewPriceAlertMemento.ShowPopup), t => t.ShowPopup, (t, value) => t.ShowPopup = value);
        }
    }
}

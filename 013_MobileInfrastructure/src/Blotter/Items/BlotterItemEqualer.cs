/*
 * Decides whether two blotter items are the same entry: two economic calendar items match by event
 * id, and other items match only when both carry the same non-null DynamicAndNotUniqueId.
 */
using Core.Container.Attributes;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Items
{
    [Export(InstanceKind.Single, typeof(IBlotterItemEqualer))]
    public class BlotterItemEqualer : IBlotterItemEqualer
    {
        public bool AreEqual(IBlotterItem x, IBlotterItem y)
        {
            if (x is IEconomicCalendarBlotterItem economicCalendar && y is IEconomicCalendarBlotterItem economicCalendarOther)
                return economicCalendar.EventInfo.Id == economicCalendarOther.EventInfo.Id;

            return x.DynamicAndNotUniqueId != null && y.DynamicAndNotUniqueId != null
                   && x.DynamicAndNotUniqueId == y.DynamicAndNotUniqueId;
        }
    }
}

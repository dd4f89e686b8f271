/*
 * Holds the user-time date that heads a group of economic events, set once at construction and
 * exported to the container under IEconomicEventGroupInfo.
 */
using System;
using Core.Container.Attributes;

namespace Common.Domain.EconomicCalendar
{
    [Export(InstanceKind.PerDependency, typeof(IEconomicEventGroupInfo))]
    public class EconomicEventGroupInfo : IEconomicEventGroupInfo
    {
        public EconomicEventGroupInfo(DateTime date)
        {
            DateUserTime = date;
        }

        public DateTime DateUserTime
        {
            get;
        }
    }
}

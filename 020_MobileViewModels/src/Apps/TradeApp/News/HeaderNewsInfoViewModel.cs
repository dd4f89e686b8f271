/*
 * Header view model for a group of economic events that shows the group's user-time date as a
 * day-and-month title. It reads the date once and holds no subscriptions, so Dispose only records
 * that disposal has happened.
 */
using System;
using Common.Domain.EconomicCalendar;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
    [Export(InstanceKind.PerDependency, typeof(IHeaderNewsInfoViewModel))]
    public class HeaderNewsInfoViewModel : ViewModel, IHeaderNewsInfoViewModel
    {
        private readonly IDevFailService _devFailService;
        private bool _disposed;

        
        public HeaderNewsInfoViewModel(IEconomicEventGroupInfo economicEventGroupInfo,
            IDevFailService devFailService)
        {
            _devFailService = devFailService;
            // The date and title are read once here, so later changes to the group info are not
            // reflected.
            Date = economicEventGroupInfo.DateUserTime;
            Title = Date.ToString("dd MMMM");
        }

        
        public DateTime Date { get; }
        public string Title { get; }

        public void Dispose()
        {
            // A second Dispose call is reported through the dev-fail service and then returns
            // without changing anything.
            if (_disposed)
            {
                _devFailService.FailIfNeeded($"CTXM-9487 Double dispose is prohibited for {GetType().Name}");
                return;
            }
            
            _disposed = true;
        }
    }
}

/*
 * Passes popup notification requests to subscribers as Added, BroughtIntoView and Removed events,
 * using one instance for both exported interfaces. An immediate close raises Removed at once. A
 * delayed close starts its own main-thread timer, which raises Removed after 4 seconds and then
 * removes and disposes itself. Live timers are kept in a set so that Dispose can dispose those
 * still pending.
 */
using System;
using System.Collections.Generic;
using Common.Domain.PopupNotifications;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using Mobile.ViewModels.Notifications;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.Infrastructure.Notifications
{
    [Export(InstanceKind.Single, typeof(IMobileNotificationAggregator), typeof(IPopupNotificationService))]
    public class PopupNotificationService : IPopupNotificationService, IMobileNotificationAggregator
    {
        private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;
        private readonly HashSet<IPowerConsumingMainThreadTimer> _activeTimers = new HashSet<IPowerConsumingMainThreadTimer>();

        private readonly TimeSpan _closeNotificationDelay = 4.Seconds();

        public PopupNotificationService(IPowerConsumingMainThreadTimerFactory timerFactory)
        {
            _timerFactory = timerFactory;
        }

        public event Action<IPopupNotification> Added;
        public event Action<IPopupNotification> BroughtIntoView;
        public event Action<IPopupNotification> Removed;

        public void ShowNotification(IPopupNotification notification)
        {
            Added.Raise(notification);
        }

        public void CloseNotificationWithDelay(IPopupNotification notification)
        {
            // Each call creates its own timer, so closing the same notification twice with a delay
            // raises Removed twice.
            var timer = _timerFactory.Create();
            timer.Interval = _closeNotificationDelay;
            timer.Tick += () =>
            {
                Removed.Raise(notification);
                _activeTimers.Remove(timer);
                timer.Dispose();
            };
            // The set holds the timer until its tick. The tick handler removes it, and a timer
            // still pending at Dispose is disposed there without raising Removed.
            _activeTimers.Add(timer);
            timer.Start();
        }

        public void BringNotificationIntoViewNotification(IPopupNotification notification)
        {
            BroughtIntoView.Raise(notification);
        }

        public void CloseNotificationImmediately(IPopupNotification notification)
        {
            Removed.Raise(notification);
        }

        public void Dispose()
        {
            _activeTimers.DisposeAll();
        }
    }
}

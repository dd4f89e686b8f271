/*
 * Publishes a one-second tick and a server-date change signal, each through both a listener-based
 * Event and a plain .NET event. The constructor records the current server UTC date, then creates
 * an already started main-thread timer that calls OnClockAdvanced every second in the
 * DoNotWaitForHandlerCompletion schedule mode. Each tick notifies second listeners first, then
 * compares the stored date with the server's current UTC date. On a difference it stores the new
 * date and raises DateChanged before the date listeners. Dispose detaches the tick handler and
 * then disposes the timer.
 */
using System;
using Common.Domain.Extensions;
using Common.Domain.Application.Events;
using Common.Domain.Time;
using Common.Domain.Timers;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Implementation.Threading.Timers;

namespace Common.Infrastructure.Services
{
    [Export(InstanceKind.Single, typeof(IActiveStateClockService), typeof(ActiveStateClockService))]
    public class ActiveStateClockService : IActiveStateClockService
    {
        private readonly ITimeService _timeService;
        private readonly Event<ISecondPassedEventListener> _secondPassedEvent;
        private readonly Event<IDateChangedEventListener> _dateChangedEvent;
        private readonly IActiveStateMainThreadTimer _timer;
        /// <summary>
        /// Null while server time is unknown. Because the comparison on a tick is between nullable
        /// values, a change from null to a date, or from a date to null, also counts as a date
        /// change.
        /// </summary>
        private DateTime? _currentDate;

        public ActiveStateClockService(IActiveStateMainThreadTimerFactory timerFactory, ITimeService timeService)
        {
            _timeService = timeService;
            _currentDate = _timeService.ServerUtcNow?.Date;
            _secondPassedEvent = new Event<ISecondPassedEventListener>();
            _dateChangedEvent = new Event<IDateChangedEventListener>();

            _timer = timerFactory.CreateActiveStateMainThreadTimer(
                OnClockAdvanced,
                1.Second(),
                started: true,
                scheduleMode: ScheduleMode.DoNotWaitForHandlerCompletion);
        }

        public IEvent<IDateChangedEventListener> DateChangedEvent
        {
            get { return _dateChangedEvent; }
        }
        
        public event Action SecondPassed;
        public event Action DateChanged;

        public IEvent<ISecondPassedEventListener> SecondPassedEvent
        {
            get { return _secondPassedEvent; }
        }

        private void OnClockAdvanced()
        {
            _secondPassedEvent.ForEachListener(listener => listener.OnSecondPassed());
            SecondPassed.Raise();

            if (_currentDate != _timeService.ServerUtcNow?.Date)
            {
                _currentDate = _timeService.ServerUtcNow?.Date;
                DateChanged.Raise();
                _dateChangedEvent.ForEachListener(listener => listener.OnDateChanged());
            }
        }

        public void Dispose()
        {
            _timer.Tick -= OnClockAdvanced;
            _timer.Dispose();
        }
    }
}

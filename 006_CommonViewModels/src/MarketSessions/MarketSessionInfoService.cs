/*
 * Tracks which of seven fixed 8:00–16:00 local sessions are open and exposes the result as a state
 * object. On construction and on every SecondPassed tick from the clock service, it asks the state
 * factory for a fresh state using server UTC time, or null when the time service is not ready. The
 * State setter compares the new state with the old one and raises MarketSessionChanged and
 * StateChanged. Consumers read the prefix, names, activity and time till opening from the current
 * state. Dispose removes the clock subscription added in the constructor.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Time;
using Common.ViewModels.MarketSessions.States;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.MarketSessions
{
    [Export(InstanceKind.Single, typeof(IMarketSessionInfoService))]
    public sealed class MarketSessionInfoService: IMarketSessionInfoService, IDisposable
    {
        private readonly IMarketStateFactory _marketStateFactory = new MarketStateFactory();

        private readonly MarketSession[] _marketSessions;
        private IMarketState _previousState;
        private readonly IActiveStateClockService _activeStateClockService;
        private IMarketState _state;
        private readonly ITimeService _timeService;

        public MarketSessionInfoService(ITimeService timeService, ITimeZoneService timeZoneService, IActiveStateClockService activeStateClockService)
        {
            _timeService = timeService;
            _activeStateClockService = activeStateClockService;
            _marketSessions = new[]
            {
                new MarketSession(MobileStrings.StatusBar_Wellington, 8.Hours(), 16.Hours(), timeZoneService.GetTimeZoneInfoById("Pacific/Auckland")),
                new MarketSession(MobileStrings.StatusBar_Tokyo, 8.Hours(),  16.Hours(), timeZoneService.GetTimeZoneInfoById("Asia/Tokyo")),
                new MarketSession(MobileStrings.StatusBar_Sydney, 8.Hours(), 16.Hours(), timeZoneService.GetTimeZoneInfoById("Australia/Sydney")),
                new MarketSession(MobileStrings.StatusBar_Singapore,8.Hours(), 16.Hours(), timeZoneService.GetTimeZoneInfoById("Asia/Singapore")),
                new MarketSession(MobileStrings.StatusBar_Frankfurt, 8.Hours(), 16.Hours(), timeZoneService.GetTimeZoneInfoById("Europe/Berlin")),
                new MarketSession(MobileStrings.StatusBar_London,8.Hours(), 16.Hours(), timeZoneService.GetTimeZoneInfoById("Europe/London")),
                new MarketSession(MobileStrings.StatusBar_NewYork, 8.Hours(), 16.Hours(), timeZoneService.GetTimeZoneInfoById("America/New_York"))
            };
            _activeStateClockService.SecondPassed += SecondPassed;
            
            // Sets the initial state at once, so the getters have a state before the first tick.
            State = _marketStateFactory.Create(_marketSessions, GetServerUtcNow());
        }

        private IMarketState State
        {
            get { return _state; }
            set
            {
                if (_state == value) return;

                _previousState = _state;
                _state = value;

                // String inequality compares text, so the event fires whenever the joined names
                // differ. On the first assignment the previous state is null, so it always fires
                // then.
                if (_previousState?.GetSessionNames() != _state.GetSessionNames())
                    MarketSessionChanged.Raise();

                // StateChanged is skipped only when both the new and the previous states are
                // active. Any other assignment raises it, including each new inactive state.
                if (_state.IsActive && _previousState?.IsActive == _state.IsActive)
                    return;

                StateChanged.Raise();
            }
        }

        public event Action MarketSessionChanged;
        public event Action StateChanged;

        public string GetCurrentMarketSessionPrefix()
        {
            return State.Prefix;
        }

        public string GetCurrentMarketSessionName()
        {
            return State.GetSessionNames();
        }

        public bool IsMarketActive => State.IsActive;

        /// <summary>
        /// Zero while active or unknown; while inactive, it is the smallest wait across all seven
        /// sessions.
        /// </summary>
        public TimeSpan MarketStartsIn => State.GetTimeTillActive();

        /// <summary>
        /// Null here makes the factory return an unknown state.
        /// </summary>
        private DateTime? GetServerUtcNow()
        {
            if (!_timeService.IsReady)
                return default(DateTime?);

            return _timeService.ServerUtcNow;
        }

        private void SecondPassed()
        {
            State = _marketStateFactory.Create(_marketSessions, GetServerUtcNow());
        }

        public void Dispose()
        {
            // Pairs with the subscription in the constructor so the singleton stops receiving
            // ticks.
            _activeStateClockService.SecondPassed -= SecondPassed;
        }
    }
}

using System;

namespace dorlaTor.API
{
    /// <summary>
    /// Raises TimerTick once per interval after Start, until Stop.
    /// </summary>
    public interface Timer
    {
        TimeSpan Interval { get; }

        event Action TimerTick;

        void Start(TimeSpan interval);

        void Start(int intervalInSeconds);

        void Stop();
    }
}

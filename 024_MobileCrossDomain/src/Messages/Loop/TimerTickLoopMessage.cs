using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.Loop
{
    /// <summary>
    /// One tick of the algo timer, queued on the algo's message loop.
    /// </summary>
    [Serializable]
    public class TimerTickLoopMessage : Message
    {
        public TimerTickLoopMessage()
            : base(MessageStrategyKind.LocalLoop)
        {
        }
    }
}

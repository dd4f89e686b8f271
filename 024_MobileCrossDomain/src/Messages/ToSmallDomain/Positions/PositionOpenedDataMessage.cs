/*
 * Carries the snapshot of a newly opened position; the receiver creates or reuses the RealPosition
 * for its id and raises the opened events.
 */
using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.ToSmallDomain.Positions
{
    /// <summary>
    /// A position was opened.
    /// </summary>
    [Serializable]
    public class PositionOpenedDataMessage : Message
    {
        public PositionOpenedDataMessage(PositionData positionData)
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
            PositionData = positionData;
        }

        public PositionData PositionData { get; }
    }
}

/*
 * Carries a new PositionData snapshot for an open position; SmallPositionsController ignores it
 * unless that position's id is already in storage.
 */
using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.ToSmallDomain.Positions
{
    /// <summary>
    /// New values of an open position.
    /// </summary>
    [Serializable]
    public class PositionChangedDataMessage : Message
    {
        public PositionChangedDataMessage(PositionData positionData)
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
            PositionData = positionData;
        }

        public PositionData PositionData { get; }
    }
}

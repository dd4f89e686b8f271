/*
 * Reports that the position with the given int id has closed, and why; the receiver looks the id
 * up in storage and drops the message when the id is unknown or already removed.
 */
using Mobile.CrossDomain.Messages;
using System;
using dorlaTor.API;

namespace Mobile.CrossDomain.Messages.ToSmallDomain.Positions
{
    /// <summary>
    /// A position was closed.
    /// </summary>
    [Serializable]
    public class PositionClosedDataMessage : Message
    {
        public PositionClosedDataMessage(int id, PositionCloseReason closeReason)
            : base(MessageStrategyKind.ProcessableInDataMode)
        {
            Id = id;
            CloseReason = closeReason;
        }

        public int Id { get; }

        public PositionCloseReason CloseReason { get; }
    }
}

using dorlaTor.API.Internals;
using System.ComponentModel;

namespace dorlaTor.API
{
    /// <summary>The event args being returned when a position is closed</summary>
    [HideFromIntellisence]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PositionClosedEventArgs
    {
        /// <summary>The constructor</summary>
        protected internal PositionClosedEventArgs(Position position, PositionCloseReason reason)
        {
            Position = position;
            Reason = reason;
        }

        /// <summary> The closed position </summary>
        public Position Position { get; }

        /// <summary> The reason of position closure </summary>
        public PositionCloseReason Reason { get; }
    }
}

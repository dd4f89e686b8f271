using dorlaTor.API.Internals;
using System.ComponentModel;

namespace dorlaTor.API
{
    /// <summary>The event args being returned when a position is modified</summary>
    [HideFromIntellisence]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PositionModifiedEventArgs
    {
        /// <summary>The constructor</summary>
        internal PositionModifiedEventArgs(Position position)
        {
            Position = position;
        }

        /// <summary> The modified position </summary>
        public Position Position { get; private set; }
    }
}

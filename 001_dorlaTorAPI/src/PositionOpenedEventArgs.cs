using dorlaTor.API.Internals;
using System.ComponentModel;

namespace dorlaTor.API
{
    /// <summary>The event args being returned when a new position is opened</summary>
    [HideFromIntellisence]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PositionOpenedEventArgs
    {
        /// <summary>The constructor</summary>
        internal PositionOpenedEventArgs(Position position)
        {
            Position = position;
        }

        /// <summary> The new position </summary>
        public Position Position { get; private set; }
    }
}

using dorlaTor.API.Internals;

namespace dorlaTor.API
{
    /// <summary>The event args being returned when a toggle button event has been raised</summary>
    public class ToggleButtonEventArgs
    {
        /// <summary>
        /// Only the platform creates these; the button is stored as given.
        /// </summary>
        internal ToggleButtonEventArgs(ToggleButton toggleButton)
        {
            ToggleButton = toggleButton;
        }

        /// <summary> The toggle button </summary>
        public ToggleButton ToggleButton { get; }
    }
}

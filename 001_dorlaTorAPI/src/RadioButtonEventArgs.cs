using dorlaTor.API.Internals;

namespace dorlaTor.API
{
    /// <summary>The event args being returned when a radio button event has been raised</summary>
    public class RadioButtonEventArgs
    {
        /// <summary>
        /// Only the platform creates these; the button is stored as given.
        /// </summary>
        internal RadioButtonEventArgs(RadioButton radioButton)
        {
            RadioButton = radioButton;
        }

        /// <summary> The radio button </summary>
        public RadioButton RadioButton { get; }
    }
}

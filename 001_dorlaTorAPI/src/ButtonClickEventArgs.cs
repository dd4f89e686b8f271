namespace dorlaTor.API
{
    /// <summary>The event args being returned when a button is clicked</summary>
    public class ButtonClickEventArgs
    {
        /// <summary>
        /// Only the platform creates these; the button is stored as given.
        /// </summary>
        internal ButtonClickEventArgs(Button button)
        {
            Button = button;
        }

        /// <summary> The clicked button </summary>
        public Button Button { get; }
    }
}

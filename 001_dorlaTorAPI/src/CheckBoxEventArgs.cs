namespace dorlaTor.API
{
    /// <summary>The event args being returned when a check box event has been raised</summary>
    public class CheckBoxEventArgs
    {
        /// <summary>
        /// Only the platform creates these; the check box is stored as given.
        /// </summary>
        internal CheckBoxEventArgs(CheckBox checkBox)
        {
            CheckBox = checkBox;
        }

        /// <summary> The check box </summary>
        public CheckBox CheckBox { get; }
    }
}

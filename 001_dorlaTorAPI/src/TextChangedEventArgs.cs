using dorlaTor.API.Internals;

namespace dorlaTor.API
{
    /// <summary>The event args being returned when a text box changes</summary>
    public class TextChangedEventArgs
    {
        /// <summary>
        /// Internal; the text box is stored as given, with no null check.
        /// </summary>
        internal TextChangedEventArgs(TextBox textBox)
        {
            TextBox = textBox;
        }

        /// <summary> The text box </summary>
        public TextBox TextBox { get; }
    }
}

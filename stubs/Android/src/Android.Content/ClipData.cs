namespace Android.Content
{
    /// <summary>A clip: a label and the text it holds.</summary>
    public sealed class ClipData : Java.Lang.Object
    {
        private ClipData(string label, string text)
        {
            Label = label;
            Text = text;
        }

        public string Label { get; }

        public string Text { get; }

        public static ClipData NewPlainText(string label, string text) => new ClipData(label, text);
    }
}

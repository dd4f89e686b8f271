using Android.Runtime;

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object
    {
        protected CharacterStyle() { }

        protected CharacterStyle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>A new span with the same effect as the given one, so one style can mark several regions of a text.</summary>
        public static CharacterStyle Wrap(CharacterStyle cs) => new Passthrough(cs);

        private sealed class Passthrough : CharacterStyle
        {
            public Passthrough(CharacterStyle style) => Style = style;

            public CharacterStyle Style { get; }
        }
    }
}

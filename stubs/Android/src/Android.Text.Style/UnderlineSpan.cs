namespace Android.Text.Style
{
    public class UnderlineSpan : CharacterStyle
    {
    }
}

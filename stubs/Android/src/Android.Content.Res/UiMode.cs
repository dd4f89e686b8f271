/*
 * Holds only the normal type among Android's UI mode types, with the same flag numbers.
 */
namespace Android.Content.Res
{
    [Flags]
    public enum UiMode
    {
        TypeUndefined = 0,
        TypeNormal = 1,
        TypeMask = 15,
        NightUndefined = 0,
        NightNo = 16,
        NightYes = 32,
        NightMask = 48,
    }
}

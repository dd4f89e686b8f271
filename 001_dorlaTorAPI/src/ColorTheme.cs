/*
 * Two theme choices; Light has value zero, so default(ColorTheme) is Light.
 */
namespace dorlaTor.API
{
    public enum ColorTheme
    {
        Light,
        Dark
    }
}

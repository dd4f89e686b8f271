/*
 * Event payload carrying one ColorTheme value, constructible only within this assembly.
 */
namespace dorlaTor.API
{
    public class ColorThemeChangeEventArgs
    {
        internal ColorThemeChangeEventArgs(ColorTheme colorTheme)
        {
            ColorTheme = colorTheme;
        }

        public ColorTheme ColorTheme { get; }
    }
}

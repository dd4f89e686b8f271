using System;

namespace Common.Domain.Application
{
    public static class ColorThemeExtensions
    {
        /// <summary>
        /// The theme as analytics name it: "dark" or "light". Any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string ToAnalyticString(this ColorTheme colorTheme)
        {
            switch (colorTheme)
            {
                case ColorTheme.Dark:
                    return "dark";
                case ColorTheme.Light:
                    return "light";
                default:
                    throw new ArgumentOutOfRangeException(nameof(colorTheme), colorTheme, null);
            }
        }
    }
}

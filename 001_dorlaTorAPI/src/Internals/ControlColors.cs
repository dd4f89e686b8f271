/*
 * Keeps two parallel theme palettes as shared static fields. Every Dark field has a Light field
 * with the same name after the prefix, so code that switches theme can swap each value for its
 * twin; a new colour needs both entries, or one theme lacks it. Each hex string is parsed by
 * Color.FromHex once, when the class is first used.
 */
namespace dorlaTor.API.Internals
{
    /// <summary>
    /// Theme palette of the built-in control styles. The Dark values are also the controls' own
    /// defaults, used before a theme state applies.
    /// </summary>
    public static class ControlColors
    {
        /// <summary>
        /// The Dark block lists its entries in the same order as the Light block below, which keeps
        /// each pair easy to compare when editing.
        /// </summary>
        public static readonly Color DarkTextPrimary2 = Color.FromHex("#FFE0E0E0");
        public static readonly Color DarkTextMuted1 = Color.FromHex("#FF7A7A7A");
        public static readonly Color DarkBackgroundPrimary = Color.FromHex("#FF2B2B2B");
        public static readonly Color DarkBackgroundPrimaryHover = Color.FromHex("#FF353535");
        public static readonly Color DarkBackgroundPrimaryDisabled = Color.FromHex("#FF242424");
        public static readonly Color DarkBackgroundSecondary = Color.FromHex("#FF1F1F1F");
        public static readonly Color DarkButtonNeutralSecondary = Color.FromHex("#FF3C3C3C");
        public static readonly Color DarkButtonNeutralSecondaryHover = Color.FromHex("#FF474747");
        public static readonly Color DarkButtonNeutralSecondaryDisabled = Color.FromHex("#FF2E2E2E");
        /// <summary>
        /// Toggle adds a fourth state to the secondary button, after normal, Hover and Disabled.
        /// </summary>
        public static readonly Color DarkButtonNeutralSecondaryToggle = Color.FromHex("#FF5A5A5A");

        /// <summary>
        /// Light twins of the Dark fields above, in the same order.
        /// </summary>
        public static readonly Color LightTextPrimary2 = Color.FromHex("#FF262626");
        public static readonly Color LightTextMuted1 = Color.FromHex("#FF9E9E9E");
        public static readonly Color LightBackgroundPrimary = Color.FromHex("#FFFFFFFF");
        public static readonly Color LightBackgroundPrimaryHover = Color.FromHex("#FFF2F2F2");
        public static readonly Color LightBackgroundPrimaryDisabled = Color.FromHex("#FFF7F7F7");
        public static readonly Color LightBackgroundSecondary = Color.FromHex("#FFF0F0F0");
        public static readonly Color LightButtonNeutralSecondary = Color.FromHex("#FFE3E3E3");
        public static readonly Color LightButtonNeutralSecondaryHover = Color.FromHex("#FFD6D6D6");
        public static readonly Color LightButtonNeutralSecondaryDisabled = Color.FromHex("#FFEDEDED");
        public static readonly Color LightButtonNeutralSecondaryToggle = Color.FromHex("#FFC4C4C4");
    }
}

/*
 * Inner and outer radii in diu, and an alpha byte, for the active-dot marker.
 */
namespace Mobile.Views.Drawings
{
    public static class ActiveDotConstants
    {
        public const int ActiveDotInnerRadiusInDiu = 6;
        public const int ActiveDotOuterRadiusInDiu = 12;
        public const byte ActiveDotAlpha = 0x4D;
    }
}

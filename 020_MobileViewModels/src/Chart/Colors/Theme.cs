/*
 * Two themes; Light is 0, the enum default.
 */
namespace Mobile.ViewModels.Chart.Colors
{
    public enum Theme
    {
        Light,
        Dark
    }
}

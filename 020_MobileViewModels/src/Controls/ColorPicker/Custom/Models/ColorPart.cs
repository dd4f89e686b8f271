/*
 * Names the three RGB channels for per-channel color lookups.
 */
namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models
{
    public enum ColorPart
    {
        Red,
        Green,
        Blue
    }
}

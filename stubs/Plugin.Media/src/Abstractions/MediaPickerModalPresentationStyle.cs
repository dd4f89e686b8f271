// Part of the small stand-in for Xam.Plugin.Media written for this project (see README.md).
namespace Plugin.Media.Abstractions
{
    /// <summary>
    /// How the picker is shown over the app, where the platform has the choice.
    /// </summary>
    public enum MediaPickerModalPresentationStyle
    {
        FullScreen,
        OverFullScreen
    }
}

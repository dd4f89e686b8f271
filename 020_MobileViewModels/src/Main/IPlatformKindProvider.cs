/*
 * Answers whether the app runs on Android, on iOS, or on iOS 13 or later.
 */
namespace Mobile.ViewModels.Main
{
    public interface IPlatformKindProvider
    {
        bool IsAndroid { get; }
        bool IsIos { get; }
        bool IsIos13OrAbove { get; }
    }
}

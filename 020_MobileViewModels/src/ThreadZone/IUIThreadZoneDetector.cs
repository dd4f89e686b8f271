/*
 * Answers whether a given type falls within the UI thread zone.
 */
namespace Mobile.ViewModels.ThreadZone
{
    public interface IUIThreadZoneDetector
    {
        bool IsInUIThreadZone(System.Type type);
    }
}

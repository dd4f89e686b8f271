/*
 * Title provider that also supplies badge text.
 */
namespace Mobile.ViewModels
{
    public interface ITitleAndBadgeProvider : ITitleProvider
    {
        string BadgeText { get; }
    }
}

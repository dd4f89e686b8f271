/*
 * Decides whether the given push data matches this filter.
 */
namespace Mobile.Infrastructure.Pushes.Messages
{
    public interface IPushFilter
    {
        bool Matches(IPushData pushData);
    }
}

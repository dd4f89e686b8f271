/*
 * Listener for ready changes; the sender argument identifies which provider changed.
 */
namespace Common.Domain.Application.Ready
{
    public interface IIsReadyChangedListener
    {
        void OnIsReadyChanged(IReadyStatusProvider sender);
    }
}

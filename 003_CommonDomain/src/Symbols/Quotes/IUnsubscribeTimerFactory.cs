/*
 * Creates an unsubscribe timer for a given item.
 */
namespace Common.Domain.Symbols.Quotes
{
    public interface IUnsubscribeTimerFactory
    {
        IUnsubscribeTimer<T> Create<T>(T symbol);
    }
}

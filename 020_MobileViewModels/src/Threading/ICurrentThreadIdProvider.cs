/*
 * Supplies the current thread id as a nullable int.
 */
namespace Mobile.ViewModels.Threading
{
    public interface ICurrentThreadIdProvider
    {
        int? CurrentThreadId { get; }
    }
}

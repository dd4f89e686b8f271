/*
 * Supplies the main thread id as a nullable int.
 */
namespace Mobile.ViewModels.Threading
{
    public interface IMainThreadIdProvider
    {
        int? MainThreadId { get; }
    }
}

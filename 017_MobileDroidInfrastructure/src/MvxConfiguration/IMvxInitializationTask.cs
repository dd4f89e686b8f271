using System.Threading.Tasks;

namespace Mobile.Droid.Infrastructure.MvxConfiguration
{
    /// <summary>
    /// Completes once the MvvmCross setup has finished.
    /// </summary>
    public interface IMvxInitializationTask
    {
        Task Instance { get; }

        void TrySetCompleted();
    }
}

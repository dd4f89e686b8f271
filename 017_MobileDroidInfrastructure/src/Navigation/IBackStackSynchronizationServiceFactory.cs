/*
 * Builds a back-stack synchronization service from the activator, fragment manager adapter and
 * transaction availability service.
 */
namespace Mobile.Droid.Infrastructure.Navigation
{
    public interface IBackStackSynchronizationServiceFactory
    {
        IBackStackSynchronizationService Create(IBackStackFragmentActivator backStackFragmentActivator, IFragmentManagerAdapter fragmentManagerAdapter, IFragmentTransactionAvailabilityService fragmentTransactionAvailabilityService);
    }
}

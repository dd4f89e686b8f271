/*
 * Returns a new, uninitialized CurrentBarUIThreadService on each Create call; the caller must call
 * Initialize before use and Dispose afterwards.
 */
namespace Mobile.ViewModels.Services
{
    using Core.Container.Attributes;

    [Export(InstanceKind.PerDependency, typeof(ICurrentBarUIThreadServiceFactory))]
    public class CurrentBarUIThreadServiceFactory : ICurrentBarUIThreadServiceFactory
    {
        public ICurrentBarUIThreadService Create()
        {
            return new CurrentBarUIThreadService();
        }
    }
}

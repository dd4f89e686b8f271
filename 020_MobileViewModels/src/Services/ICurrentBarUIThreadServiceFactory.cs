/*
 * Creates current-bar services, which callers then set up with a chart context through Initialize.
 */
namespace Mobile.ViewModels.Services
{
    public interface ICurrentBarUIThreadServiceFactory
    {
        ICurrentBarUIThreadService Create();
    }
}

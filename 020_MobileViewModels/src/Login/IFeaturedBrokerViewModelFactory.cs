/*
 * Creates a view model for one MobileFeaturedBroker.
 */
using Common.Domain.Application.Configuration;

namespace Mobile.ViewModels.Login
{
    public interface IFeaturedBrokerViewModelFactory
    {
        IFeaturedBrokerViewModel Create(MobileFeaturedBroker broker);
    }
}

/*
 * Empty parameter type for the featured-broker live-account page.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Login
{
	public class OpenFeaturedBrokerLiveAccountViewModelParameters
	{
	}
}

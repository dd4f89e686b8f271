/*
 * Disposable view model for one featured broker, with a command that opens its live account.
 */
using System;
using Common.Domain.Application.Configuration;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Login
{
    public interface IFeaturedBrokerViewModel : IDisposable
    {
        IMobileCommand OpenLiveAccountCommand { get; }
        MobileFeaturedBroker Broker { get; }
    }
}

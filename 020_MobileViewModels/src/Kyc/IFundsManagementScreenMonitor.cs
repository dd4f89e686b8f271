/*
 * Adds nothing to IDisposable, so holders release an implementation by disposing it.
 */
using System;

namespace Mobile.ViewModels.Kyc
{
    public interface IFundsManagementScreenMonitor : IDisposable
    {
    }
}

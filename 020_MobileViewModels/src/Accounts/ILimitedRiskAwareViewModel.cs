/*
 * Disposable source of one flag: whether the current account is limited-risk.
 */
using System;

namespace Mobile.ViewModels.Accounts
{
    public interface ILimitedRiskAwareViewModel : IDisposable
    {
        bool IsCurrentAccountLimitedRisk { get; }
    }
}

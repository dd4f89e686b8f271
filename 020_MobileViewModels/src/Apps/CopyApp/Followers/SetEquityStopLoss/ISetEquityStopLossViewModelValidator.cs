/*
 * Validates through the base contract and must also be disposed by its holder.
 */
using Common.ViewModels.Validation;
using System;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss
{
    public interface ISetEquityStopLossViewModelValidator : IAbstractValidator, IDisposable
    {
    }
}

/*
 * Names the remove-funds amount validator; all checking comes from the base contract.
 */
using Common.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds
{
    public interface IRemoveFundsAmountValidator : IAbstractValidator
    {
    }
}

/*
 * Names the add-funds amount validator; all checking comes from the base contract.
 */
using Common.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds
{
	public interface IAddFundsAmountValidator : IAbstractValidator
	{
	}
}

/*
 * Names the new alert content validator; all checking comes from the base contract.
 */
using Common.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation
{
	public interface ICreateNewAlertContentViewModelValidator : IAbstractValidator
	{
	}
}

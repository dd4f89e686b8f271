/*
 * Produces create-new-alert view model parameters without taking any input.
 */
namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ParametersFactory
{
    using SetPriceAlert;

    public interface ICreateNewAlertViewModelParametersFactory
    {
        CreateNewAlertViewModelParameters Create();
    }
}

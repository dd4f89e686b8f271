/*
 * Market order parameters factory type; the create order parameters factory supplies every member.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory
{
    public interface ICreateMarketOrderViewModelParametersFactory : ICreateOrderViewModelParametersFactory
    {
    }
}

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ParametersFactory
{
    public interface ICreateLimitOrderParametersFactory
    {
    }
}

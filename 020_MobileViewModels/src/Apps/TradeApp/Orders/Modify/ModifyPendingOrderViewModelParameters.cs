namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify
{
    /// <summary>
    /// Входные параметры для <see cref="Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ModifyPendingOrderViewModel"/>.
    /// </summary>
    public class ModifyPendingOrderViewModelParameters
    {
        /// <summary>
        /// Gets or sets the pending order identifier.
        /// </summary>
        public long OrderId { get; set; }
    }
}

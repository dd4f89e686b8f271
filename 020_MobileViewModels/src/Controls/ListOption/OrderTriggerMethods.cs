/*
 * Holds one shared, fixed list of the four order trigger methods, each paired with the localized
 * string shown for it, so pickers can bind to a single set of options.
 */
using Common.Domain.Trading.Protection;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Controls.ListOption
{
    public static class OrderTriggerMethods
    {
        /// <summary>
        /// Built once, when the class is first used, and every reader gets the same array. Entry
        /// order matters: ModifyPositionStopLossViewModel takes the first entry, Trade, as its
        /// default selection.
        /// </summary>
        public static IListOptionViewModelWithValue<OrderTriggerMethod>[] All { get; } = new IListOptionViewModelWithValue<OrderTriggerMethod>[]
                                                                      {
                                                                          new ListOptionViewModelWithValue<OrderTriggerMethod>(MobileStrings.Trade, OrderTriggerMethod.Trade),
                                                                          new ListOptionViewModelWithValue<OrderTriggerMethod>(MobileStrings.OrderTriggerMethod_Opposite, OrderTriggerMethod.Opposite),
                                                                          new ListOptionViewModelWithValue<OrderTriggerMethod>(MobileStrings.OrderTriggerMethod_DoubleTrade, OrderTriggerMethod.DoubleTrade),
                                                                          new ListOptionViewModelWithValue<OrderTriggerMethod>(MobileStrings.OrderTriggerMethod_DoubleOpposite, OrderTriggerMethod.DoubleOpposite)
                                                                      };
    }
}

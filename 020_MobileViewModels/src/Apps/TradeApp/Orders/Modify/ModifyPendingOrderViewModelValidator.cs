/*
 * Validates ModifyPendingOrderViewModel through one shared instance that the view model's
 * constructor passes to its base. Its only rule checks LimitRange and returns a localized message
 * when it is outside 0 to 100.
 */
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify
{
    /// <summary>
    /// Validator for <see cref="Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ModifyPendingOrderViewModel"/>.
    /// </summary>
    public class ModifyPendingOrderViewModelValidator : Mobile.ViewModels.Validation.MobileValidatorBase<ModifyPendingOrderViewModel>
    {
        /// <summary>
        /// The instance.
        /// </summary>
        public static readonly ModifyPendingOrderViewModelValidator Instance = new ModifyPendingOrderViewModelValidator();

        /// <summary>
        /// Private constructor, so Instance is the only object; the rule is bound to the LimitRange
        /// property name.
        /// </summary>
        private ModifyPendingOrderViewModelValidator()
        {
            AddRule(nameof(ModifyPendingOrderViewModel.LimitRange), LimitRangeIsValid);
        }

        /// <summary>
        /// Returns null when valid: 0, 50 and 100 pass, while -1 or 100.5 return the message.
        /// </summary>
        private string LimitRangeIsValid(ModifyPendingOrderViewModel viewModel)
        {
            if (viewModel.LimitRange < 0 ||
                viewModel.LimitRange > 100)
            {
                return MobileStrings.PleaseSetAMarketRangeBetween0And100Pips;
            }

            return null;
        }
    }
}

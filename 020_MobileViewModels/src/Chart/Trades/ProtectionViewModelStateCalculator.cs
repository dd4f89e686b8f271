/*
 * Maps selection, protection price and modifiability to a protection line's display state;
 * modifiability is consulted only for a selected line that has a price.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Trades
{
    [Export(InstanceKind.Single, "Chart", typeof(IProtectionViewModelStateCalculator))]
    public class ProtectionViewModelStateCalculator: IProtectionViewModelStateCalculator
    {
         /// <summary>
         /// Selected: no price gives NotExistedVisible, a price that can't be modified gives
         /// InvalidExpanded, otherwise Dragging. Not selected: ExistedVisible with a price,
         /// NotExistedNotVisible without.
         /// </summary>
         public ProtectionViewModelState GetState(bool isSelected, 
            double? protectionPrice,
            bool canModifyProtection)
        {
            if (isSelected)
            {
                if (!protectionPrice.HasValue)
                {
                    return ProtectionViewModelState.NotExistedVisible;
                }
                if (!canModifyProtection)
                {
                    return ProtectionViewModelState.InvalidExpanded;
                }
                return ProtectionViewModelState.Dragging;
            }

            if (!protectionPrice.HasValue)
            {
                return ProtectionViewModelState.NotExistedNotVisible;
            }
            return ProtectionViewModelState.ExistedVisible;
        }
    }
}

/*
 * Builds the texts and button state for modifying an open position from the chosen action, the
 * current position, and the desired size and side. Sizes are formatted through the injected size
 * formatter for the symbol. Trade sides are localized and upper-cased for button titles and
 * subtitles. GetModifyMessage describes the action, the sticky button title and subtitle summarize
 * the trade to send, and GetStickyButtonState chooses a buy or sell look.
 */
using System;
using Common.Domain;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Modification;
using Common.ViewModels.Formatting;
using Common.ViewModels.Positions;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.Orders.Modify.Position
{
    [Export(InstanceKind.Single, typeof(IModifyPositionStateProvider))]
    public class ModifyPositionStateProvider : IModifyPositionStateProvider
    {
        private readonly ISizeFormatter _sizeFormatter;
        public ModifyPositionStateProvider(ISizeFormatter sizeFormatter)
        {
            _sizeFormatter = sizeFormatter;
        }

        public string GetModifyMessage(ModifyActionType modifyActionType, IPosition position, Size desiredSize, TradeSide tradeSide, ISymbol symbol)
        {
            // The delta is current minus desired: positive when shrinking and negative when
            // growing. For example, a position of 10 with a desired 4 gives 6, and a desired 15
            // gives -5.
            var sizeDelta = position.Size - desiredSize;
            switch (modifyActionType)
            {
                case ModifyActionType.LeaveSize:
                    return MobileStrings.ModifyPositionsViewModel_LeaveSizeIntact;
                case ModifyActionType.Close:
                    // Close shows the delta, which is the whole size when the desired size is
                    // zero.
                    return string.Format(MobileStrings.CloseLabel_0, FormatSize(sizeDelta, symbol));
                case ModifyActionType.PartialClose:
                    return string.Format(MobileStrings.ModifyPositionsViewModel_CloseLabelClose_0_of_1,
                        FormatSize(sizeDelta, symbol), FormatSize(position.Size, symbol));
                case ModifyActionType.IncreaseSize:
                    // The delta is negative when growing, so its absolute value is shown. For
                    // example, 10 to 15 shows 5.
                    return string.Format(MobileStrings.ModifyPositionsViewModel_Add_0_to_Position, FormatSize(sizeDelta.Abs(), symbol));
                case ModifyActionType.Reverse:
                    // Shows the target side and the desired size rather than the delta.
                    return string.Format(MobileStrings.ModifyPositionsViewModel_Change_Direction_to_0_1, tradeSide, FormatSize(desiredSize, symbol));
            }
            // Any action not handled above throws.
            throw new ArgumentOutOfRangeException("modifyActionType");
        }

        public string GetStickyButtonTitle(ModifyActionType modifyActionType, IPosition position, Size desiredSize, TradeSide desiredTradeSide, ISymbol symbol)
        {
            switch (modifyActionType)
            {
                case ModifyActionType.Reverse:
                    // A reversal trades through zero, so the amount is desired plus current. For
                    // example, 10 long reversed to 4 short trades 14.
                    return FormatAsTradeSideAndAmount(LocalizeInUpperCase(desiredTradeSide), desiredSize + position.Size, symbol);
                case ModifyActionType.IncreaseSize:
                    // Only the added part is traded. For example, 10 to 15 shows 5.
                    return FormatAsTradeSideAndAmount(LocalizeInUpperCase(desiredTradeSide), desiredSize - position.Size, symbol);
                case ModifyActionType.PartialClose:
                    // Partial close trades the opposite of the desired side for current minus
                    // desired. For example, BUY 10 to 4 shows SELL 6.
                    return FormatAsTradeSideAndAmount(LocalizeInUpperCase(desiredTradeSide.Invert()), position.Size - desiredSize, symbol);
                case ModifyActionType.LeaveSize:
                    return MobileStrings.ModifyPosition;
                default:
                    // Close and any other action get an empty title.
                    return string.Empty;
            }
        }
        private static string LocalizeInUpperCase(TradeSide desiredTradeSide)
        {
            return desiredTradeSide.ToLocalizedString().ToUpper();
        }

        /// <summary>
        /// Reverse, increase and partial close share the from-to text. LeaveSize shows the
        /// no-amendments text, and any other action, including Close, gets an empty string.
        /// </summary>
        public string GetStickyButtonSubtitle(ModifyActionType modifyActionType, IPosition position, Size desiredSize, TradeSide desiredTradeSide, ISymbol symbol)
        {
            switch (modifyActionType)
            {
                case ModifyActionType.Reverse:
                    return FormatWithBothTradeSidesAndSizes(position, desiredSize, desiredTradeSide, symbol);
                case ModifyActionType.IncreaseSize:
                    return FormatWithBothTradeSidesAndSizes(position, desiredSize, desiredTradeSide, symbol);
                case ModifyActionType.PartialClose:
                    return FormatWithBothTradeSidesAndSizes(position, desiredSize, desiredTradeSide, symbol);
                case ModifyActionType.LeaveSize:
                    return MobileStrings.NoAmendments;
                default:
                    return string.Empty;
            }
        }
        public StickyButtonState GetStickyButtonState(TradeSide direction)
        {
            // Every side other than Buy maps to the sell look.
            if (direction != TradeSide.Buy)
                return StickyButtonState.EnabledSell;
            return StickyButtonState.EnabledBuy;
        }

        /// <summary>
        /// For example, a partial close with Buy gives EnabledSell, while an increase with Buy
        /// gives EnabledBuy.
        /// </summary>
        public StickyButtonState GetStickyButtonState(ModifyActionType modifyActionType, TradeSide direction)
        {
            //  if PartialClose always revert and not change state.
            if (modifyActionType == ModifyActionType.PartialClose)
                return direction == TradeSide.Buy ? 
                    StickyButtonState.EnabledSell : StickyButtonState.EnabledBuy;
            //  Otherwise calculate state based on position direction and trade operation direction.
            return GetStickyButtonState(direction);
        }

        private string FormatAsTradeSideAndAmount(string tradeSideText, Size size, ISymbol symbol)
        {
            return tradeSideText + " " + _sizeFormatter.Format(size, symbol);
        }

        /// <summary>
        /// Fills a localized template with four arguments: current side, current size, desired side
        /// and desired size.
        /// </summary>
        private string FormatWithBothTradeSidesAndSizes(IPosition position, Size desiredSize, TradeSide desiredTradeSide, ISymbol symbol)
        {
            return string.Format(MobileStrings.ToModifyPositionFrom_0_1_to_2_3,
                position.TradeSide.ToLocalizedString().ToUpper(), 
                _sizeFormatter.Format(position.Size, symbol),
                desiredTradeSide.ToLocalizedString().ToUpper(),
                _sizeFormatter.Format(desiredSize, symbol));
        }

        private string FormatSize(Size size, ISymbol symbol)
        {
            return _sizeFormatter.Format(size, symbol);
        }
    }
}

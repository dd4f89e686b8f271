/*
 * Supplies the text and state for a position-modification flow: a message, plus a sticky button's
 * title, subtitle and state. Each is chosen from the modify action, the position, the desired size
 * and side, and the symbol.
 */
using Common.Domain;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Modification;

namespace Common.ViewModels.Orders.Modify.Position
{
	public interface IModifyPositionStateProvider
	{
		string GetModifyMessage(
			ModifyActionType modifyActionType,
			IPosition position,
			Size desiredSize,
			TradeSide direction,
			ISymbol symbol);

		string GetStickyButtonTitle(
			ModifyActionType modifyActionType,
			IPosition position,
			Size desiredSize,
			TradeSide desiredTradeSide,
			ISymbol symbol);

		string GetStickyButtonSubtitle(
			ModifyActionType modifyActionType,
			IPosition position,
			Size desiredSize,
			TradeSide desiredTradeSide,
			ISymbol symbol);

		/// <summary>
		/// This overload chooses the state from the desired side alone, without an action type.
		/// </summary>
		StickyButtonState GetStickyButtonState(TradeSide desiredTradeSide);

		StickyButtonState GetStickyButtonState(
			ModifyActionType modifyActionType,
			TradeSide desiredTradeSide);
	}
}

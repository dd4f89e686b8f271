/*
 * Builds trading command objects from form inputs. Three methods create limit, stop and stop-limit
 * pending orders, one builds a change to an existing order, and one changes a position's
 * protection. Arguments marked CanBeNull, such as expiration, comment, stop loss and take profit,
 * may be left out. Every method is annotated to return a non-null command.
 */
using System;
using Common.Domain;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Create;
using Common.Domain.Trading.Modify;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Protection;
using JetBrains.Annotations;

namespace Common.ViewModels.Orders.Factories
{
	public interface IOrderCommandFactory
	{
		[NotNull]
		ICreateLimitPendingOrderCommand CreateLimitPendingOrderCommand(
			[NotNull] ISymbol symbol,
			Size size,
			[NotNull] Quote price,
			TradeSide tradeSide,
			[CanBeNull] DateTime? expirationInUtc,
			[CanBeNull] string comment,
			[CanBeNull] IStopLoss stopLoss,
			[CanBeNull] TakeProfitProtection? takeProfitProtection);

		/// <summary>
		/// Unlike the limit variant, this takes an optional stop trigger method.
		/// </summary>
		[NotNull]
		ICreateStopPendingOrderCommand CreateStopPendingOrderCommand(
			[NotNull] ISymbol symbol,
			Size size,
			[NotNull] Quote price,
			OrderTriggerMethod? stopTriggerMethod,
			TradeSide tradeSide,
			[CanBeNull] DateTime? expirationInUtc,
			[CanBeNull] string comment,
			[CanBeNull] IStopLoss stopLoss,
			[CanBeNull] TakeProfitProtection? takeProfitProtection);

		/// <summary>
		/// Adds a required slippage in pips to the stop-order arguments. ModifyCommand takes
		/// slippage as a nullable value instead.
		/// </summary>
		[NotNull]
		ICreateStopLimitPendingOrderCommand CreateStopLimitPendingOrderCommand(
			[NotNull] ISymbol symbol,
			Size size,
			[NotNull] Quote price,
			OrderTriggerMethod? stopTriggerMethod,
			TradeSide tradeSide,
			[CanBeNull] DateTime? expirationInUtc,
			[CanBeNull] string comment,
			[CanBeNull] IStopLoss stopLoss,
			[CanBeNull] TakeProfitProtection? takeProfitProtection,
			decimal slippageInPips);

		/// <summary>
		/// Price, trigger method, expiration, protection and slippage are nullable here. Size is a
		/// plain value, so one is always passed.
		/// </summary>
		[NotNull]
		IModifyOrderCommand ModifyCommand(
			[NotNull] IOrder order,
			[CanBeNull] Quote price,
			[CanBeNull] OrderTriggerMethod? stopTriggerMethod,
			Size size,
			[CanBeNull] DateTime? expirationInUtc,
			[CanBeNull] IStopLoss stopLoss,
			[CanBeNull] TakeProfitProtection? takeProfitProtection,
			[CanBeNull] decimal? slippageInPips);

		/// <summary>
		/// Takes the stop loss as an AbsoluteStopLoss and the take profit as a nullable decimal,
		/// not the protection types that the order methods use.
		/// </summary>
		[NotNull]
		IModifyPositionCommand ModifyPositionCommand(
			[NotNull] IPosition position,
			[CanBeNull] AbsoluteStopLoss absoluteStopLoss,
			[CanBeNull] decimal? takeProfitProtection);
	}
}

/*
 * Defines the base contract for a stop-loss or take-profit protection. Subclasses supply the
 * descriptive properties and the two command builders. The public RemoveProtection and
 * ModifyProtection methods ask the subclass for a trade command and pass it to the trading command
 * service to execute with notification. Subclasses call RaiseUpdated when their underlying data
 * changes, which lets listeners refresh.
 */
using System;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Core.Framework.Extension.Extensions;

namespace Mobile.Domain.Protection
{
	public abstract class ProtectionBase : IProtection
	{
		private readonly ITradingCommandService _tradingCommandService;

		public abstract string Title { get; }

		public abstract Common.Domain.Symbols.ISymbol Symbol { get; }

		public abstract Common.Domain.TradeSide TradeSide { get; }

		public abstract ProtectionType ProtectionType { get; }

		public abstract Common.Domain.Sizes.Size Size { get;}

		public abstract decimal EntryPrice { get; }

		/// <summary>
		/// Defaults to true; stop-loss subclasses override it to depend on the symbol's stop-loss
		/// state.
		/// </summary>
		public virtual bool IsRemovable { get; } = true;

		public abstract decimal? ProtectionPrice { get; }

		protected ProtectionBase(ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService)
		{
			TradeCommandFactory = tradeCommandFactory;
			_tradingCommandService = tradingCommandService;
		}

		protected ITradeCommandFactory TradeCommandFactory { get; }

		public void RemoveProtection()
		{
			var command = CreateRemoveProtectionCommand();
			_tradingCommandService.ExecuteCommandWithNotification(command);
		}

		/// <summary>
		/// Returns the command it has already executed, so the caller can follow its outcome; the
		/// price is passed through as a double and subclasses convert it.
		/// </summary>
		public ITradeCommand ModifyProtection(double? newProtectionPrice)
		{
			var command = CreateModifyProtectionCommand(newProtectionPrice);
			_tradingCommandService.ExecuteCommandWithNotification(command);

			return command;
		}

		protected abstract ITradeCommand CreateRemoveProtectionCommand();

		protected abstract ITradeCommand CreateModifyProtectionCommand(double? newProtectionPrice);

		public event Action Updated;

		protected void RaiseUpdated()
		{
			// Goes through the Raise extension instead of invoking the field directly, so
			// subscribers are reached through that helper.
			Updated.Raise();
		}

		public abstract void Dispose();
	}
}

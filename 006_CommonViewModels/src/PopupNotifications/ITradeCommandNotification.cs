/*
 * A popup notification that carries the trading command it concerns, which may be null.
 */
using Common.Domain.PopupNotifications;
using Common.Domain.Trading.Commands;
using JetBrains.Annotations;

namespace Common.ViewModels.PopupNotifications
{
	public interface ITradeCommandNotification : IPopupNotification
	{
		[CanBeNull]
		ITradeCommand Command { get; }
	}
}

/*
 * Gives haptic feedback for trading. In its constructor it subscribes to CommandExecuting, and
 * from then on it triggers a short vibration whenever any trade command executes, without looking
 * at the command itself. Being a single container instance, it stays subscribed until Dispose
 * removes the handler.
 */
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Core.Container.Attributes;
using System;

namespace Mobile.ViewModels.Vibration
{
    [Export(InstanceKind.Single, typeof(ITradeCommandVibrationSupervisor))]
    public class TradeCommandVibrationSupervisor : ITradeCommandVibrationSupervisor, IDisposable
    {
        private readonly ITradingCommandService _tradingCommandService;
        private readonly IVibrationService _vibrationService;

        public TradeCommandVibrationSupervisor(ITradingCommandService tradingCommandService, IVibrationService vibrationService)
        {
            _tradingCommandService = tradingCommandService;
            _vibrationService = vibrationService;

            _tradingCommandService.CommandExecuting += TradingCommandServiceOnCommandExecuting;
        }

        private void TradingCommandServiceOnCommandExecuting(ITradeCommand tradeCommand)
        {
            _vibrationService.ShortVibrate();
        }

        public void Dispose()
        {
            _tradingCommandService.CommandExecuting -= TradingCommandServiceOnCommandExecuting;
        }
    }
}

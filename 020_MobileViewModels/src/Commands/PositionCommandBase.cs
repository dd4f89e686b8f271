/*
 * Base for commands that send one trade command for a position. Execution is allowed only when the
 * execution context permits it, the server connection is ready and the subclass's
 * CanExecutePositionCommand agrees. Changes to any of these raise CanExecuteChanged. Executing
 * locks the context, builds the trade command with GetPositionCommand and sends it; the
 * CommandExecuted event for that same command unlocks the context. Dispose unsubscribes from
 * everything and unlocks the context if a command is still outstanding.
 */
using System.Threading.Tasks;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Modification;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.QuickTrade;
using Common.Domain.Connection;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Commands
{
    public abstract class PositionCommandBase : AsyncMobileCommandBase
    {
        private readonly IPositionCommandExecutionContext _executionContext;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly ITradingCommandService _tradingCommandService;
        protected readonly IModifyPositionCommandFactory ModifyPositionCommandFactory;
        protected readonly IPosition Position;
        protected readonly IQuickTradeCheckToleranceSettingsService QuickTradeCheckToleranceSettingsService;
        /// <summary>
        /// Created for the position's symbol in the constructor and disposed by this command.
        /// </summary>
        protected readonly IValueSourcePerDependency<ISymbolStatus> SymbolStatusValueSource;

        /// <summary>
        /// The trade command sent by the last execution that has not yet been reported back; null
        /// when nothing is outstanding.
        /// </summary>
        private ITradeCommand _positionCommand;
        private bool _isDisposed;

        protected PositionCommandBase(
            IPosition position,
            IPositionCommandExecutionContext executionContext,
            ITradingCommandService tradingCommandService,
            IServerConnectionStatusProvider serverConnectionStatusProvider,
            IModifyPositionCommandFactory modifyPositionCommandFactory,
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService)
        {
            Position = position;
            _executionContext = executionContext;
            _tradingCommandService = tradingCommandService;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            ModifyPositionCommandFactory = modifyPositionCommandFactory;
            QuickTradeCheckToleranceSettingsService = quickTradeCheckToleranceSettingsService;
            SymbolStatusValueSource = symbolStatusValueSourceFactory.CreateValueSource(Position.Symbol);
            _tradingCommandService.CommandExecuted += OnTradeCommandExecuted;
            _executionContext.IsExecutionAllowedChanged += OnContextIsExecutingChanged;
            _serverConnectionStatusProvider.IsReadyChanged += OnServerConnectionStatusProviderOnIsReadyChanged;
            SymbolStatusValueSource.Invalidated += OnSymbolStatusValueSourceInvalidated;
        }

        private void OnTradeCommandExecuted(ITradeCommand tradeCommand, TradeOperationResult _)
        {
            // Completions of other trade commands, including those from other position commands,
            // are ignored. Only the command this instance sent unlocks the context, whatever its
            // result.
            if (tradeCommand != _positionCommand)
            {
                return;
            }

            _positionCommand = null;
            UnlockContextIfNeeded();
        }

        private void OnSymbolStatusValueSourceInvalidated()
        {
            RaiseCanExecuteChanged();
        }

        private void OnServerConnectionStatusProviderOnIsReadyChanged()
        {
            RaiseCanExecuteChanged();
        }

        private void OnContextIsExecutingChanged()
        {
            RaiseCanExecuteChanged();
        }

        protected sealed override bool CanExecuteForMainThread()
        {
            // Short-circuits in order, so CanExecutePositionCommand is evaluated only when the
            // context is unlocked and the connection is ready.
            return _executionContext.IsExecutionAllowed && _serverConnectionStatusProvider.IsReady && CanExecutePositionCommand();
        }

        protected override async Task ExecuteForMainThread()
        {
            if (_isDisposed)
            {
                return;
            }

            // Locking before sending makes CanExecute false for every command observing this
            // context until CommandExecuted arrives. The setter throws if the context is already
            // locked, so this relies on the availability check having passed.
            _executionContext.IsExecutionAllowed = false;
            _positionCommand = GetPositionCommand();
            _tradingCommandService.ExecuteCommandWithNotification(_positionCommand);
        }

        private void UnlockContextIfNeeded()
        {
            // The context setter throws when assigned its current value, so the context is
            // unlocked only if it is still locked.
            if (!_executionContext.IsExecutionAllowed)
            {
                _executionContext.IsExecutionAllowed = true;
            }
        }

        protected abstract bool CanExecutePositionCommand();

        protected abstract ITradeCommand GetPositionCommand();

        public override void Dispose()
        {
            _isDisposed = true;
            _tradingCommandService.CommandExecuted -= OnTradeCommandExecuted;
            _executionContext.IsExecutionAllowedChanged -= OnContextIsExecutingChanged;
            _serverConnectionStatusProvider.IsReadyChanged -= OnServerConnectionStatusProviderOnIsReadyChanged;
            SymbolStatusValueSource.Invalidated -= OnSymbolStatusValueSourceInvalidated;
            SymbolStatusValueSource.Dispose();
            // If a sent command has not been reported back, the context is unlocked here, because
            // the CommandExecuted handler was just removed and would never do it.
            if (_positionCommand != null)
            {
                UnlockContextIfNeeded();
            }
            base.Dispose();
        }
    }
}

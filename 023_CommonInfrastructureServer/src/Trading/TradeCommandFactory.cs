/*
 * Builds command objects for creating market, market-range and pending (limit, stop, stop-limit)
 * orders, modifying orders and positions, cancelling orders and closing positions. Each builder
 * except cancellation first turns the cBot flag into a channel through the channel provider. It
 * then passes that channel, its own arguments and the shared services held in fields into the
 * command's constructor. All market and market-range requests go through two private helpers,
 * which also compute a desired VWAP and read the trader account type at build time. Full and
 * partial closes are both handed to the close-position command factory.
 */
using System;
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Configuration.Elronex;
using Common.Domain.Application.Ready;
using Common.Domain.Application.Themes;
using Common.Domain.Connection;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Create;
using Common.Domain.Trading.Delete;
using Common.Domain.Trading.Modify;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Protection;
using Common.Infrastructure.Server.Trading.Create;
using Common.Infrastructure.Server.Trading.Delete;
using Common.Infrastructure.Server.Trading.Modify;
using Common.Infrastructure.Server.Trading.Protection;
using Common.ViewModels.Formatting;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Trading
{
    /// <summary>
    /// Registered with the container as one shared instance behind ITradeCommandFactory; its own
    /// fields are readonly and assigned only in the constructor.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ITradeCommandFactory))]
    public class TradeCommandFactory : ReadyStatusWrapper, ITradeCommandFactory
    {
        /// <summary>
        /// Turns the cBot flag into the channel string that every command built directly here
        /// receives, except CancelOrderCommand.
        /// </summary>
        readonly IChannelProvider _channelProvider;
        /// <summary>
        /// Builds both full and partial close commands; ClosePositionCommand converts its parameter
        /// into a partial-close parameter before handing it over.
        /// </summary>
        readonly IClosePositionCommandFactory _closePositionCommandFactory;
        /// <summary>
        /// Handed only to ModifyOrderCommand.
        /// </summary>
        readonly ICompareProtectionService _compareProtectionService;
        readonly ICurrentThemeService _currentThemeService;
        /// <summary>
        /// Queried once for each market or market-range command, when it is built, for the VWAP
        /// value passed into that command.
        /// </summary>
        readonly IDesiredVwapCalculationService _desiredVwapCalculationService;
        /// <summary>
        /// Handed only to ModifyPositionCommand.
        /// </summary>
        readonly IElronexBuildConfiguration _elronexBuildConfiguration;
        /// <summary>
        /// Handed only to MarketOrderCommand; market-range commands are built without it.
        /// </summary>
        readonly IProtoExecutionEventErrorExtractor _protoExecutionEventErrorExtractor;
        readonly IServerCommunicator _serverCommunicator;
        readonly ISizeFormatter _sizeFormatter;
        /// <summary>
        /// Read for TraderAccountType on each market and market-range build, so a command carries
        /// the account type current at the moment it is created.
        /// </summary>
        readonly ITradingAccountInfo _tradingAccountInfo;
        readonly ITradingPreconditionService _tradingPreconditionService;

        /// <summary>
        /// The server communicator goes to the ReadyStatusWrapper base and is also kept in a field
        /// for the commands built later.
        /// </summary>
        public TradeCommandFactory(
            IServerCommunicator serverCommunicator,
            IChannelProvider channelProvider,
            ITradingAccountInfo tradingAccountInfo,
            IClosePositionCommandFactory closePositionCommandFactory,
            ITradingPreconditionService tradingPreconditionService,
            ISizeFormatter sizeFormatter,
            IProtoExecutionEventErrorExtractor protoExecutionEventErrorExtractor,
            ICompareProtectionService compareProtectionService,
            IDesiredVwapCalculationService desiredVwapCalculationService,
            IElronexBuildConfiguration elronexBuildConfiguration,
            ICurrentThemeService currentThemeService) : base(serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
            _channelProvider = channelProvider;
            _tradingAccountInfo = tradingAccountInfo;
            _closePositionCommandFactory = closePositionCommandFactory;
            _tradingPreconditionService = tradingPreconditionService;
            _sizeFormatter = sizeFormatter;
            _protoExecutionEventErrorExtractor = protoExecutionEventErrorExtractor;
            _compareProtectionService = compareProtectionService;
            _desiredVwapCalculationService = desiredVwapCalculationService;
            _elronexBuildConfiguration = elronexBuildConfiguration;
            _currentThemeService = currentThemeService;
        }

        /// <summary>
        /// Takes the symbol from order.SymbolModel rather than from an argument, and passes size
        /// before entryPrice, the reverse of this method's parameter order; nullable trigger
        /// method, slippage and protections are forwarded unchanged.
        /// </summary>
        public IModifyOrderCommand ModifyOrderCommand(bool isCBot, IOrder order, decimal entryPrice, Size size, DateTime? expirationTime,
                                                              OrderTriggerMethod? stopTriggerMethod, IStopLoss stopLoss, TakeProfitProtection? takeProfitProtection, decimal? slippageInPips)
        {
            var channel = GetChannel(isCBot);
            return new ModifyOrderCommand(channel, order, order.SymbolModel, size, entryPrice, expirationTime, _serverCommunicator,
                _tradingPreconditionService, stopTriggerMethod, stopLoss, takeProfitProtection,
                slippageInPips, _compareProtectionService);
        }

        /// <summary>
        /// Here the take profit is a bare nullable decimal and the stop loss an AbsoluteStopLoss,
        /// unlike order modification, which takes IStopLoss and TakeProfitProtection.
        /// </summary>
        public IModifyPositionCommand ModifyPositionCommand(IPosition position, AbsoluteStopLoss absoluteStopLoss, decimal? takeProfitProtection, bool isCBot)
        {
            var channel = GetChannel(isCBot);
            return new ModifyPositionCommand(channel, position, absoluteStopLoss, takeProfitProtection, _serverCommunicator,
                                             _tradingPreconditionService, _elronexBuildConfiguration);
        }

        /// <summary>
        /// Limit orders take no trigger method. The constructor expects tradeSide before symbol, so
        /// the argument order differs from this signature. Expiration, label, comment and
        /// protections default to null.
        /// </summary>
        public ICreatePendingOrderCommand CreateLimitPendingOrderCommand(string methodName, ISymbol symbol, bool isCBot, Size size, decimal price, TradeSide tradeSide,
                                                                         DateTime? expirationDate = null,
                                                                         string label = null, string comment = null, IStopLoss stopLoss = null, TakeProfitProtection? takeProfitProtection = null)
        {
            var channel = GetChannel(isCBot);
            return new CreateLimitPendingOrderCommand(
                channel,
                methodName,
                tradeSide,
                symbol,
                size,
                price,
                expirationDate,
                label,
                comment,
                _serverCommunicator,
                _tradingPreconditionService,
                _sizeFormatter,
                _currentThemeService,
                stopLoss,
                takeProfitProtection);
        }

        /// <summary>
        /// Same as the limit builder, except that stopTriggerMethod is forwarded after the theme
        /// service.
        /// </summary>
        public ICreatePendingOrderCommand CreateStopPendingOrderCommand(string methodName, ISymbol symbol, bool isCBot, Size size, decimal price, OrderTriggerMethod? stopTriggerMethod, TradeSide tradeSide, DateTime? expirationDate = null,
                                                                        string label = null, string comment = null, IStopLoss stopLoss = null, TakeProfitProtection? takeProfitProtection = null)
        {
            var channel = GetChannel(isCBot);
            return new CreateStopPendingOrderCommand(
                channel,
                methodName,
                tradeSide,
                symbol,
                size,
                price,
                expirationDate,
                label,
                comment,
                _serverCommunicator,
                _tradingPreconditionService,
                _sizeFormatter,
                _currentThemeService,
                stopTriggerMethod,
                stopLoss,
                takeProfitProtection);
        }

        /// <summary>
        /// Stop-limit adds slippageInPips, which is non-nullable here and is the last constructor
        /// argument.
        /// </summary>
        public ICreatePendingOrderCommand CreateStopLimitPendingOrderCommand(string methodName, ISymbol symbol, bool isCBot, Size size, decimal price, OrderTriggerMethod? stopTriggerMethod, TradeSide tradeSide, decimal slippageInPips, DateTime? expirationDate = null,
                                                                             string label = null, string comment = null, IStopLoss stopLoss = null, TakeProfitProtection? takeProfitProtection = null)
        {
            var channel = GetChannel(isCBot);
            return new CreateStopLimitPendingOrderCommand(
                channel,
                methodName,
                tradeSide,
                symbol,
                size,
                price,
                expirationDate,
                label,
                comment,
                _serverCommunicator,
                _tradingPreconditionService,
                _sizeFormatter,
                _currentThemeService,
                stopTriggerMethod,
                stopLoss,
                takeProfitProtection,
                slippageInPips);
        }

        /// <summary>
        /// Plain market order: null is passed for the position, and the account type is read from
        /// the account info at this call.
        /// </summary>
        public IMarketOrderCommand CreateMarketOrderCommand(MarketOrderParameter parameter)
        {
            return CreateMarketOrderCommandInternal(parameter.MethodName, parameter.IsCBot, parameter.TradeSide, parameter.SymbolModel,
                                                    parameter.Size, parameter.Label, parameter.Comment,
                                                    parameter.StopLoss, parameter.TakeProfitProtection, null, _tradingAccountInfo.TraderAccountType, parameter.VwapCalculationMode, parameter.CheckTolerance);
        }

        /// <summary>
        /// Differs from a plain market order only in that parameter.Position is forwarded instead
        /// of null.
        /// </summary>
        public IMarketOrderCommand DoubleMarketOrderCommand(DoubleMarketOrderParameter parameter)
        {
            return CreateMarketOrderCommandInternal(parameter.MethodName, parameter.IsCBot, parameter.TradeSide, parameter.SymbolModel,
                                                    parameter.Size, parameter.Label, parameter.Comment,
                                                    parameter.StopLoss, parameter.TakeProfitProtection, parameter.Position,
                                                    _tradingAccountInfo.TraderAccountType, parameter.VwapCalculationMode, parameter.CheckTolerance);
        }

        /// <summary>
        /// Body identical to DoubleMarketOrderCommand apart from the parameter type.
        /// </summary>
        public IMarketOrderCommand ReverseMarketOrderCommand(ReverseMarketOrderParameter parameter)
        {
            return CreateMarketOrderCommandInternal(parameter.MethodName, parameter.IsCBot, parameter.TradeSide, parameter.SymbolModel,
                                                    parameter.Size, parameter.Label, parameter.Comment,
                                                    parameter.StopLoss, parameter.TakeProfitProtection, parameter.Position,
                                                    _tradingAccountInfo.TraderAccountType, parameter.VwapCalculationMode, parameter.CheckTolerance);
        }

        /// <summary>
        /// Unlike the two range builders below, this one honours parameter.IsCBot, takes a
        /// ready-made parameter.Size and forwards parameter.Position.
        /// </summary>
        public IMarketOrderCommand CreateMarketRangeOrderCommand(MarketRangeOrderParameter parameter)
        {
            return CreateMarketRangeOrderCommandInternal(
                                parameter.MethodName, parameter.IsCBot, parameter.TradeSide, parameter.SymbolModel,
                                parameter.Size, parameter.BaseSlippagePrice,
                                parameter.SlippageInPips, parameter.Label, parameter.Comment,
                                parameter.StopLoss, parameter.TakeProfitProtection, parameter.Position, parameter.VwapCalculationMode,
                                _tradingAccountInfo);
        }

        /// <summary>
        /// Always uses the non-cBot channel, since false is passed for isCBot. The raw volume
        /// becomes a Size through the symbol's LotSize, so symbolModel must be non-null before
        /// anything else runs.
        /// </summary>
        public IMarketOrderCommand DoubleMarketRangeOrderCommand(TradeSide tradeSide, ISymbol symbolModel, string methodName, decimal volume, decimal baseSlippagePrice, decimal slippageInPips, VwapCalculationMode vwapCalculationMode,
                                                                         string label = null, string comment = null, RelativeStopLoss stopLoss = null, decimal? takeProfitProtection = null, IPosition position = null)
        {
            return CreateMarketRangeOrderCommandInternal(methodName, false, tradeSide, symbolModel, Size.FromVolume(volume, symbolModel.LotSize),
                                      baseSlippagePrice, slippageInPips, label, comment, stopLoss, takeProfitProtection, position,
                                      vwapCalculationMode, _tradingAccountInfo);
        }

        /// <summary>
        /// Body identical to DoubleMarketRangeOrderCommand, so both calls yield the same kind of
        /// command for the same arguments.
        /// </summary>
        public IMarketOrderCommand ReverseMarketRangeOrderCommand(TradeSide tradeSide, ISymbol symbolModel, string methodName, decimal volume, decimal baseSlippagePrice, decimal slippageInPips, VwapCalculationMode vwapCalculationMode,
                                                                          string label = null, string comment = null, RelativeStopLoss stopLoss = null, decimal? takeProfitProtection = null, IPosition position = null)
        {
            return CreateMarketRangeOrderCommandInternal(methodName, false, tradeSide, symbolModel, Size.FromVolume(volume, symbolModel.LotSize),
                                      baseSlippagePrice, slippageInPips, label, comment, stopLoss, takeProfitProtection, position,
                                      vwapCalculationMode, _tradingAccountInfo);
        }

        /// <summary>
        /// Position-bound market order without protections: stop loss and take profit are both
        /// passed as null, and the result is exposed only as ITradeCommand.
        /// </summary>
        public ITradeCommand CreateMarketOrderCommand(PositionMarketOrderParameter parameter)
        {
            return CreateMarketOrderCommandInternal(parameter.MethodName, parameter.IsCBot, parameter.TradeSide, parameter.SymbolModel, parameter.Size,
                                                     parameter.Label, parameter.Comment, null, null, parameter.Position, _tradingAccountInfo.TraderAccountType,
                                                     parameter.VwapCalculationMode, parameter.CheckTolerance);
        }

        /// <summary>
        /// Turns a full close into a partial close of the position's whole current Size. For
        /// example, a position of 10,000 units becomes a partial close of 10,000, so both paths
        /// share one factory. CheckTolerance, IsCBot and CloseWithPositionId are copied across; any
        /// other setting keeps the default from the partial-close parameter.
        /// </summary>
        public IClosePositionCommand ClosePositionCommand(ClosePositionParameter closePositionParameter)
        {
            var position = closePositionParameter.Position;

            var partialClosePositionParameter = new PartialClosePositionParameter(position, position.Size, closePositionParameter.Method, closePositionParameter.VwapCalculationMode)
            {
                CheckTolerance = closePositionParameter.CheckTolerance,
                IsCBot = closePositionParameter.IsCBot,
                CloseWithPositionId = closePositionParameter.CloseWithPositionId
            };

            return _closePositionCommandFactory.Create(partialClosePositionParameter);
        }

        public IClosePositionCommand PartialClosePositionCommand(PartialClosePositionParameter partialClosePositionParameter)
        {
            return _closePositionCommandFactory.Create(partialClosePositionParameter);
        }

        /// <summary>
        /// Needs only the order id and symbol; no channel is resolved for cancellation.
        /// </summary>
        public ICancelOrderCommand CancelOrderCommand(IOrder order)
        {
            return new CancelOrderCommand(order.Id, order.SymbolModel, _serverCommunicator, _tradingPreconditionService);
        }

        /// <summary>
        /// Shared by every market-order builder. The desired VWAP is computed here, once, from
        /// symbol, side, size and calculation mode, so its value is fixed when the command is built
        /// rather than when it runs.
        /// </summary>
        IMarketOrderCommand CreateMarketOrderCommandInternal(string methodName, bool isCBot, TradeSide tradeSide, ISymbol symbolModel, Size size,
                                                             string label, string comment, RelativeStopLoss stopLoss, decimal? takeProfitProtection, IPosition position,
                                                             AccountType accountType, VwapCalculationMode vwapCalculationMode, bool? checkTolerance)
        {
            var channel = GetChannel(isCBot);
            return new MarketOrderCommand(channel, methodName, tradeSide, symbolModel, size,
                                          label, comment, stopLoss, takeProfitProtection, false, position, _serverCommunicator,
                                          _tradingPreconditionService, _sizeFormatter, accountType, _currentThemeService, checkTolerance, _protoExecutionEventErrorExtractor,
                                          _desiredVwapCalculationService.CalculateDesiredVwap(symbolModel, tradeSide, size, vwapCalculationMode));
        }

        /// <summary>
        /// Range counterpart of CreateMarketOrderCommandInternal. It receives the whole account
        /// info and reads TraderAccountType itself, forwards baseSlippagePrice and slippageInPips
        /// unchanged, and passes no error extractor.
        /// </summary>
        IMarketOrderCommand CreateMarketRangeOrderCommandInternal(string methodNamePrefix, bool isCBot, TradeSide tradeSide, ISymbol symbolModel,
                                                                    Size size, decimal baseSlippagePrice, decimal slippageInPips,
                                                                    string label, string comment, RelativeStopLoss stopLoss, decimal? takeProfitProtection,
                                                                    IPosition position, VwapCalculationMode vwapCalculationMode, ITradingAccountInfo tradingAccountInfo)
        {
            var channel = GetChannel(isCBot);

            return new MarketRangeOrderCommand(channel, methodNamePrefix, tradeSide, symbolModel, size,
                baseSlippagePrice, slippageInPips, label, comment, stopLoss,
                takeProfitProtection, position, _serverCommunicator,
                tradingAccountInfo.TraderAccountType, _tradingPreconditionService, _sizeFormatter,
                _desiredVwapCalculationService.CalculateDesiredVwap(symbolModel, tradeSide, size, vwapCalculationMode), _currentThemeService);
        }

        /// <summary>
        /// Every channel-based builder goes through here, so changing how the cBot flag maps to a
        /// channel affects all of them.
        /// </summary>
        string GetChannel(bool isCBot) => _channelProvider.GetChannel(isCBot);
    }
}

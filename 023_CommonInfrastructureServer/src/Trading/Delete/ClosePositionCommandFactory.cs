/*
 * Builds close-position commands from a partial-close parameter by gathering the shared services
 * that each command needs. For every request it derives the closing side, a desired VWAP and a
 * partial flag, then passes them with the caller's options to a new ClosePositionCommand.
 */
using Common.Domain;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Configuration.Elronex;
using Common.Domain.Application.Themes;
using Common.Domain.Connection;
using Common.Domain.Trading;
using Common.Domain.Trading.Parameters;
using Common.ViewModels.Formatting;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Trading.Delete
{
    /// <summary>
    /// Registered in the container under IClosePositionCommandFactory with the PerDependency
    /// instance kind.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IClosePositionCommandFactory))]
    public class ClosePositionCommandFactory : IClosePositionCommandFactory
    {
        private readonly IChannelProvider _channelProvider;
        private readonly ICurrentThemeService _currentThemeService;
        private readonly IDesiredVwapCalculationService _desiredVwapCalculationService;
        private readonly IElronexBuildConfiguration _elronexBuildConfiguration;
        private readonly IServerCommunicator _serverCommunicator;
        private readonly ISizeFormatter _sizeFormatter;
        private readonly ITradingPreconditionService _tradingPreconditionService;

        public ClosePositionCommandFactory(
            IServerCommunicator serverCommunicator,
            IChannelProvider channelProvider,
            ITradingPreconditionService tradingPreconditionService,
            ISizeFormatter sizeFormatter,
            ICurrentThemeService currentThemeService,
            IDesiredVwapCalculationService desiredVwapCalculationService,
            IElronexBuildConfiguration elronexBuildConfiguration)
        {
            _serverCommunicator = serverCommunicator;
            _channelProvider = channelProvider;
            _tradingPreconditionService = tradingPreconditionService;
            _sizeFormatter = sizeFormatter;
            _currentThemeService = currentThemeService;
            _desiredVwapCalculationService = desiredVwapCalculationService;
            _elronexBuildConfiguration = elronexBuildConfiguration;
        }

        /// <summary>
        /// The symbol comes from the position itself, not from the parameter. The desired VWAP is
        /// computed for the inverted side, because that is the side the closing trade executes on.
        /// </summary>
        public IClosePositionCommand Create(PartialClosePositionParameter parameter)
        {
            var position = parameter.Position;
            var size = parameter.SizeToClose;
            var symbol = position.Symbol;
            var invertedTradeSide = position.TradeSide.Invert();    // close position with op inverted to that of the position
            var vwapCalculationMode = parameter.VwapCalculationMode;
            var desiredVwap = _desiredVwapCalculationService.CalculateDesiredVwap(symbol, invertedTradeSide, size, vwapCalculationMode);

            // The partial flag compares the requested size with the position size. For example,
            // closing 5,000 of a 10,000 position gives true, while closing all 10,000 gives false.
            // The channel is chosen by whether the request comes from a cBot.
            return new ClosePositionCommand(_channelProvider.GetChannel(parameter.IsCBot), symbol,
                position, size, (size < position.Size), desiredVwap,
                _serverCommunicator, _tradingPreconditionService,
                _sizeFormatter, parameter.Method, _currentThemeService, parameter.CheckTolerance, parameter.CloseWithPositionId, _elronexBuildConfiguration);
        }
    }
}

/*
 * Decides whether an inverted rate may be shown for a symbol by combining a build-wide broker flag
 * with the forex check from IIsForexSymbolService.
 */
namespace Mobile.ViewModels.Services
{
    using Common.Domain.Application.Configuration;
    using Common.Domain.Symbols;

    using Core.Container.Attributes;

    [Export(InstanceKind.Single, typeof(IInvertedRateAvailabilityService))]
    public class InvertedRateAvailabilityService : IInvertedRateAvailabilityService
    {
        /// <summary>
        /// The configuration object is kept and its broker flag is read on every call rather than
        /// copied once.
        /// </summary>
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IIsForexSymbolService _isForexSymbolService;

        public InvertedRateAvailabilityService(IBuildConfiguration buildConfiguration, IIsForexSymbolService isForexSymbolService)
        {
            _buildConfiguration = buildConfiguration;
            _isForexSymbolService = isForexSymbolService;
        }

        public bool IsInvertedRateAvailable(ISymbol symbol)
        {
            // Inverted rates are offered only outside ELRONEX builds and only when both sides of the
            // pair are forex.
            return !_buildConfiguration.IsElronexBroker && _isForexSymbolService.IsForexSymbol(symbol);
        }
    }
}

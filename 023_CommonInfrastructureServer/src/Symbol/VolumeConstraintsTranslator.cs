/*
 * Reads a server symbol's minimum and maximum volume, step and lot size, converts each from cents
 * to money, and returns them as VolumeConstraints. Zero values are flagged with warnings.
 */
using Common.Domain.Application;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Infrastructure.Server.Symbol
{
    [Export(InstanceKind.Single, typeof(IVolumeConstraintsTranslator))]
    public class VolumeConstraintsTranslator : IVolumeConstraintsTranslator
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(VolumeConstraintsTranslator));

        public VolumeConstraintsTranslator()
        {
        }

        public VolumeConstraints Translate(ProtoSymbol protoSymbol)
        {
            decimal minOrderVolume = protoSymbol.MinVolume.ToMoneyFromCents();
            decimal maxOrderVolume = protoSymbol.MaxVolume.ToMoneyFromCents();
            // When the server did not send a step, the minimum volume serves as the step. Example:
            // no StepVolume and a MinVolume of 1000 give a step of 1000 before conversion.
            decimal stepVolume = GetStepVolume(protoSymbol).ToMoneyFromCents();
            decimal lotSize = protoSymbol.LotSize.ToMoneyFromCents();

            // These checks only log the symbol name: translation goes on, and the zero value
            // reaches the result.
            if (minOrderVolume == decimal.Zero)
                _logger.Warn("XT-7121. A symbol with VolumeConstraints.Min == 0: {0}", protoSymbol.Name);
            if (maxOrderVolume == decimal.Zero)
                _logger.Warn("XT-7121. A symbol with VolumeConstraints.Max == 0: {0}", protoSymbol.Name);
            if (stepVolume == decimal.Zero)
                _logger.Warn("XT-7121. A symbol with VolumeConstraints.Step == 0: {0}", protoSymbol.Name);
            if (lotSize == decimal.Zero)
                _logger.Warn("XT-7121. A symbol with VolumeConstraints.LotSize == 0: {0}", protoSymbol.Name);

            return new VolumeConstraints(minOrderVolume, maxOrderVolume, stepVolume, lotSize);
        }

        private static long GetStepVolume(ProtoSymbol protoSymbol)
        {
            if (!protoSymbol.ShouldSerializeStepVolume())
                return protoSymbol.MinVolume;

            return protoSymbol.StepVolume;
        }
    }
}

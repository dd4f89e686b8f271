/*
 * Builds size constraints for a symbol from its proto minimum, maximum and step stake, each
 * converted with ToMoneyFromCents.
 */
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Symbol
{
    [Export(InstanceKind.Single, typeof(IStakeConstraintsTranslator))]
    public class StakeConstraintsTranslator : IStakeConstraintsTranslator
    {
        public ISizeConstraints Translate(ProtoSymbol protoSymbol) =>
            new SizeConstraints(
                protoSymbol.MinStake.ToMoneyFromCents(),
                protoSymbol.MaxStake.ToMoneyFromCents(),
                protoSymbol.StepStake.ToMoneyFromCents());
    }
}

/*
 * Builds dynamic leverage models from either a bare protobuf leverage or a get-by-id response that
 * wraps one. Both overloads copy the id and name, and keep the description only when its presence
 * flag is set. Each also appends one tier per protobuf tier, in order, through GetTierModel.
 */
using Common.Domain.Symbols;
using Common.Infrastructure.Server.Symbol;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Translators
{
    [Export(InstanceKind.Single, typeof(IDynamicLeverageTranslator))]
    public class DynamicLeverageTranslator : IDynamicLeverageTranslator
    {
        public IDynamicLeverage Translate(ProtoDynamicLeverage proto)
        {
            var model = new DynamicLeverage(proto.LeverageId, proto.Name, proto.ShouldSerializeDescription() ? proto.Description : null);
            foreach (var tier in proto.Tiers) {
                var tierModel = GetTierModel(tier);
                model.Tiers.Add(tierModel);
            }

            return model;
        }

        public IDynamicLeverage Translate(ProtoGetDynamicLeverageByIDRes proto)
        {
            var model = new DynamicLeverage(proto.Leverage.LeverageId, proto.Leverage.Name, proto.Leverage.ShouldSerializeDescription() ? proto.Leverage.Description : null);
            foreach (var tier in proto.Leverage.Tiers) {
                var tierModel = GetTierModel(tier);
                model.Tiers.Add(tierModel);
            }

            return model;
        }

        /// <summary>
        /// Both the tier volume and the tier leverage go through the same cents-to-money
        /// conversion.
        /// </summary>
        private static DynamicLeverageTier GetTierModel(ProtoDynamicLeverageTier tier)
        {
            return new DynamicLeverageTier(
                tier.Volume.ToMoneyFromCents(),
                tier.Leverage.ToMoneyFromCents());
        }
    }
}

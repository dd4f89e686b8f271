using Common.Domain.Partner;
using Common.Infrastructure.Server.Translation;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Translators
{
    /// <summary>
    /// Holds a rank translator but has no translation methods of its own.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IPartnerTranslator))]
    public class PartnerTranslator : IPartnerTranslator
    {
        private readonly ITraderRankTranslator _traderRankTranslator; 

        public PartnerTranslator(ITraderRankTranslator traderRankTranslator)
        {
            _traderRankTranslator = traderRankTranslator; 
        }
    }
}

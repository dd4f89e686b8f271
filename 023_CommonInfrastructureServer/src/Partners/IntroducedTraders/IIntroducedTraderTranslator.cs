using Core.Connection.Protobuf.Server.Common;
using Common.Domain.Partner;
using Common.Infrastructure.Server.Translators;

namespace Common.Infrastructure.Server.Partners.IntroducedTraders
{
    /// <summary>
    /// Translates an introduced trader.
    /// </summary>
    public interface IIntroducedTraderTranslator : ITranslator<ProtoIntroducedTrader, IntroducedTrader>
    {
    }
}

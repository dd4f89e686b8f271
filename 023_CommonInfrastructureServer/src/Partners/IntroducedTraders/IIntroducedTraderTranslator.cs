using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Partners.IntroducedTraders
{
    /// <summary>
    /// Translates an introduced trader.
    /// </summary>
    public interface IIntroducedTraderTranslator : ITranslator<ProtoIntroducedTrader, IntroducedTrader>
    {
    }
}

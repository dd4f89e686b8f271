using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Translators
{
    /// <summary>
    /// Translates a position details response: the position with its orders, deals and history.
    /// </summary>
    public interface IPositionDetailsTranslator<TDomain> : IAsyncTranslator<ProtoPositionDetailsRes, TDomain>
    {
    }
}

using Common.Connection.Connection;

namespace Common.Connection.Translators
{
    /// <summary>
    /// Translates the result of a request to the trading server into an error, null on success.
    /// </summary>
    public interface IServerErrorTranslator : IResponseErrorTranslator
    {
    }
}

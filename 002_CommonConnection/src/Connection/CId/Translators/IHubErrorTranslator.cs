namespace Common.Connection.Connection.CId.Translators;

/// <summary>
/// Translates the result of a request to the CId hub into an error, null on success.
/// </summary>
public interface IHubErrorTranslator : IResponseErrorTranslator
{
}

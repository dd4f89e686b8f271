/*
 * External identity providers whose token LoginToCIdWithExternalToken accepts.
 */
namespace Common.Domain.Connection
{
    public enum ExternalTokenType
    {
        Google,
        Facebook,
        Apple
    }
}

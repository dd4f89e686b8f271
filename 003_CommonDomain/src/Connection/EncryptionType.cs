/*
 * Whether a connection uses SSL or not.
 */
namespace Common.Domain.Connection
{
    public enum EncryptionType
    {
        Ssl,
        NonSsl
    }
}

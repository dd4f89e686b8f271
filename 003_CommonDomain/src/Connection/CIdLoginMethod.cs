/*
 * Ways a user can log in: email, token, or a Facebook, Google or Apple account.
 */
namespace Common.Domain.Connection
{
    public enum CIdLoginMethod
    {
        Email,
        Token,
        Facebook,
        Google,
        Apple,
    }
}

/*
 * Sign-in method; Regular is implicitly 0, so it is the default.
 */
namespace Common.Domain.CId.Authentication
{
    public enum CIdAuthMethod
    {
        Regular,
        Facebook,
        Google,
        Apple
    }
}

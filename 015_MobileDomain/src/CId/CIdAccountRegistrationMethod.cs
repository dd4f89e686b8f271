/*
 * Lists the ways an account can be registered: by email or through one of three external sign-in
 * providers.
 */
namespace Mobile.Domain.CId
{
	public enum CIdAccountRegistrationMethod
	{
		Email,
		Facebook,
		Google,
		Apple,
	}
}

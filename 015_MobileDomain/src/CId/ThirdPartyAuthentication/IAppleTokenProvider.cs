namespace Mobile.Domain.CId.ThirdPartyAuthentication
{
	/// <summary>
	/// Requests a Apple sign-in token.
	/// </summary>
	public interface IAppleTokenProvider : IExternalTokenProvider
	{
	}
}

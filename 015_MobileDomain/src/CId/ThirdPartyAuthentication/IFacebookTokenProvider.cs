namespace Mobile.Domain.CId.ThirdPartyAuthentication
{
	/// <summary>
	/// Requests a Facebook sign-in token.
	/// </summary>
	public interface IFacebookTokenProvider : IExternalTokenProvider
	{
	}
}

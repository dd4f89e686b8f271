namespace Mobile.Domain.CId.ThirdPartyAuthentication
{
	/// <summary>
	/// Requests a Google sign-in token.
	/// </summary>
	public interface IGoogleTokenProvider : IExternalTokenProvider
	{
	}
}

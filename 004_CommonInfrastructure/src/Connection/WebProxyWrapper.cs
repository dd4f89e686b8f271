using System.Net;
using Common.Connection.Connection;

namespace Common.Infrastructure.Connection
{
	/// <summary>
	/// Holds a .NET web proxy for callers that see the proxy only as IWebProxyWrapper.
	/// </summary>
	public class WebProxyWrapper : IWebProxyWrapper
	{
		public WebProxyWrapper(IWebProxy webProxy)
		{
			WebProxy = webProxy;
		}

		public object WebProxy { get; }
	}
}

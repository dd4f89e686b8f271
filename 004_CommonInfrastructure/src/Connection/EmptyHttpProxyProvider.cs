/*
 * Provides a proxy wrapper whose proxy bypasses every address, so requests through it go directly
 * to their targets.
 */
using System;
using System.Net;
using Common.Connection.Connection;

namespace Common.Infrastructure.Connection
{
	public class EmptyHttpProxyProvider : IHttpProxyProvider
	{
		public IWebProxyWrapper Create()
		{
			return new WebProxyWrapper(new EmptyWebProxy());
		}
		
		[Serializable]
		private sealed class EmptyWebProxy : IWebProxy
		{
			/// <summary>
			/// Credentials are excluded when the proxy is serialized.
			/// </summary>
			[NonSerialized]
			private ICredentials _credentials;
			
			public ICredentials Credentials
			{
				get { return _credentials; }
				set { _credentials = value; }
			}

			public Uri GetProxy(Uri uri)
			{
				return uri;
			}

			public bool IsBypassed(Uri uri)
			{
				return true;
			}
		}
	}
}

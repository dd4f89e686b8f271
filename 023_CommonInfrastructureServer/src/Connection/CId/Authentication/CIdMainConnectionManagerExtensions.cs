/*
 * Before a request is sent, checks that the manager is ready (Authenticated) and reports through
 * DevFailStaticService otherwise; request types in the ignore array skip the check.
 */
using System.Linq;
using Core.Framework.Extension.Application;

namespace Common.Infrastructure.Server.Connection.CId.Authentication
{
	public static class CIdMainConnectionManagerExtensions
	{
		/// <summary>
		/// Empty, so every request type is checked.
		/// </summary>
		private static readonly System.Type[] _ignoredRequestTypes =
		{
		};
		

		public static void AssertIsReady(this CIdMainConnectionManager cidMainConnectionManager, object request)
		{
			if (_ignoredRequestTypes.Contains(request.GetType()))
			{
				return;
			}

			if (cidMainConnectionManager.IsReady)
			{
				return;
			}

			DevFailStaticService.FailIfNeeded("CIdMainConnectionManager is not ready");
		}
	}
}

/*
 * Provides the readiness check that request methods run before sending. Listed request types skip
 * it and a ready communicator passes; otherwise DevFailStaticService.FailIfNeeded is called.
 */
using System;
using System.Linq;
using Common.Domain.Connection;
using Core.Framework.Extension.Application;

namespace Common.Infrastructure.Connection.Managers
{
    public static class ServerConnectionManagerExtensions
    {
        /// <summary>
        /// Empty, so no request type is exempt from the check.
        /// </summary>
        private static readonly Type[] _ignoredRequestTypes = {};
        public static void AssertIsReady(this ICommunicator serverConnectionManager, object request)
        {
            if (_ignoredRequestTypes.Contains(request.GetType()))
            {
                return;
            }
            if (serverConnectionManager.IsReady)
            {
                return;
            }
            DevFailStaticService.FailIfNeeded("ServerConnectionManager is not ready");
        }
    }
}

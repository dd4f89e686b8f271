/*
 * Receives Branch session callbacks as a Java object. On a completed session it logs every
 * received key and value and waits until the application resolver has finished initializing. It
 * then passes the data to every registered Branch parameters listener. Errors are logged at error
 * level unless their code is in a fixed list. That list covers network, timeout, invalid-request
 * and already-initialized codes, which are logged at info level instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BranchXamarinSDK;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Java.Lang;
using Mobile.Infrastructure.Conversion;

namespace Mobile.Droid.miriNex.Infrastructure.Branch
{
    public class UIThreadBranchSessionListener : Java.Lang.Object, IBranchSessionInterface
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("UIThreadBranchSessionListener");
        /// <summary>
        /// Codes that SessionRequestError logs only at info level instead of error level.
        /// </summary>
        private static readonly int[] _errorCodesToIgnore = new[] {BranchErrorCodes.PoorNetworkConnectivity, BranchErrorCodes.RequestToBranchServerTimedOut, BranchErrorCodes.InvalidRequest, BranchErrorCodes.UnableToReachBranchServers, BranchErrorCodes.SessionInitializationAlreadyHappened };

        public async void InitSessionComplete(Dictionary<string, object> data)
        {
            ThreadAssert.IsUI();

            _logger.Info("Branch.io data received:");
            foreach (var (key, value) in data)
            {
                _logger.Info($"  {key}:{value}");
            }

            // Waiting here lets a session that completes early in startup still reach listeners
            // that can only be resolved after initialization.
            await Core.Framework.Extension.Application.Resolver.Instance.InitializedTask;
            Core.Framework.Extension.Application.Resolver.Instance.Resolve<IEnumerable<IBranchParametersListener>>()
                .ForEach(l => l.OnBranchParametersReceived(data));
        }

        public void SessionRequestError(BranchError error)
        {
            string errorText = $"Branch.io error({error.ErrorCode}): {error.ErrorMessage}";
            if (IsErrorCodeToSendReport(error.ErrorCode))
            {
                _logger.Error(errorText);
            }
            else
            {
                _logger.Info(errorText);
            }
        }

        private static bool IsErrorCodeToSendReport(int branchErrorCode) 
            => !_errorCodesToIgnore.Contains(branchErrorCode);
    }
}

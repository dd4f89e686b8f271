/*
 * Provides two promise-based actions that send a prepared hub-cloud request over the main
 * connection and convert the reply into a ServerResult. Begin sends the request, maps the
 * transport outcome through ConvertResult, and completes this promise with the converted value.
 * Both variants treat a reply whose Status is not Success as an error named after that status. The
 * three-parameter variant also translates a successful reply into a domain object.
 */
using System;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    /// <summary>
    /// TResponseObject must expose Status, which is read in OnSuccess. TDomainObject is the
    /// translator's output.
    /// </summary>
    public class HubCloudAction<TRequestObject, TResponseObject, TDomainObject> : ExecutablePromiseBase<ServerResult<TDomainObject>>
        where TResponseObject : IHubCloudProtoResponseObject
        where TDomainObject : class
    {
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly TRequestObject _request;
        private readonly ITranslator<TResponseObject, TDomainObject> _translator;

        [Obsolete("Use async await instead")]
        public HubCloudAction(
            ICIdMainConnectionManager cIdMainConnectionManager,
            ITranslator<TResponseObject, TDomainObject> translator,
            TRequestObject request)
        {
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _translator = translator;
            _request = request;
        }

        /// <summary>
        /// The request is not sent until Begin is called, and each call sends it again.
        /// </summary>
        public override IPromise<ServerResult<TDomainObject>> Begin()
        {
            return _cIdMainConnectionManager.SendRequestAsPromise(_request)
                .ConvertResult(OnSuccess, OnFailure)
                .Complete(this);
        }

        /// <summary>
        /// Transport failures keep the connection's own error. No response is inspected.
        /// </summary>
        private static ServerResult<TDomainObject> OnFailure(PromiseResultWithResponse promiseResult)
        {
            return new ServerResult<TDomainObject>(promiseResult.Error);
        }

        /// <summary>
        /// The cast assumes the reply matches TResponseObject. For example, a reply with any status
        /// other than Success yields an Error whose text is that enum value's name, and the
        /// translator is not called.
        /// </summary>
        private ServerResult<TDomainObject> OnSuccess(PromiseResultWithResponse promiseResult)
        {
            var response = (TResponseObject) promiseResult.Response;

            if (response.Status != ProtoHubCloudOperationStatus.Success)
            {
                return new ServerResult<TDomainObject>(new Error(response.Status.ToString()));
            }

            return new ServerResult<TDomainObject>(_translator.ToDomain(response));
        }
    }

    /// <summary>
    /// Same flow without a domain object, for operations such as remove where only success matters.
    /// </summary>
    public class HubCloudAction<TRequestObject, TResponseObject> : ExecutablePromiseBase<ServerResult>
        where TResponseObject : IHubCloudProtoResponseObject
    {
        private readonly ICIdMainConnectionManager _connection;
        private readonly TRequestObject _request;

        [Obsolete("Use async await instead")]
        public HubCloudAction(ICIdMainConnectionManager connection, TRequestObject request)
        {
            _connection = connection;
            _request = request;
        }

        public override IPromise<ServerResult> Begin()
        {
            // The failure result is passed through unchanged, while the success path still checks
            // the reply's Status.
            return _connection.SendRequestAsPromise(_request)
                .ConvertResult(OnSuccess, arg => arg)
                .Complete(this);
        }

        private static ServerResult OnSuccess(PromiseResultWithResponse promiseResult)
        {
            var response = (TResponseObject) promiseResult.Response;

            return response.Status == ProtoHubCloudOperationStatus.Success
                ? ServerResult.Success
                : new ServerResult(new Error(response.Status.ToString()));
        }
    }
}

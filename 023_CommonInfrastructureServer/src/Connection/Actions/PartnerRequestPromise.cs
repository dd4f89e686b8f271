/*
 * Sends one introducing-broker request through the server communicator and turns its reply into a
 * PartnerResponse. A failed request carries the transport error. A reply without a rank id is
 * logged and becomes an error with the Unknown code. A valid reply is translated into the domain
 * partner.
 */
namespace Common.Infrastructure.Server.Connection.Actions
{
	using Core.Container.Attributes;
	using Core.Framework.Extension.Application.Instrumentation.Log;
	using Domain.Connection;
	using Domain.Partner;
	using Domain.Promises;
	using Core.Connection.Protobuf.Server.Common;
	using Core.Connection.Protobuf.Server;
    using Domain.Connection.Promises;

    /// <summary>
    /// PerDependency, so each request gets its own promise; Begin sends one introducing-broker
    /// request and completes this promise with the converted result.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IPartnerRequestPromise))]
	public class PartnerRequestPromise
		: ExecutablePromiseBase<PartnerResponse>,
		  IPartnerRequestPromise
	{
		private const string UnknownErrorErrorCode = "Unknown";
		private readonly IServerCommunicator _serverCommunicator;
		private readonly Translators.IPartnerTranslator _translator;

		[System.Obsolete("Use async await instead")]
		public PartnerRequestPromise(IServerCommunicator serverCommunicator, Translators.IPartnerTranslator translator)
		{
			this._serverCommunicator = serverCommunicator;
			this._translator = translator;
		}

		public override IPromise<PartnerResponse> Begin()
		{
			return _serverCommunicator.SendRequestAsPromise(new ProtoIntroducingBrokerReq())
				.ConvertResult(OnReceived, OnFailed).Complete(this);
		}

		private static PartnerResponse OnFailed(PromiseResultWithResponse promiseResult)
		{
			return new(promiseResult.Error);
		}

		private PartnerResponse OnReceived(PromiseResultWithResponse promiseResult)
		{
			var networkReceivedResponse = (ProtoIntroducingBrokerRes)promiseResult.Response;
			// A false result means the rank id was not set in the response, so the reply is
			// rejected instead of being translated.
			if (!networkReceivedResponse.IntroducingBroker.ShouldSerializeRankId())
			{
				_logger.Error("Invalid ProtoIntroducingBrokerRes - RankId is not specified");
				return new(new Domain.Connection.Error(UnknownErrorErrorCode, "Invalid ProtoIntroducingBrokerRes - RankId is not specified"));
			}
			return new(_translator.ToDomain(networkReceivedResponse.IntroducingBroker));
		}

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PartnerRequestPromise));
	}
}

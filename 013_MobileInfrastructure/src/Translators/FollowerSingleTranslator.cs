/*
 * Turns one follower message and its already-resolved strategy provider into a domain Follower. It
 * then asks the parent-account service to fill in that follower's parent-account parameters.
 */
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Connection.Protobuf.Server;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Infrastructure.Extensions;

namespace Mobile.Infrastructure.Translators
{
	[Export( InstanceKind.Single, "Copy", typeof ( IFollowerSingleTranslator ) )]
	public class FollowerSingleTranslator: IFollowerSingleTranslator
	{
		private readonly IFollowerParentAccountParametersInitService _followerParentAccountParametersInitService;

		public FollowerSingleTranslator( IFollowerParentAccountParametersInitService followerParentAccountParametersInitService )
		{
			_followerParentAccountParametersInitService = followerParentAccountParametersInitService;
		}

		public Follower ToDomain( ProtoJMFollower proto, IStrategyProvider strategyProvider )
		{
			// The equity threshold is scaled with the message's precision. A result of zero or
			// below is passed on as null, meaning no threshold.
			var equityThreshold = proto.ToMoneyWithPrecision( proto.AccountSlEquityThreshold );

			var follower = new Follower(
				proto.Id,
				proto.PlantId,
				proto.TraderLogin,
				proto.Environment,
				proto.CollateralOver,
				equityThreshold > default(decimal) ? ( decimal? ) equityThreshold : null,
				proto.FollowerStatus.ToDomain(),
				proto.StartCopingTimestamp.GetDateTimeFromMilliseconds(),
				proto.SendOwnStatement,
				strategyProvider
			);

			// This runs after construction because the service acts on the finished follower
			// object. Its outcome is not checked, and the follower is returned either way.
			_followerParentAccountParametersInitService.TryInitParentAccountParameters( follower );

			return follower;
		}
	}
}

/*
 * Answers every precondition check with the same fixed result, built from true and null, without
 * consulting any state.
 */
using Common.Domain.Trading;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Trading
{
	[Export( InstanceKind.Single, typeof ( ITradingPreconditionService ) )]
	public class MobileTradingPreconditionService: ITradingPreconditionService
	{
		public TradingPrecondition CheckPrecondition() => new TradingPrecondition( true, null );
	}
}

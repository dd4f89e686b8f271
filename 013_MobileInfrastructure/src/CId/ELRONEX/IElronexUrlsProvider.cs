/*
 * Produces URLs for account creation, the MyELRONEX page and quick deposit. Each takes an optional
 * one-time token and is annotated as never returning null.
 */
using Common.Domain.Account;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.CId.ELRONEX
{
	public interface IElronexUrlsProvider
	{
		[NotNull]
		string GetCreateAccountUrl(EnvironmentType environmentType, [CanBeNull] string oneTimeToken);

		[NotNull]
		string GetMyELRONEXUrl([CanBeNull] string oneTimeToken);

		[NotNull]
		string GetQuickDepositUrl([CanBeNull] string oneTimeToken);
	}
}

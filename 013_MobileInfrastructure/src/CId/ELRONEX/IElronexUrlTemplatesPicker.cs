/*
 * Chooses a non-null URL template string from one of three info objects. The account-opening
 * overload also takes a flag saying whether a token is included.
 */
using Common.Domain.Application.Configuration.Elronex;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.CId.ELRONEX
{
	public interface IElronexUrlTemplatesPicker
	{
		[NotNull]
		string PickUrlTemplate([NotNull] IOpenAccountInfo openAccountInfo, bool withToken);

		[NotNull]
		string PickUrlTemplate([NotNull] IMyElronexInfo myElronexInfo);

		[NotNull]
		string PickUrlTemplate([NotNull] IDepositInfo openAccountInfo);
	}
}

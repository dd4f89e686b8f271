/*
 * Supplies the account-creation URL template for an environment and token flag, plus templates for
 * the MyELRONEX page and quick deposit.
 */
using Common.Domain.Account;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.CId.ELRONEX
{
	public interface IElronexUrlTemplatesProvider
	{
		string GetCreateAccountUrlTemplate(EnvironmentType environmentType, bool withToken);

		[NotNull]
		string GetMyELRONEXUrlTemplate();

		[NotNull]
		string GetQuickDepositUrlTemplate();
	}
}

/*
 * Opens account-related pages asynchronously; only the account-creation page takes an
 * EnvironmentType argument.
 */
using System.Threading.Tasks;
using Common.Domain.Account;

namespace Mobile.Domain.CId.ELRONEX
{
	public interface IElronexBrowserService
	{
		Task ShowCreateAccountPage(EnvironmentType environmentType);
		Task ShowMyElronexPage();
		Task ShowQuickDepositPage();
	}
}

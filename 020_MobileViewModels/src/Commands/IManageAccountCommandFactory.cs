/*
 * Creates three account management commands, one for each factory method.
 */
namespace Mobile.ViewModels.Commands
{
	public interface IManageAccountCommandFactory
	{
		IManageAccountCommand CreateManageCredentialsCommand();
		IManageAccountCommand CreateManagePellaroCommand();
		IManageAccountCommand CreateManageSessionsCommand();
	}
}

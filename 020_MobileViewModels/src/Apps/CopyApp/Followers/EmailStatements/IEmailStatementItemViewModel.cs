/*
 * Describes one checkable email statement entry in a check box tree. The entry is tied to a trader
 * account and has a settable refresh-related check flag.
 */
using Common.Domain.CId.Account;
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
	public interface IEmailStatementItemViewModel : IDetailsCheckBoxTreeItemViewModel
	{
		ICIdTraderAccount TraderAccount { get; }
		bool IsCheckedCanRefresh { get; set; }
	}
}

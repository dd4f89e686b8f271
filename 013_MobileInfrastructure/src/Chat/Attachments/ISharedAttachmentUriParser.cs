/*
 * Parses a required shared attachment URI asynchronously into a back-stack configuration; the
 * task's result may be null.
 */
#region usings

using System.Threading.Tasks;
using JetBrains.Annotations;
using Mobile.ViewModels.Navigation;

#endregion

namespace Mobile.Infrastructure.Chat.Attachments
{
	public interface ISharedAttachmentUriParser
	{
		[ItemCanBeNull]
		Task<IBackStackConfiguration> ParseAsync([NotNull] string attachmentUri);
	}
}

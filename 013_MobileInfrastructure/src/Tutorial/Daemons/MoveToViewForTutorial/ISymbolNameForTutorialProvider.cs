using Core.Framework.Extension.Cancellation;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
	/// <summary>
	/// The symbol the tutorial works with; null when there is none.
	/// </summary>
	public interface ISymbolNameForTutorialProvider
	{
		Task<string?> Get(IPublicCancellationToken publicCancellationToken);
	}
}

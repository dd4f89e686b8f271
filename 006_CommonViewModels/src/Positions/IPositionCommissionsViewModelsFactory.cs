/*
 * Creates position commission view models in two variants: regular commissions and unrealized
 * commissions.
 */
using JetBrains.Annotations;

namespace Common.ViewModels.Positions
{
	public interface IPositionCommissionsViewModelsFactory
	{
		[NotNull]
		IPositionCommissionsViewModel CreateCommissionsViewModel();

		[NotNull]
		IPositionCommissionsViewModel CreateUnrealizedCommissionsViewModel();
	}
}

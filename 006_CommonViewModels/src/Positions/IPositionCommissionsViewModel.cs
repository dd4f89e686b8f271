/*
 * Extends the commissions view model so that it can also be refreshed directly from a position.
 */
using System;
using Common.Domain.Trading.Positions;
using JetBrains.Annotations;

namespace Common.ViewModels.Positions
{
	public interface IPositionCommissionsViewModel : ICommissionsViewModel, IDisposable
	{
		void UpdateProperties([NotNull] IPosition position);
	}
}

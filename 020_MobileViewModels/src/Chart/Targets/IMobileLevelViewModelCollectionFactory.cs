/*
 * Builds the mobile level view models for one target on one panel, taking a flag named like the
 * DisplayAllSupportResistances target setting.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Chart.Context;
using Common.Domain.Targets;

namespace Mobile.ViewModels.Chart.Targets
{
	public interface IMobileLevelViewModelCollectionFactory
	{
		IEnumerable<IMobileLevelViewModel> Create(IPanelContext panelContext, ITarget target, bool displayAllSupportResistances);
	}
}

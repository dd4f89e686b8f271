/*
 * Target context whose current target can be read and replaced through a settable property.
 */
using Common.Domain.Targets;
using Mobile.ViewModels.Targets.Trade;

namespace Mobile.ViewModels.Chart.Targets.ActionSheet
{
	public interface ISelectedTargetService : ITargetContext
	{
		ITarget Target { get; set; }
	}
}

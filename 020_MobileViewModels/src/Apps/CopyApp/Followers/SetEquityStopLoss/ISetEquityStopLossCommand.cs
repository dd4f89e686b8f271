/*
 * A mobile command type of its own for setting the equity stop loss.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss
{
	public interface ISetEquityStopLossCommand : IMobileCommand
	{
	}
}

/*
 * Builds a log string of the view model type names joined by "->", such as
 * "TradeAppViewModel->SymbolOverviewViewModel"; a null configuration gives null.
 */
using System.Linq;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Navigation
{
	public static class BackStackConfigurationExtensions
	{
		public static string? ToLogString(this IBackStackConfiguration self)
		{
			return self?.BackStack
				?.Select(i => i?.ViewModelType?.Name)
				.JoinToString("->");
		}
	}
}

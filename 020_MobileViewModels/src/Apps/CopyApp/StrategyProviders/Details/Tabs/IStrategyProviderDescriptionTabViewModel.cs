/*
 * A tab view model whose description is exposed as HTML text.
 */
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs
{
	public interface IStrategyProviderDescriptionTabViewModel : ITabViewModel
	{
		string DescriptionAsHtml { get; }
	}
}

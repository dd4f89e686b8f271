/*
 * Order-creation tab with validation and an asynchronous InitializeAsync step, exposing digit
 * formatting info through a thread-safe value source.
 */
using System.Threading.Tasks;
using Common.Domain;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs;

public interface ICreateOrderTabViewModel : ITabViewModel, IViewModelWithValidation
{
	Task InitializeAsync();

	IThreadSafeValueSourceViewModel<DigitsInfo> DigitsInfoViewModel { get; }
}

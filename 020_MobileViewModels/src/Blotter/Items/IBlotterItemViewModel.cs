/*
 * Base of the blotter item view models: item type, a thread-safe time text, an OnShown hook and
 * disposal.
 */
using System;
using Mobile.Domain.Blotter.Events;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Blotter.Items;

public interface IBlotterItemViewModel : IDisposable
{
	void OnShown();

	BlotterItemType ItemType { get; }
	IThreadSafeValueSourceViewModel<string> TimeViewModel { get; }
}

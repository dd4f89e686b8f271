/*
 * Disposable view model whose only member is a visibility flag.
 */
using System;

namespace Mobile.ViewModels.Blotter;

public interface IBlotterLoadingMoreViewModel : IDisposable
{
	bool IsVisible { get; }
}

/*
 * Disposable blotter error view model with a message text and a nullable error code source.
 */
using System;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Blotter;

public interface IBlotterErrorViewModel : IDisposable
{
	string ErrorMessage { get; }
	IValueSource<int?> ErrorCodeValueSource { get; }
}
